using System;
using System.Text;
using Gartavan.ImageKit.Win;

namespace Gartavan.ImageKit.Licensing
{
    internal sealed partial class ThumbnailSortComparer
    {
        /// <summary>
        /// 比较两个缩略图项目 (Caption 是日期)
        /// </summary>
        public int Compare(object x, object y)
        {
            ThumbnailItem itemX = (ThumbnailItem)x;
            ThumbnailItem itemY = (ThumbnailItem)y;
            int result = 0;

            //文件夹优先
            if (m_sort == ThumbnailSort.DirFileName || m_sort == ThumbnailSort.DirDate
                || m_sort == ThumbnailSort.DirFileExtName || m_sort == ThumbnailSort.DirFileExtDate)
            {
                result = String.Compare(itemX.DirectoryName, itemY.DirectoryName, true);
            }
            //扩展名在扩展名数组中的位置
            if (result == 0 && (m_sort == ThumbnailSort.FileExtName || m_sort == ThumbnailSort.FileExtDate
                || m_sort == ThumbnailSort.DirFileExtName || m_sort == ThumbnailSort.DirFileExtDate))
            {
                result = GetExtensionPosition(itemX.FileName) - GetExtensionPosition(itemY.FileName);
            }
            //日期
            if (result == 0 && (m_sort == ThumbnailSort.Date || m_sort == ThumbnailSort.FileExtDate
                || m_sort == ThumbnailSort.DirDate || m_sort == ThumbnailSort.DirFileExtDate))
            {
                result = String.CompareOrdinal(itemX.Caption, itemY.Caption);
            }
            //文件名, 页
            if (result == 0)
            {
                result = String.Compare(itemX.FileName, itemY.FileName, true);
            }
            if (result == 0)
            {
                result = itemX.Index - itemY.Index;
            }

            return m_sortOrder == System.Windows.Forms.SortOrder.Descending ? -result : result;
        }

        /// <summary>
        /// 取得文件扩展名在扩展名数组中的位置
        /// </summary>
        int GetExtensionPosition(string fileName)
        {
            StringBuilder picType = new StringBuilder();
            for (int i = 0; i < m_fileExtArray.Length; i++)
            {
                if (FileHelpers.MatchFileExtension(fileName, ref picType, new string[]{m_fileExtArray[i]}))
                {
                    return i;
                }
            }
            return m_fileExtArray.Length;
        }
    }
}
