/*
 * Declares three value-type records: a thumbnail with its image, location, caption, index and
 * check state, and two records pairing strings with separate length fields, one also carrying
 * bytes in a memory stream.
 */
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
		public string DirectoryName;
		public string FileName;
		public string Caption;
		public int Index;
		public bool IsChecked;
	}

	// SortEntry
	internal struct SortEntry
	{
		public int HeaderLength;
		public string Header;
		public int ImageSize;
	}

	// CachedThumbnail
	internal struct CachedThumbnail
	{
		public int DirectoryNameLength;
		public string DirectoryName;
		public int FileNameLength;
		public string FileName;
		public string Caption;
		public int Page;
		public int ByteCount;
		/// <summary>
		/// Copying this struct copies only the reference, so every copy shares the same stream.
		/// </summary>
		public MemoryStream Data;
	}
}
