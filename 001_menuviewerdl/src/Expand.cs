using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace menuviewer_dl
{
    // ************************************************************
    // 展開処理
    public sealed partial class Expand
    {
        // 展開用プロセス
        private static Process expandProcess;
        // プログレス
        private delegate void SetProgressDelegate(string msg, bool prog);
        private static SetProgressDelegate progressInvoke = new SetProgressDelegate(SetProgress);
        private static DownloadProgress downloadProgress = null;
        // 展開処理キャンセル
        private static bool mbExpandCancel = false;

        // 展開処理終了
        private static bool mbExpandFinish = false;
        // エラーメッセージ格納
        private static string msErrorStr = null;

        // ************************************************************
        // 展開処理
        public static bool ExpandRuntime(string sFile)
        {
            try
            {
                if (!string.IsNullOrEmpty(basFileIO.GetFileTitle(sFile)) && Operators.CompareString(basFileIO.GetFileTitle(sFile), mdlConst.MENU_CAB, false) == 0)
                {
                    // 展開処理開始
                    ExpandFile(basFileIO.GetFileTitle(sFile));
                    // 展開完了を待機
                    while (!mbExpandFinish)
                    {
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                    string sPath = null;
                    if (mdlFunc.GetRuntimeDll(ref sPath))
                    {
                        return true;
                    }
                    {
                        MessageBox.Show("ファイルの解凍に失敗またはキャンセルされました。\r\n再度お試しください。", mdlConst.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (!string.IsNullOrEmpty(sPath) && basFileExist.IsFolder(sPath))
                        {
                            Directory.Delete(sPath, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), mdlConst.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return true;
        }
    }
}
