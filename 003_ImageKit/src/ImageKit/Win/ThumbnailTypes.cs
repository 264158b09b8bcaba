/*
 * Declares the public option types and event delegates of the thumbnail control: style, scroll
 * direction, loading mode, sort order and which file date to sort by.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Gartavan.ImageKit;

namespace Gartavan.ImageKit.Win
{
	// ThumbnailStyle
	public enum ThumbnailStyle
	{
		Button,
		Film,
		Custom
	}

	// 約束イベントハンドラのデリゲーターを構築
	public delegate void ThumbnailEventHandler(Object sender, ThumbnailEventArgs e);

	// 約束ロードイベントハンドラのデリゲーターを構築
	public delegate void ThumbnailLoadEventHandler(Object sender, ThumbnailLoadEventArgs e);

	// 約束スクロールダイレクションイナムレーターを構築
	public enum ThumbnailScrollDirection
	{
		Vertical,
		Horizontal,
	}

	// 約束ロードモードイナムレーターを構築
	public enum ThumbnailLoadMode
	{
		LoadFile,
		LoadFileDisplay,
		LoadMulti,
		LoadMultiDisplay,
		LoadImageProperty,
	}

	// ソートナンバーイナムレーターを構築
	public enum ThumbnailSort
	{
		/// <summary>
		/// None comes first, so it is the default value 0 of any ThumbnailSort field.
		/// </summary>
		None,
		FileName,
		Date,
		FileExtName,
		FileExtDate,
		DirFileName,
		DirDate,
		DirFileExtName,
		DirFileExtDate,
	}

	// ソートデートイナムレーターを構築
	public enum ThumbnailSortDate
	{
		CreationTime,
		LastWriteTime,
		LastAccessTime,
	}
}
