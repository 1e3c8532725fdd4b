/*
 * Declares a single parameterless Activate method that returns nothing.
 */
namespace EvnoTec.Private.Windows
{
    internal interface IKeyboardActivatable
    {
        void Activate();
    }
}
