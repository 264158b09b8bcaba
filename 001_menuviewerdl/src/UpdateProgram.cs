using System;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace menuviewer_dl
{
    /// <summary>
    /// プログラムの更新確認クラス
    /// </summary>
    internal class UpdateProgram
    {
        /// <summary>
        /// 更新確認結果を表す列挙型
        /// </summary>
        public enum CheckResult
        {
            None,
            /// <summary>
            /// 更新情報なし
            /// </summary>
            NotFound,
            /// <summary>
            /// 更新情報あり
            /// </summary>
            FoundUpdate,
            /// <summary>
            /// 新バージョン更新情報あり
            /// </summary>
            FoundVersionUpdate,
            /// <summary>
            /// インストール情報あり
            /// </summary>
            FoundInstall
        }

        private UpdateXml mLocal;
        private UpdateXml mRecent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateProgram()
        {
            mLocal = new UpdateXml();
            mRecent = new UpdateXml();
        }

        /// <summary>
        /// ローカルRssを取得する
        /// </summary>
        public UpdateXml LocalRss
        {
            get
            {
                return mLocal;
            }
        }

        /// <summary>
        /// リモートRssを取得する
        /// </summary>
        public UpdateXml RecentRss
        {
            get
            {
                return mRecent;
            }
        }

        /// <summary>
        /// Rss情報を比較する
        /// </summary>
        /// <returns>更新確認結果</returns>
        public CheckResult CheckRss(string LocalRssFile, string RecentRssUrl)
        {
            try
            {
                if (File.Exists(LocalRssFile) & RecentRssUrl.Length > 0)
                {
                    mLocal.InitFileRss(LocalRssFile);
                    mRecent.InitUrlRss(RecentRssUrl);
                    if (Operators.CompareString(mRecent.LastBuildDate, mLocal.LastBuildDate, false) > 0)
                    {
                        return CheckResult.FoundUpdate;
                    }
                    else
                    {
                        return CheckResult.NotFound;
                    }
                }
                else if (RecentRssUrl.Length > 0)
                {
                    mRecent.InitUrlRss(RecentRssUrl);
                    if (Operators.CompareString(mRecent.LastBuildDate, "2009-01-01T00:00:00+09:00", false) > 0)
                    {
                        return CheckResult.FoundInstall;
                    }
                    else
                    {
                        return CheckResult.NotFound;
                    }
                }
                else
                {
                    return CheckResult.None;
                }
            }
            catch (Exception e)
            {
                return CheckResult.None;
            }
        }
    }
}
