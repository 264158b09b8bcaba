using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace menuviewer_dl
{
    // ************************************************************
    // 多重起動の防止
    static class basPreventMultInstances
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        private const int SW_RESTORE = 9;

        // 起動中はロックしたままにするファイル（Mono の名前付きミューテックスはプロセス間で効かないため）
        private static FileStream mLockFile = null;

        // ************************************************************
        // 既に起動しているか（起動していなければロックを取得する）
        public static bool DeterrentApp()
        {
            string sLock = basFileIO.AddPathBackslash(Path.GetTempPath()) + mdlConst.XMLVIEWER_GUID + ".lock";
            FileStream fs = new FileStream(sLock, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                fs.Lock(0, 1);
            }
            catch (IOException)
            {
                fs.Dispose();
                return true;
            }
            mLockFile = fs;
            return false;
        }

        // ************************************************************
        // 既存のインスタンスをアクティブにする
        public static void ActivePrevInstance()
        {
            Process cur = Process.GetCurrentProcess();
            foreach (Process p in Process.GetProcessesByName(cur.ProcessName))
            {
                if (p.Id != cur.Id && p.MainWindowHandle != IntPtr.Zero)
                {
                    try
                    {
                        ShowWindowAsync(p.MainWindowHandle, SW_RESTORE);
                        SetForegroundWindow(p.MainWindowHandle);
                    }
                    catch (DllNotFoundException)
                    {
                    }
                    break;
                }
            }
        }
    }
}
