/*
 * Reports item width, item height, overall extent and whether the item size is valid, all
 * read-only.
 */
using System.Windows;

namespace EvnoTec.Private.Windows
{
    internal interface IGalleryControlPanel
    {
        bool HasValidItemSize { get; }

        double ItemWidth { get; }

        double ItemHeight { get; }

        Size ItemsExtent { get; }
    }
}
