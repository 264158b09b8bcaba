using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PMCNTGD
{
	//データからアップロード
	internal partial class frmUploadKojiInfo : Form
	{
		private Label lblFolder;
		private TextBox txtFolder;
		private Button btnBrowse;
		private Button btnUpload;
		private Button btnClose;

		public frmUploadKojiInfo()
		{
			InitializeComponent();
		}

		private void frmUploadKojiInfo_Load(object sender, EventArgs e)
		{
			mdlAppCommon.ConnectGoogleDrive();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (var dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = txtFolder.Text.Length > 0 ? txtFolder.Text : mdlPMApp.AppDataPath;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					txtFolder.Text = dlg.SelectedPath;
			}
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
			string sMsg = "";
			Cursor = Cursors.WaitCursor;
			bool bResult = UploadFolder(txtFolder.Text, ref sMsg);
			Cursor = Cursors.Default;
			Interaction.MsgBox(sMsg, bResult ? MsgBoxStyle.Information : MsgBoxStyle.Exclamation, mdlPMApp.AppTitle);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		//***** データフォルダを zip にして GoogleDrive へアップロード *****
		//（同名のファイルがあれば更新）
		internal static bool UploadFolder(string sFolder, ref string sMsg)
		{
			if (!Directory.Exists(sFolder) || Directory.GetFileSystemEntries(sFolder).Length == 0)
			{
				sMsg = "アップロードするデータがありません。" + "\r\n" + sFolder;
				return false;
			}
			string sZipFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(sFolder.TrimEnd(Path.DirectorySeparatorChar)) + ".zip");
			bool bResult;
			try
			{
				if (File.Exists(sZipFile))
					File.Delete(sZipFile);
				ZipFile.CreateFromDirectory(sFolder, sZipFile);
				var files = mdlAppCommon.GetDriveFiles("name = '" + Path.GetFileName(sZipFile).Replace("'", "\\'") + "'");
				if (files.Count > 0)
					bResult = mdlUploadKojiInfo.UpDateGoogleDrive(sZipFile, files[0].Id);
				else
					bResult = mdlUploadKojiInfo.UploadGoogleDrive(sZipFile);
				File.Delete(sZipFile);
			}
			catch (Exception ex)
			{
				sMsg = "アップロードに失敗しました。" + "\r\n" + ex.Message;
				return false;
			}
			sMsg = bResult ? "アップロードしました。" + "\r\n" + Path.GetFileName(sZipFile) : "アップロードに失敗しました。";
			return bResult;
		}

		private void InitializeComponent()
		{
			this.lblFolder = new Label();
			this.txtFolder = new TextBox();
			this.btnBrowse = new Button();
			this.btnUpload = new Button();
			this.btnClose = new Button();
			this.SuspendLayout();
			//lblFolder
			this.lblFolder.Location = new Point(12, 15);
			this.lblFolder.Size = new Size(90, 20);
			this.lblFolder.Text = "データフォルダ";
			//txtFolder
			this.txtFolder.Location = new Point(105, 12);
			this.txtFolder.Size = new Size(330, 20);
			//btnBrowse
			this.btnBrowse.Location = new Point(441, 10);
			this.btnBrowse.Size = new Size(75, 24);
			this.btnBrowse.Text = "参照...";
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			//btnUpload
			this.btnUpload.Location = new Point(330, 50);
			this.btnUpload.Size = new Size(90, 26);
			this.btnUpload.Text = "アップロード";
			this.btnUpload.Click += new EventHandler(this.btnUpload_Click);
			//btnClose
			this.btnClose.Location = new Point(426, 50);
			this.btnClose.Size = new Size(90, 26);
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			//frmUploadKojiInfo
			this.ClientSize = new Size(528, 88);
			this.Controls.AddRange(new Control[] { this.lblFolder, this.txtFolder, this.btnBrowse, this.btnUpload, this.btnClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "データからアップロード";
			this.Load += new EventHandler(this.frmUploadKojiInfo_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
