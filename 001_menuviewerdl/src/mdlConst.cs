using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic;

namespace menuviewer_dl
{
    static class mdlConst
    {
        // ************************************************************
        // アプリケーション定義

        // メニュービューアの名前
        internal const string APP_TITLE = "XMLビューア";

        // ************************************************************
        // 一時ファイル等格納ディレクトリ（Temp\GUID）
        internal static string TEMP_DIR
        {
            get
            {
                return basFileIO.AddPathBackslash(Path.GetTempPath()) + XMLVIEWER_GUID;
            }
        }

        // ************************************************************
        // ファイルタイプ

        // メニュービューアファイル（同時ダウンロードファイル）
        internal static string MENU_CAB
        {
            get
            {
                return string.Format(@"menuviewer_x{0}.cab", Environment.Is64BitOperatingSystem ? 64 : 86);
            }
        }
        // ランタイムバージョンfile
        internal static string RUNTIME_CAB
        {
            get
            {
                return string.Format(@"Microsoft.WebView2.FixedVersionRuntime.x{0}.cab", Environment.Is64BitOperatingSystem ? 64 : 86);
            }
        }

        // ************************************************************
        // ファイル格納場所定義

        // RSSファイル
        internal static string LOCAL_RSSFILE
        {
            get
            {
                return basFileIO.AddPathBackslash(TEMP_DIR) + @"xmlviewer.xml";
            }
        }
        // アプリケーション親ディレクトリ
        internal static string EXE_PATH
        {
            get
            {
                return basFileIO.GetFilePath(Assembly.GetExecutingAssembly().Location);
            }
        }

        // ビューア識別用GUID
        internal const string XMLVIEWER_GUID = "{1F55878C-465E-429F-B8E0-FD6BA3529718}";

        // ************************************************************
        internal const string vbCrLf = "\r\n";
        internal const string FILESIZE = "FileSize:";
    }
}
