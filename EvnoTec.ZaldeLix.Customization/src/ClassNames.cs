/*
 * ClassNames is a set of public string constants, each a braced GUID in uppercase hex, with one
 * constant per object type named in the member names. Because they are const, their values are
 * copied into the calling assemblies at compile time, so changing one requires rebuilding those
 * callers.
 */
using System.Xml.Schema;
using System.Xml.Serialization;


namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// Define a class that you can use to look up a names of
    /// the object types used by the runtime dll
    /// </summary>
    public class ClassNames
    {
        /// <summary>
        /// Every value uses the same braced, uppercase form, so plain string equality only matches
        /// GUID text written the same way. Text without braces or in lower case must be normalized
        /// first.
        /// </summary>
        public const string kCommandLine = "{D5CF410D-3E11-4D0C-AE69-A75C9B788C47}";
        public const string kProperties = "{6D32A2D9-832E-11D2-A83C-0060B0872C0B}";
        public const string kDesignCenter = "{B371F8AA-7FF7-11D2-BA58-0060B0B5E151}";
        public const string kSheetSet = "{BEBBB318-2898-4C03-ADA2-360DC6B7AA69}";
        public const string kDbConnect = "{B6BCB9F4-84B2-11D2-A127-0060B0CE2DA0}";
        public const string kToolPalettes = "{B17B40A6-2761-4BCC-BC48-2B8A465AA5EB}";
        public const string kInfoPalette = "{941D0ACA-4F95-45E6-AA36-EEA7773D4924}";
        public const string kMarkupSet = "{9403002C-2B99-4281-B9DD-F708E0858542}";
        public const string kQuickCalc = "{ACA19CF8-C061-4301-8E75-49DACFF072AD}";
        public const string kExternalReferences = "{1A11B0B9-1AA0-4E71-95D1-C77737444340}";
        public const string kRenderSettings = "{888F0E83-D9B4-48A5-AEA9-3867A6121478}";
        public const string kDashboard = "{12F4DCC5-8FDB-4937-8387-E628D5C2ABBF}";
        public const string kMaterials = "{3DE1200A-089D-4CDF-9B39-EC44F585FE73}";
        public const string kVisualStyles = "{60284BE8-5CB0-474B-BD85-9D3335F5E471}";
        public const string kLightList = "{0939E07C-FCEF-4C0D-8349-662031189B8A}";
        public const string kSunProperties = "{26C7CFE0-7187-4736-9B70-EF21C803A601}";
        public const string kAttributeProperty = "{0A7F463D-88F1-48EC-A27B-32740FAE3B3D}";
        public const string kDynamicParameterProperty = "{98AE4556-95E9-406B-A0A4-0233683F68C3}";
        public const string kRibbon = "{B1AC3ED0-9573-4569-A97A-D9CAE382F5D2}";
        public const string kLayerPropManager = "{F1517EC6-62B7-4600-A00C-127FA2170291}";
        public const string kMaterialBrowser = "{9278AB26-9620-4FC2-87F1-E4C1187D2EEA}";
        public const string kMaterialEditor = "{2E558694-CA42-44DA-8B6B-9D455D210B2E}";
        public const string kDesignFeed = "{3F0454DB-405A-4AB5-986A-965A6E45675E}";
        public const string kBlocksPalette = "{179F7AA7-82FB-4CD5-BBAA-D59AFFFE3CF2}";
    }
}
