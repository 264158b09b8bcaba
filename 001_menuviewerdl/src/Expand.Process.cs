using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace menuviewer_dl
{
    public sealed partial class Expand
    {
        // ************************************************************
        // Windows の expand.exe で TEMP_DIR 内の CAB を EXE_PATH に展開する
        private static void ExpandFile(string sFile)
        {
            mbExpandFinish = false;
            mbExpandCancel = false;
            msErrorStr = null;
            downloadProgress = new DownloadProgress();
            downloadProgress.CancelClick += downloadProgress_CancelClick;
            downloadProgress.Show();
            progressInvoke("展開中：" + sFile, true);

            expandProcess = new Process();
            expandProcess.StartInfo.FileName = "expand.exe";
            expandProcess.StartInfo.Arguments = string.Format("\"{0}\" -F:* \"{1}\"", basFileIO.AddPathBackslash(mdlConst.TEMP_DIR) + sFile, mdlConst.EXE_PATH);
            expandProcess.StartInfo.UseShellExecute = false;
            expandProcess.StartInfo.CreateNoWindow = true;
            expandProcess.StartInfo.RedirectStandardOutput = true;
            expandProcess.StartInfo.RedirectStandardError = true;
            expandProcess.EnableRaisingEvents = true;
            DownloadProgress progress = downloadProgress;
            expandProcess.OutputDataReceived += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(e.Data))
                {
                    progress.BeginInvoke(progressInvoke, e.Data, true);
                }
            };
            expandProcess.Exited += expandProcess_Exited;
            expandProcess.Start();
            expandProcess.BeginOutputReadLine();
        }

        // 展開プロセス終了（出力を読み終えてから進捗ウィンドウを閉じる）
        private static void expandProcess_Exited(object sender, EventArgs e)
        {
            expandProcess.WaitForExit();
            msErrorStr = expandProcess.StandardError.ReadToEnd();
            downloadProgress.BeginInvoke(new MethodInvoker(downloadProgress.Close));
            mbExpandFinish = true;
        }

        // 展開のキャンセル
        private static void downloadProgress_CancelClick(object sender, EventArgs e)
        {
            mbExpandCancel = true;
            if (expandProcess != null && !expandProcess.HasExited)
            {
                expandProcess.Kill();
            }
        }

        // ************************************************************
        // 進捗ウィンドウの表示
        private static void SetProgress(string msg, bool prog)
        {
            if (downloadProgress == null)
            {
                return;
            }
            downloadProgress.Message = msg;
            downloadProgress.Marquee = prog;
        }
    }
}
