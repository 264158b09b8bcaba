using System.IO;

namespace menuviewer_dl
{
    // ************************************************************
    // ファイル・フォルダの存在確認
    static class basFileExist
    {
        // ファイルが存在するか
        public static bool IsFile(string sPath)
        {
            return File.Exists(sPath);
        }

        // フォルダが存在するか
        public static bool IsFolder(string sPath)
        {
            return Directory.Exists(sPath);
        }
    }
}
