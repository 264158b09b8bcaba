/*
 * Holds the settings an IComparer uses to order thumbnails: a ThumbnailSort kind, a Windows Forms
 * sort direction and an array of file extensions, each passed in through the constructor and kept
 * in fields.
 */
using System.Collections;
using Gartavan.ImageKit.Win;

namespace Gartavan.ImageKit.Licensing
{
    internal sealed partial class ThumbnailSortComparer : IComparer
    {
        ThumbnailSort m_sort;
        System.Windows.Forms.SortOrder m_sortOrder;
        string[] m_fileExtArray;

        public ThumbnailSortComparer(ThumbnailSort sort,
                            System.Windows.Forms.SortOrder sortOrder,
                            string[] fileExtArray)
        {
            m_sort = sort;
            m_sortOrder = sortOrder;
            m_fileExtArray = fileExtArray;
        }
    }
}
