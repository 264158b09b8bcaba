using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Gartavan.ImageKit.Licensing;

namespace Gartavan.ImageKit
{
    /// <summary>
    /// ImageKit 文件组件: 打开图像文件或其中的一页
    /// </summary>
    internal class IkFile
    {
        /// <summary>
        /// 相对文件名的基准文件夹
        /// </summary>
        public string CurrentPath;
        /// <summary>
        /// 矢量图像 (WMF/EMF) 的绘制宽度
        /// </summary>
        public int VectorWidth;
        /// <summary>
        /// 矢量图像 (WMF/EMF) 的绘制高度
        /// </summary>
        public int VectorHeight;
        /// <summary>
        /// 矢量图像是否绘制在白色背景上
        /// </summary>
        public bool BackgroundPaint;
        /// <summary>
        /// DXF 图像以黑色绘制
        /// </summary>
        public bool DXFBlack;
        /// <summary>
        /// 许可证
        /// </summary>
        public string LicenseKey;

        /// <summary>
        /// 取得图像文件的页数
        /// </summary>
        /// <param name="fileName">图像文件名</param>
        /// <returns>页数 (无法打开时为 0)</returns>
        public int GetPageCount(string fileName)
        {
            try
            {
                using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(GetFullPath(fileName)))))
                {
                    return GetPageCount(image);
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 打开图像文件的指定页
        /// </summary>
        /// <param name="fileName">图像文件名</param>
        /// <param name="page">页 (从 0 开始)</param>
        /// <returns>图像 (无法打开时为 null)</returns>
        public Image Open(string fileName, int page)
        {
            if (!TrialLicense.CheckLicense(LicenseKey))
            {
                return null;
            }
            try
            {
                using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(GetFullPath(fileName)))))
                {
                    if (image is Metafile)
                    {
                        //矢量图像以 VectorWidth × VectorHeight 绘制
                        Bitmap bitmap = new Bitmap(VectorWidth, VectorHeight);
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            if (BackgroundPaint)
                            {
                                g.Clear(Color.White);
                            }
                            g.DrawImage(image, 0, 0, VectorWidth, VectorHeight);
                        }
                        return bitmap;
                    }
                    if (page < 0 || page >= GetPageCount(image))
                    {
                        return null;
                    }
                    if (page > 0)
                    {
                        image.SelectActiveFrame(FrameDimension.Page, page);
                    }
                    return new Bitmap(image);
                }
            }
            catch
            {
                return null;
            }
        }

        string GetFullPath(string fileName)
        {
            return Path.Combine(CurrentPath ?? "", fileName);
        }

        static int GetPageCount(Image image)
        {
            if (Array.IndexOf(image.FrameDimensionsList, FrameDimension.Page.Guid) < 0)
            {
                return 1;
            }
            return image.GetFrameCount(FrameDimension.Page);
        }
    }
}
