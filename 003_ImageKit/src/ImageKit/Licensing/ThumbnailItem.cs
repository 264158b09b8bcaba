using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gartavan.ImageKit.Licensing
{
	// ThumbnailItem
	internal struct ThumbnailItem
	{
		public Image Picture;
		public string FileName;
		public string FilePath;
		public string Caption;
		public int Index;
		public bool IsChecked;
	}

	// SortEntry
	internal struct SortEntry
	{
		public int Id;
		public string Label;
		public int Position;
	}

	// CachedThumbnail
	internal struct CachedThumbnail
	{
		public int Index;
		public string Path;
		public int Width;
		public string Format;
		public string Tag;
		public int Height;
		public int ByteCount;
		public MemoryStream Data;
	}
}
