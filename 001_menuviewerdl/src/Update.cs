using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using static System.Net.SecurityProtocolType;
using static System.Security.Authentication.SslProtocols;
using static menuviewer_dl.mdlConst;
using System.Net;

namespace menuviewer_dl
{
    // ************************************************************
    // Downnloadと更新関係
    sealed partial class Update
    {
        // ************************************************************
        // ランタイムDOWNLOAD元URL x86
        private const string URL_RUNTIME_X86 = "https://updates.example/download/xmlviewer/xmlviewer_x86.xml";
        // ランタイムDOWNLOAD元URL x64
        private const string URL_RUNTIME_X64 = "https://updates.example/download/xmlviewer/xmlviewer_x64.xml";

        // ************************************
        // DLコントローラ
        private static WebClient downloadClient = null;
        // プログレス
        private static DownloadProgress downloadProgress = null;

        // ダウンロード終了
        private static bool mbDownloadFinished = false;

        // ****************************************
        // Downloadと更新
        public static bool DownloadRuntime(ref string sPath)
        {
            try
            {
                string RecentRssUrl;
                RecentRssUrl = Environment.Is64BitOperatingSystem ? URL_RUNTIME_X64 : URL_RUNTIME_X86;
                // 設定ファイルの RssUrl があれば更新サーバーを置き換える
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["RssUrl"]))
                    RecentRssUrl = System.Configuration.ConfigurationManager.AppSettings["RssUrl"];
                string sRuntimePath = null;

                // **************************************************
                // RSS解析クラスオブジェクト生成
                var updateProgram = new UpdateProgram();
                UpdateProgram.CheckResult Result = updateProgram.CheckRss(mdlConst.LOCAL_RSSFILE, RecentRssUrl);
                if (Result == UpdateProgram.CheckResult.FoundUpdate | Result == UpdateProgram.CheckResult.FoundInstall)
                {
                    bool bDl = false;
                    string sMsg = "";
                    if (Result == UpdateProgram.CheckResult.FoundUpdate)
                    {
                        sMsg = "ビューアの実行に必要なファイルの最新版が公開されています。\r\nファイルをダウンロードして更新します。";
                    }
                    else if (Result == UpdateProgram.CheckResult.FoundInstall)
                    {
                        sMsg = "ビューアの実行に必要なファイルをダウンロードします。";
                    }
                    if (MessageBox.Show(sMsg, mdlConst.APP_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        bDl = true;
                    }
                    if (!bDl)
                        return false;
                    // **************************************
                    // Downloadファイル確認
                    {
                        string sRemoteFile = updateProgram.RecentRss.ItemLink;
                        sPath = basFileIO.AddPathBackslash(mdlConst.TEMP_DIR) + basFileIO.GetFileTitle(sRemoteFile.Replace("/", @"\"));

                        if (basFileExist.IsFolder(mdlConst.TEMP_DIR))
                        {
                            Directory.Delete(mdlConst.TEMP_DIR, true); // 存在すれば削除・作り直し
                        }
                        basFileIO.CreateFolderReflexive(mdlConst.TEMP_DIR);
                        // **********************************
                        // ダウンロード開始
                        DownloadFile(ref sRemoteFile, ref sPath); // Download開始

                        // ダウンロード完了を待機
                        while (!mbDownloadFinished)
                        {
                            System.Threading.Thread.Sleep(100);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    // ファイルサイズを取得
                    int ipos = updateProgram.RecentRss.ItemComments.IndexOf(FILESIZE);
                    long nFileSize = 0L;
                    if (ipos >= 0)
                    {
                        string sFileSize = updateProgram.RecentRss.ItemComments.Substring(ipos + FILESIZE.Length).Trim();
                        try
                        {
                            long i64;
                            if (long.TryParse(sFileSize, out i64)) nFileSize = i64;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    bool DlSuccess = false;
                    if (basFileExist.IsFile(sPath))
                    {
                        // ファイルサイズが一致する場合
                        if (new FileInfo(sPath).Length == nFileSize)
                        {
                            DlSuccess = true;
                        }
                    }
                    if (!DlSuccess)
                    {
                        MessageBox.Show("ファイルのダウンロードに失敗またはキャンセルされました。\r\n再度お試しください。", mdlConst.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // 次回の更新確認のためにRSSを保存
                    new WebClient().DownloadFile(RecentRssUrl, mdlConst.LOCAL_RSSFILE);
                    return true;
                }
                if (!mdlFunc.GetRuntimeDll(ref sRuntimePath)) // ランタイムがない
                {
                    if (!string.IsNullOrEmpty(sRuntimePath) && basFileExist.IsFolder(sRuntimePath))
                    {
                        Directory.Delete(sRuntimePath, true);
                    }
                    sPath = basFileIO.AddPathBackslash(mdlConst.TEMP_DIR) + mdlConst.MENU_CAB;

                    // ファイルの有無チェック
                    if (!basFileExist.IsFile(sPath))
                    {
                        if (basFileExist.IsFolder(mdlConst.TEMP_DIR))
                        {
                            Directory.Delete(mdlConst.TEMP_DIR, true); // 存在すれば削除・作り直し
                        }
                        basFileIO.CreateFolderReflexive(mdlConst.TEMP_DIR);
                        // アプリケーションと同じフォルダにダウンロード用cabがあれば処理する。
                        if (basFileExist.IsFile(basFileIO.AddPathBackslash(EXE_PATH) + mdlConst.MENU_CAB))
                        {
                            File.Copy(basFileIO.AddPathBackslash(EXE_PATH) + mdlConst.MENU_CAB, sPath, true);
                        }
                        else if (basFileExist.IsFile(basFileIO.AddPathBackslash(basFileIO.GetFilePath(EXE_PATH)) + mdlConst.MENU_CAB))
                        {
                            File.Copy(basFileIO.AddPathBackslash(basFileIO.GetFilePath(EXE_PATH)) + mdlConst.MENU_CAB, sPath, true);
                        }
                    }
                    if (basFileExist.IsFile(sPath))
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("ファイルのダウンロードができませんでした。\r\nネットワークの接続状態をお確かめください。", mdlConst.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), mdlConst.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }
    }
}
