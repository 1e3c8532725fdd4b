/*
 * Defines drag-and-drop outcomes; None is 0 and therefore the default value.
 */
namespace EvnoTec.Private.Windows
{
    internal enum DragDropResult
    {
        None,

        DropCanceled,

        DropMoved,

        DropCopied,

        DropFloated,
    }
}
