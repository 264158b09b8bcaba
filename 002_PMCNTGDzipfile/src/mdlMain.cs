using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using PMCNTGD.My;

namespace PMCNTGD
{
	internal static class mdlMain
	{
		private static Form frm;

		[STAThread]
		public static void Main(string[] args)
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.DoEvents();
			try
			{
				if (args.Length == 0)
				{
					return;
				}
				switch (args[0].ToLower())
				{
					case "/ul":      //データからアップロードフォームを表示
						{
							frm = new frmUploadKojiInfo();
							break;
						}

					case "/dl":      //アップロードファイルからデータ作成
						{
							frm = new frmImportPhoto_GD();
							break;
						}

					case "/autodl":  //アップロードファイルからデータ作成（自動更新版）
						{
							frm = new frmImportPhoto_GD_auto();
							break;
						}

					default:
						{
							return;
						}
				}
				frm.ShowDialog();
				frm.Dispose();
			}
			catch (Exception ex)
			{
				_ = Interaction.MsgBox("エラーの内容：" + ex.Message, MsgBoxStyle.Exclamation, "起動中エラー");
			}

		}
	}
}
