/*
 * Release versions numbered 0 to 19 in year order, each carrying its year as a
 * DescriptionAttribute string. CurrentVersion and Unknown have no explicit value, so they take the
 * next numbers, 20 and 21; adding a new year before them shifts both, which changes any stored
 * number for them. Comparing members numerically follows release order.
 */
#pragma warning disable 1591

namespace EvnoTec.ZaldeLix.Customization
{
    using System.ComponentModel;

    public enum Version
    {
        [DescriptionAttribute("2006")]
        TwoThousandSix = 0,

        [DescriptionAttribute("2007")]
        TwoThousandSeven = 1,

        [DescriptionAttribute("2008")]
        TwoThousandEight = 2,

        [DescriptionAttribute("2009")]
        TwoThousandNine = 3,

        [DescriptionAttribute("2010")]
        TwoThousandTen = 4,

        [DescriptionAttribute("2011")]
        TwoThousandEleven = 5,

        [DescriptionAttribute("2012")]
        TwoThousandTwelve = 6,

        [DescriptionAttribute("2013")]
        TwoThousandThirteen = 7,

        [DescriptionAttribute("2014")]
        TwoThousandFourteen = 8,

        [DescriptionAttribute("2015")]
        TwoThousandFifteen = 9,

        [DescriptionAttribute("2016")]
        TwoThousandSixteen = 10,

        [DescriptionAttribute("2017")]
        TwoThousandSeventeen = 11,

        [DescriptionAttribute("2018")]
        TwoThousandEighteen = 12,

        [DescriptionAttribute("2019")]
        TwoThousandNineteen = 13,

        [DescriptionAttribute("2020")]
        TwoThousandTwenty = 14,

        [DescriptionAttribute("2021")]
        TwoThousandTwentyOne = 15,

        [DescriptionAttribute("2022")]
        TwoThousandTwentyTwo = 16,

        [DescriptionAttribute("2023")]
        TwoThousandTwentyThree = 17,

        [DescriptionAttribute("2024")]
        TwoThousandTwentyFour = 18,

        [DescriptionAttribute("2025")]
        TwoThousandTwentyFive = 19,

        /// <summary>
        /// Gets 20, one after TwoThousandTwentyFive, and has no description string.
        /// </summary>
        CurrentVersion,

        /// <summary>
        /// Gets 21, the largest value here.
        /// </summary>
        Unknown,
    }
}
