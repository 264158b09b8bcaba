using System;
using System.ComponentModel;
using System.Net;

namespace menuviewer_dl
{
    sealed partial class Update
    {
        // ****************************************
        // ファイルを非同期でダウンロードする（進捗ウィンドウ表示）
        internal static void DownloadFile(ref string sRemoteFile, ref string sPath)
        {
            mbDownloadFinished = false;
            downloadProgress = new DownloadProgress();
            downloadProgress.Message = "ダウンロード中：" + basFileIO.GetFileTitle(sPath);
            downloadProgress.CancelClick += (sender, e) => downloadClient.CancelAsync();
            downloadProgress.Show();

            downloadClient = new WebClient();
            downloadClient.DownloadProgressChanged += (sender, e) => downloadProgress.Percent = e.ProgressPercentage;
            downloadClient.DownloadFileCompleted += downloadClient_DownloadFileCompleted;
            downloadClient.DownloadFileAsync(new Uri(sRemoteFile), sPath);
        }

        // ダウンロード完了（成功・失敗・キャンセル）
        private static void downloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            downloadProgress.Close();
            downloadProgress = null;
            downloadClient.Dispose();
            downloadClient = null;
            mbDownloadFinished = true;
        }
    }
}
