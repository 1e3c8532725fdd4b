/*
 * A class with one nested enum, whose single member is All.
 */
namespace EvnoTec.Windows
{
    public class RibbonListButton
    {
        public enum RibbonListButtonSynchronizeOption
        {
            All
        }
    }
}
