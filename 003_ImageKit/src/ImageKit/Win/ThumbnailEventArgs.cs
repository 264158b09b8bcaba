/*
 * Carries per-thumbnail event data: the image's directory and file name, its position among a
 * total count, and a rectangle. Every field is readonly and set once in the constructor, so a
 * handler always sees the values fixed when the instance was built, and the properties simply
 * return them.
 */
using System;
using System.Drawing;

namespace Gartavan.ImageKit.Win
{
    public class ThumbnailEventArgs: EventArgs
    {
        readonly string m_strDirectoryName;
        readonly string m_strFileName;
        /// <summary>
        /// ImageNumber and TotalImageNumber are stored exactly as passed; the constructor does not
        /// relate them to each other or range-check either one.
        /// </summary>
        readonly int m_intImageNumber;
        readonly int m_intTotalImageNumber;
        readonly Rectangle m_rect;

        public ThumbnailEventArgs(string directoryName,
                                string fileName,
                                int imageNumber,
                                int totalImageNumber,
                                Rectangle rect)
        {
            this.m_strDirectoryName = directoryName;
            this.m_strFileName = fileName;
            this.m_intImageNumber = imageNumber;
            this.m_intTotalImageNumber = totalImageNumber;
            this.m_rect = rect;
        }

        public string DirectoryName
        {
            get
            {
                return m_strDirectoryName;
            }
        }

        public string FileName
        {
            get
            {
                return m_strFileName;
            }
        }

        public int ImageNumber
        {
            get
            {
                return m_intImageNumber;
            }
        }

        public int TotalImageNumber
        {
            get
            {
                return m_intTotalImageNumber;
            }
        }

        /// <summary>
        /// Rectangle is a struct, so a caller gets a copy, and changing that copy does not alter
        /// the value held here.
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                return m_rect;
            }
        }
    }
}
