using System;
using System.Windows.Forms;
using Gartavan.ImageKit.Win;

namespace ThumbnailViewer
{
	/// <summary>
	/// Thumbnail コントロールのサンプル: コマンドラインのフォルダの画像を一覧表示します。
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new ViewerForm(args.Length > 0 ? args[0] : Environment.CurrentDirectory));
		}
	}

	class ViewerForm : Form
	{
		readonly Thumbnail thumbnail = new Thumbnail();

		public ViewerForm(string filePath)
		{
			Text = "ThumbnailViewer";
			ClientSize = new System.Drawing.Size(640, 480);
			thumbnail.Dock = DockStyle.Fill;
			thumbnail.ColumnNumber = 4;
			thumbnail.RowNumber = 3;
			thumbnail.ShowFileName = true;
			thumbnail.EnableMouseWheel = true;
			thumbnail.EnableArrowKeys = true;
			thumbnail.FilePath = filePath;
			thumbnail.SelectFile += (sender, e) => Text = "ThumbnailViewer - " + thumbnail.FileName;
			Controls.Add(thumbnail);

			// 並べ替え: ファイル名・日付の昇順・降順で読み直す
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem sort = new ToolStripMenuItem("並べ替え");
			sort.DropDownItems.Add("ファイル名 昇順", null, (s, e) => Load(ThumbnailSort.FileName, SortOrder.Ascending));
			sort.DropDownItems.Add("ファイル名 降順", null, (s, e) => Load(ThumbnailSort.FileName, SortOrder.Descending));
			sort.DropDownItems.Add("日付 昇順", null, (s, e) => Load(ThumbnailSort.Date, SortOrder.Ascending));
			sort.DropDownItems.Add("日付 降順", null, (s, e) => Load(ThumbnailSort.Date, SortOrder.Descending));
			menu.Items.Add(sort);
			Controls.Add(menu);
			MainMenuStrip = menu;

			Shown += (sender, e) => Load(ThumbnailSort.None, SortOrder.None);
		}

		void Load(ThumbnailSort sort, SortOrder order)
		{
			thumbnail.Sort = sort;
			thumbnail.SortOrder = order;
			if (!thumbnail.GetFiles() || !thumbnail.Display())
			{
				Text = "ThumbnailViewer - " + thumbnail.ErrorStatus;
			}
		}
	}
}
