using System.IO;

namespace menuviewer_dl
{
    static class mdlFunc
    {
        // ランタイム（WebView2）の本体DLL
        private const string RUNTIME_DLL = "EmbeddedBrowserWebView.dll";

        // ************************************************************
        // ランタイムの有無を確認する
        // sPath : ランタイムのフォルダ（EXE_PATH\RUNTIME_CAB から .cab を除いたもの）
        public static bool GetRuntimeDll(ref string sPath)
        {
            sPath = basFileIO.AddPathBackslash(mdlConst.EXE_PATH) + Path.GetFileNameWithoutExtension(mdlConst.RUNTIME_CAB);
            return basFileExist.IsFolder(sPath) && Directory.GetFiles(sPath, RUNTIME_DLL, SearchOption.AllDirectories).Length > 0;
        }
    }
}
