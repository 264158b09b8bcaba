/*
 * Event data for loading images into the thumbnail browser, reporting the directory, the file
 * name, the index being loaded and the total count. Directory, file name and total are readonly
 * and fixed at construction, while the index alone stays writable: code in the same assembly can
 * change it through SetImageNumber on an existing instance, so ImageNumber read later may differ
 * from the value given to the constructor.
 */
using System;

namespace Gartavan.ImageKit.Win
{
    /// <summary>
    /// 此部分定义此类在缩略图浏览器内的事件。
    /// </summary>
    public class ThumbnailLoadEventArgs: EventArgs
    {
        readonly string m_strDirectoryName;
        readonly string m_strFileName;
        /// <summary>
        /// Unlike the neighbouring fields this is not readonly, because SetImageNumber assigns it
        /// after construction.
        /// </summary>
        int m_intImageNumber;
        readonly int m_intTotalImageNumber;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="directoryName">指定加载的文件夹名</param>
        /// <param name="fileName">指定加载的文件名</param>
        /// <param name="imageNumber">指定要加载的索引号</param>
        /// <param name="totalImageNumber">指定要加载的图片的总数</param>
        public ThumbnailLoadEventArgs(string directoryName,
                                        string fileName,
                                        int imageNumber,
                                        int totalImageNumber)
        {
            this.m_strDirectoryName = directoryName;
            this.m_strFileName = fileName;
            this.m_intImageNumber = imageNumber;
            this.m_intTotalImageNumber = totalImageNumber;
        }
        /// <summary>
        /// 获取指定加载的文件夹名
        /// </summary>
        public string DirectoryName
        {
            get
            {
                return m_strDirectoryName;
            }
        }
        /// <summary>
        /// 获取指定加载的文件名
        /// </summary>
        public string FileName
        {
            get
            {
                return m_strFileName;
            }
        }
        /// <summary>
        /// 获取要加载第几张图片
        /// </summary>
        public int ImageNumber
        {
            get
            {
                return m_intImageNumber;
            }
        }
        /// <summary>
        /// 获取总共要加载的图片数
        /// </summary>
        public int TotalImageNumber
        {
            get
            {
                return m_intTotalImageNumber;
            }
        }
        /// <summary>
        /// 设置要加载第几个图片
        /// </summary>
        internal void SetImageNumber(int value)
        {
            // Any int is stored as given, with no check against TotalImageNumber.
            m_intImageNumber = value;
        }
    }
}
