/*
 * Declares the public border styles for thumbnails, with fixed values 0 to 2, and a plain record
 * of one thumbnail's position, size and selection state.
 */
namespace Gartavan.ImageKit.Win
{
	// 外観イナムレータ
	public enum ThumbnailAppearance
	{
		// コントロール外観が平面状で表示されます。
		Flat = 0,
		// コントロール外観が沈んでいるように表示されます。
		Lowered = 1,
		// コントロール外観が盛上がっているように表示されます。
		Raised = 2,
	}
}

namespace Gartavan.ImageKit.Licensing
{
	// サムネイルの配置を保持する構造体です。
	internal struct ThumbnailLayout
	{
		public int Left;
		public int Top;
		public int Width;
		public int Height;
		public bool IsSelected;
	}
}
