namespace Gartavan.ImageKit.Win
{
    /// <summary>
    /// 缩略图控件的错误状态
    /// </summary>
    public enum Error
    {
        /// <summary>正常</summary>
        OK,
        /// <summary>没有可显示的图像文件</summary>
        INVALID_FILE_IMAGE,
        /// <summary>缩略图文件正在更新</summary>
        BUFFER_REFRESH,
        /// <summary>缩略图缓冲区为空</summary>
        BUFFER_NULL,
        /// <summary>超出缓冲区范围</summary>
        OVERFLOW_BUFFER,
        /// <summary>内存不足</summary>
        OVERFLOW_MEM,
        /// <summary>许可证无效</summary>
        INVALID_LICENSE,
    }
}
