/*
 * Static path and file-name helpers. They return a file's size, check a drive letter, split
 * semicolon-separated lists and match a name's extension against a list. SplitExtensionList takes
 * semicolon-separated directories and a filter, and fills one shared ArrayList through
 * FindImageFile for each directory, or through GetFile when no directory is given. Both collectors
 * add filter entries or their file-name parts without duplicates, ignoring case. They do not list
 * directory contents. EnsureTrailingBackslash builds the per-directory paths that FindImageFile
 * checks.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

namespace Gartavan.ImageKit.Licensing
{
    /// <summary>
    /// 缩略图加载器。
    /// </summary>
    internal sealed class FileHelpers
    {
        /// <summary>
        /// Separator for every list these helpers parse, both directory lists and filters.
        /// </summary>
        const char SEMICOLON = ';';

        /// <summary>
        /// 取得新文件大小
        /// </summary>
        /// <param name="pathName">指定的文件名</param>
        /// <returns>返回文件的大小</returns>
        internal static long GetFileSizeSafe(string pathName)
        {
            // Any failure, such as a malformed path, yields 0, so a caller cannot tell a missing
            // or bad path from an existing empty file.
            try
            {
                FileInfo fi = new FileInfo(pathName);

                if(!fi.Exists)
                {
                    return 0;
                }

                return fi.Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 检测路径所在的驱动器是否为本机逻辑驱动器
        /// </summary>
        /// <param name="pathName">指定的路径</param>
        internal static bool IsOnLogicalDrive(string pathName)
        {
            bool isLogicalDrives = false;

            //不是完整的路径名则返回true
            if(pathName.Length < 2 || pathName[1] != ':')
            {
                return true;
            }

            string[] logicalDrives = Directory.GetLogicalDrives();   //取得本机的逻辑驱动器名称列表

            for(int i = 0; i < logicalDrives.Length; i++)
            {
                // Only the drive letter is compared, ignoring case, so "d:\x" matches a logical
                // drive listed as "D:\".
                if(Char.ToUpper(pathName[0]) == Char.ToUpper(logicalDrives[i][0]))
                {
                    isLogicalDrives = true;
                    break;
                }
            }

            return isLogicalDrives;
        }

        /// <summary>
        /// 取得过滤器
        /// </summary>
        /// <param name="filter"></param>
        internal static string[] SplitPathList(string filter)
        {
            if(filter.Length < 1)
            {
                return null;
            }

            // With no separator the whole string is the single entry, for example "*.bmp" gives
            // one element.
            if(filter.IndexOf(SEMICOLON) == -1)
            {
                return new string[]{filter};
            }

            string[] tempFileExtArray = filter.Split(new char[]{SEMICOLON});
            // Index of the last piece, which is empty when the filter ends with ';'.
            int tempFileExtArrayLength = tempFileExtArray.Length - 1;

            // For "*.bmp;*.jpg;" Split gives three pieces with an empty last one, so only the
            // first two are copied. Empty pieces in the middle, as in "a;;b", are kept.
            if(tempFileExtArray[tempFileExtArrayLength].Length < 1)
            {
                string[] fileExtArray = new string[tempFileExtArrayLength];
                Array.Copy(tempFileExtArray, fileExtArray, tempFileExtArrayLength);
                return fileExtArray;
            }
            else
            {
                return tempFileExtArray;
            }
        }

        /// <summary>
        /// 取得指定图像文件的类型
        /// </summary>
        /// <param name="fileName">图片文件名</param>
        /// <param name="strPicTypeOut">返回指定图像文件的类型</param>
        /// <param name="fileExtArray">扩展名数组</param>
        internal static bool MatchFileExtension(string        fileName,
                                        ref StringBuilder strPicTypeOut,
                                        string[]            fileExtArray)
        {
            bool bResult = false;
            // The builder is cleared first, so on a false result it is left empty.
            strPicTypeOut.Length = 0;
            int i, dotPos;
            string tempFileExt, tempCompareExt, tempSubFileExt;
            string strTempFileName = fileName.ToUpper();

            for(i = 0; i < fileExtArray.Length; i++)
            {
                // Empty entries are skipped and never match.
                if(fileExtArray[i].Length >= 1)
                {
                    // Entries may be written as "*.jpg" or plain "jpg". Either way only the text
                    // after the first dot is kept and upper-cased, giving "JPG".
                    dotPos = fileExtArray[i].IndexOf('.');
                    if(dotPos == -1)
                    {
                        tempFileExt = fileExtArray[i].ToUpper();
                    }
                    else
                    {
                        try
                        {
                            tempFileExt = fileExtArray[i].Substring(dotPos + 1).ToUpper();
                        }
                        catch
                        {
                            tempFileExt = "";
                        }
                    }

                    // The entry's extension gets the prefix from LicenseStrings.ReadSegmentAt0. It
                    // is then compared, ignoring case, with Path.GetExtension of the file name,
                    // whose result includes its leading dot.
                    tempCompareExt = LicenseStrings.ReadSegmentAt0() + tempFileExt;
                    tempSubFileExt = Path.GetExtension(strTempFileName);
                    if(String.Compare(tempSubFileExt, tempCompareExt, true) == 0)
                    {
                        // The first matching entry wins. Its extension goes into the builder
                        // upper-cased and without a dot.
                        strPicTypeOut.Append(tempFileExt);
                        bResult = true;
                        break;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// 取得指目录下所有的指定的文件
        /// </summary>
        /// <param name="directoryName">指定的目录名,多个目录以分号分隔</param>
        /// <param name="filter">过滤验条件。格式如下 "*.bmp;*.jpg"</param>
        internal static string[] SplitExtensionList(string directoryName, string filter)
        {
            StringBuilder sbDestination = new StringBuilder();
            int directoryNameLength,
                i, j;
            int tempEnd = 0;
            ArrayList imageFileList = new ArrayList();

            // With no directory, filter entries are collected as given, without any directory
            // check.
            if(directoryName == null || (directoryNameLength = directoryName.Length) < 1)
            {
                GetFile(filter, ref imageFileList);
            }
            else
            {
                // Walks the directory string one segment at a time. tempEnd counts the segment's
                // characters plus one, to step over its ';'.
                for(i = 0; i < directoryNameLength; )
                {
                    sbDestination.Length=0;
                    tempEnd = 0;

                    for(j = i; j < directoryNameLength; j++)
                    {
                        if(directoryName[j] == SEMICOLON)
                        {
                            break;
                        }
                        sbDestination.Append(directoryName[j]);
                        tempEnd ++;
                    }
                    // Example: for "C:\a;D:\b" the first pass copies "C:\a", so tempEnd becomes 5
                    // and i moves to 5. The second pass copies "D:\b" and moves i past the end.
                    tempEnd++;

                    // Every directory adds to the same list, so a name found under two directories
                    // appears once.
                    FindImageFile(sbDestination.ToString(), filter, ref imageFileList);

                    i += tempEnd;
                }
            }

            // Null rather than an empty array signals that nothing was collected.
            if(imageFileList.Count < 1)
            {
                return null;
            }

            string[] tempFileNameList = new string[imageFileList.Count];

            for(i = 0; i < imageFileList.Count; i++)
            {
                tempFileNameList[i] = (string)imageFileList[i];
            }

            return tempFileNameList;
        }
        /// <summary>
        /// 按照指定的文件名取得文件列表
        /// </summary>
        /// <param name="directoryName">指定文件所在的文件夹名</param>
        /// <param name="filter">文件名</param>
        /// <param name="imageFileList">引用类型,用于存放文件名</param>
        /// <returns>返回文件列表的个数</returns>
        private static int FindImageFile(string directoryName,
                        string filter,
                        ref ArrayList imageFileList)
        {
            // A null or empty filter leaves the list untouched.
            if(filter==null || filter.Length<1)
            {
                return 0;
            }

            int semicolonPos,
                i;
            bool tempFileNameIsSameToTempList,
                tempFileNameIsValid;
            string tempFileName,
                tempPathName;

            try
            {
                // The filter's entries are only added if the directory exists. A path the
                // constructor rejects also counts as missing.
                DirectoryInfo di = new DirectoryInfo(directoryName);

                if(!di.Exists)
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }

            semicolonPos = filter.IndexOf(SEMICOLON);

            // The loop ends once the last piece has been taken and the filter set to "". A
            // trailing ';' therefore adds no empty entry.
            while(semicolonPos != -1 || filter.Length>0 )
            {
                tempFileNameIsSameToTempList = false;
                tempFileNameIsValid = true;

                if(semicolonPos != -1)
                {
                    tempFileName = filter.Substring(0, semicolonPos);
                }
                else
                {
                    tempFileName = filter;
                }

                // The full path is built only so FileInfo can validate it and take its last part.
                tempPathName = EnsureTrailingBackslash(directoryName) + tempFileName;

                try
                {
                    // For entries without wildcards, FileInfo reduces the entry to its last
                    // component, so "sub\a.bmp" is stored as "a.bmp". Entries with '?' or '*' are
                    // stored verbatim.
                    if(tempFileName.IndexOfAny(new char[]{'?', '*'}) == -1)
                    {
                        FileInfo fi = new FileInfo(tempPathName);
                        tempFileName = fi.Name;
                    }
                }
                catch
                {
                    // An entry that cannot form a valid path is dropped, and the rest of the
                    // filter is still processed.
                    tempFileNameIsValid = false;
                }

                if(tempFileNameIsValid)
                {
                    if(imageFileList.Count>0)
                    {
                        // The duplicate check ignores case and covers entries added by earlier
                        // directories or calls.
                        for(i = 0; i < imageFileList.Count; i++)
                        {
                            if(String.Compare((string)imageFileList[i], tempFileName, true) == 0)
                            {
                                tempFileNameIsSameToTempList = true;
                                break;
                            }
                        }
                    }

                    if(tempFileNameIsSameToTempList == false)
                    {
                        imageFileList.Add(tempFileName);
                    }
                }

                if(semicolonPos != -1)
                {
                    // Drops the processed entry and its ';' so the next IndexOf finds the
                    // following separator.
                    filter = filter.Substring(semicolonPos+1, filter.Length-(semicolonPos+1));
                }
                else
                {
                    filter = "";
                }

                semicolonPos = filter.IndexOf(SEMICOLON);
            }

            // Returns the size of the whole shared list, not the number added in this call.
            return imageFileList.Count;
        }

        /// <summary>
        /// 取得文件
        /// </summary>
        /// <param name="filter">过滤条件</param>
        /// <param name="imageFileList">指定的文件列表</param>
        /// <returns>返回文件列表的个数</returns>
        static int GetFile(string filter, ref ArrayList imageFileList)
        {
            if(filter==null)
            {
                return 0;
            }

            int filterLength = filter.Length;
            if(filterLength<1)
            {
                return 0;
            }

            int semicolonPos;
            bool tempFileNameIsSameToTempList;

            // A ';' is appended when missing so every entry, including the last, ends in a
            // separator and the loop handles them all the same way.
            if(filter[filterLength-1] != SEMICOLON)
            {
                filter += SEMICOLON;
            }
            semicolonPos = filter.IndexOf(SEMICOLON);

            while(semicolonPos != -1)
            {
                tempFileNameIsSameToTempList = false;
                // Entries are taken verbatim, without path validation. An empty entry from ";;" is
                // added once as "".
                string tempFileName = filter.Substring(0, semicolonPos);

                if(imageFileList.Count>0)
                {
                    for(int j = 0; j < imageFileList.Count; j++)
                    {
                        // Duplicates are matched ignoring case against everything already in the
                        // list.
                        if(String.Compare((string)imageFileList[j], tempFileName, true) == 0)
                        {
                            tempFileNameIsSameToTempList = true;
                            break;
                        }
                    }
                }

                if(!tempFileNameIsSameToTempList)
                {
                    imageFileList.Add(tempFileName);
                }

                filter = filter.Substring(semicolonPos+1, filter.Length-(semicolonPos+1));
                semicolonPos = filter.IndexOf(SEMICOLON);
            }

            // Like FindImageFile, returns the total list size.
            return imageFileList.Count;
        }
        /// <summary>
        /// 确保路径以路径符结尾
        /// </summary>
        /// <param name="directoryName">指定的文件夹名</param>
        /// <returns>返回以路径符结尾的路径</returns>
        internal static string EnsureTrailingBackslash(string directoryName)
        {
            // Null or empty input gives null rather than a bare separator.
            if(directoryName==null || directoryName.Length < 1)
            {
                return null;
            }
            StringBuilder tempStr = new StringBuilder(directoryName);
            // Uses the platform's Path.DirectorySeparatorChar, unlike the two checks below that
            // test the literal '\\'.
            if (tempStr[tempStr.Length-1] != Path.DirectorySeparatorChar)
            {
                tempStr.Append(Path.DirectorySeparatorChar);
            }

            return tempStr.ToString();
        }

        /// <summary>
        /// 检测此路径是否是文件夹名(以路径符结尾)
        /// </summary>
        /// <param name="pathName">指定的路径</param>
        internal static bool EndsWithBackslash(string pathName)
        {
            if (pathName == null || pathName.Length < 1)
            {
                return false;
            }
            // Only a literal '\\' counts; a '/' ending is not recognized.
            if(pathName[pathName.Length-1] == '\\')
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 检测指定的字符是否是文件夹符,并且不在开头
        /// </summary>
        /// <param name="pathName">指定的路径</param>
        /// <param name="position">指定检测的位置</param>
        internal static bool IsBackslashAt(string pathName,
                                             int position)
        {
            // position is 1-based and must lie from 1 to the length. For example, "C:\x" with
            // position 3 tests index 2, which is '\\', and returns true.
            if(pathName == null || position < 1 || position > pathName.Length)
            {
                return false;
            }
            if(pathName[position-1] == '\\')
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
