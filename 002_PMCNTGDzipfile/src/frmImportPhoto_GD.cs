using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PMCNTGD
{
	//アップロードファイルからデータ作成
	internal partial class frmImportPhoto_GD : Form
	{
		private Label lblFiles;
		private ListBox lstFiles;
		private Button btnImport;
		private Button btnClose;
		//GoogleDrive上の zip ファイル
		private IList<Google.Apis.Drive.v3.Data.File> m_files;

		public frmImportPhoto_GD()
		{
			InitializeComponent();
		}

		private void frmImportPhoto_GD_Load(object sender, EventArgs e)
		{
			mdlAppCommon.ConnectGoogleDrive();
			m_files = GetZipFiles();
			foreach (var file in m_files)
				lstFiles.Items.Add(file.Name);
			if (lstFiles.Items.Count > 0)
				lstFiles.SelectedIndex = 0;
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			if (lstFiles.SelectedIndex < 0)
			{
				Interaction.MsgBox("取り込むファイルを選択してください。", MsgBoxStyle.Exclamation, mdlPMApp.AppTitle);
				return;
			}
			Cursor = Cursors.WaitCursor;
			bool bResult = ImportFile(m_files[lstFiles.SelectedIndex]);
			Cursor = Cursors.Default;
			if (bResult)
				Interaction.MsgBox("データを作成しました。" + "\r\n" + m_files[lstFiles.SelectedIndex].Name, MsgBoxStyle.Information, mdlPMApp.AppTitle);
			else
				Interaction.MsgBox("データの作成に失敗しました。", MsgBoxStyle.Exclamation, mdlPMApp.AppTitle);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		//***** GoogleDrive上の zip ファイル一覧 *****
		internal static IList<Google.Apis.Drive.v3.Data.File> GetZipFiles()
		{
			return mdlAppCommon.GetDriveFiles("mimeType = '" + mdlAppCommon.GetMimeType("a.zip") + "'");
		}

		//***** データフォルダ（AppDataPath\<zip名から .zip を除いたもの>） *****
		internal static string GetDataFolder(Google.Apis.Drive.v3.Data.File file)
		{
			return Path.Combine(mdlPMApp.AppDataPath, Path.GetFileNameWithoutExtension(file.Name));
		}

		//***** zip をダウンロードしてデータフォルダに展開（既存のデータは置き換え） *****
		internal static bool ImportFile(Google.Apis.Drive.v3.Data.File file)
		{
			string sZipFile = Path.Combine(Path.GetTempPath(), file.Name);
			string sFolder = GetDataFolder(file);
			string sNewFolder = sFolder + ".new";
			try
			{
				using (var stream = new FileStream(sZipFile, FileMode.Create, FileAccess.Write))
				{
					mdlAppCommon.service.Files.Get(file.Id).Download(stream);
				}
				//横の新しいフォルダに展開し終えてから置き換える（読めない zip では既存のデータを残す）
				ZipFile.ExtractToDirectory(sZipFile, sNewFolder);
				if (Directory.Exists(sFolder))
					Directory.Delete(sFolder, true);
				Directory.Move(sNewFolder, sFolder);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (File.Exists(sZipFile))
					File.Delete(sZipFile);
				if (Directory.Exists(sNewFolder))
					Directory.Delete(sNewFolder, true);
			}
		}

		private void InitializeComponent()
		{
			this.lblFiles = new Label();
			this.lstFiles = new ListBox();
			this.btnImport = new Button();
			this.btnClose = new Button();
			this.SuspendLayout();
			//lblFiles
			this.lblFiles.Location = new Point(12, 9);
			this.lblFiles.Size = new Size(300, 20);
			this.lblFiles.Text = "アップロードファイル";
			//lstFiles
			this.lstFiles.Location = new Point(12, 32);
			this.lstFiles.Size = new Size(400, 160);
			//btnImport
			this.btnImport.Location = new Point(226, 200);
			this.btnImport.Size = new Size(90, 26);
			this.btnImport.Text = "取込";
			this.btnImport.Click += new EventHandler(this.btnImport_Click);
			//btnClose
			this.btnClose.Location = new Point(322, 200);
			this.btnClose.Size = new Size(90, 26);
			this.btnClose.Text = "閉じる";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			//frmImportPhoto_GD
			this.ClientSize = new Size(424, 238);
			this.Controls.AddRange(new Control[] { this.lblFiles, this.lstFiles, this.btnImport, this.btnClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "アップロードファイルからデータ作成";
			this.Load += new EventHandler(this.frmImportPhoto_GD_Load);
			this.ResumeLayout(false);
		}
	}
}
