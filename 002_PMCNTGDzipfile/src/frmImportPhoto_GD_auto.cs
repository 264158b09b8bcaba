using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PMCNTGD
{
	//アップロードファイルからデータ作成（自動更新版）
	internal partial class frmImportPhoto_GD_auto : Form
	{
		private Label lblStatus;

		public frmImportPhoto_GD_auto()
		{
			InitializeComponent();
		}

		private void frmImportPhoto_GD_auto_Shown(object sender, EventArgs e)
		{
			Application.DoEvents();
			mdlAppCommon.ConnectGoogleDrive();
			ImportNewFiles();
			Close();
		}

		//***** ローカルのデータより新しい（またはデータの無い）zip をすべて取り込む *****
		//（戻り値：取り込んだ数）
		internal static int ImportNewFiles()
		{
			int nCount = 0;
			foreach (var file in frmImportPhoto_GD.GetZipFiles())
			{
				string sFolder = frmImportPhoto_GD.GetDataFolder(file);
				if (Directory.Exists(sFolder) && file.ModifiedTimeDateTimeOffset <= Directory.GetLastWriteTime(sFolder))
					continue;
				if (frmImportPhoto_GD.ImportFile(file))
					nCount++;
			}
			return nCount;
		}

		private void InitializeComponent()
		{
			this.lblStatus = new Label();
			this.SuspendLayout();
			//lblStatus
			this.lblStatus.Location = new Point(12, 20);
			this.lblStatus.Size = new Size(300, 20);
			this.lblStatus.Text = "データを更新しています...";
			//frmImportPhoto_GD_auto
			this.ClientSize = new Size(324, 60);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "アップロードファイルからデータ作成（自動更新版）";
			this.Shown += new EventHandler(this.frmImportPhoto_GD_auto_Shown);
			this.ResumeLayout(false);
		}
	}
}
