using System.IO;

namespace menuviewer_dl
{
    // ************************************************************
    // ファイル・パス操作
    static class basFileIO
    {
        // パスの末尾に区切り文字を付加する
        public static string AddPathBackslash(string sPath)
        {
            if (string.IsNullOrEmpty(sPath) || sPath[sPath.Length - 1] == Path.DirectorySeparatorChar)
            {
                return sPath;
            }
            return sPath + Path.DirectorySeparatorChar;
        }

        // パスからフォルダ部分を取得する
        public static string GetFilePath(string sPath)
        {
            return Path.GetDirectoryName(sPath);
        }

        // パスからファイル名部分を取得する（\ と / のどちらも区切りとする）
        public static string GetFileTitle(string sPath)
        {
            return sPath.Substring(sPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        // フォルダを親フォルダから順に作成する
        public static void CreateFolderReflexive(string sPath)
        {
            Directory.CreateDirectory(sPath);
        }
    }
}
