using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.VisualBasic;

namespace menuviewer_dl
{
    /// <summary>
    /// Xmlファイルを解析するクラス
    /// </summary>
    public partial class UpdateXml
    {
        // RSS情報
        // アイテム情報
        private class item
        {
            public string title;
            public string link;
            public string description;
            public string pubDate;
            public string copyright;
            public string comments;
        }

        private string mTitle;
        private string mLink;
        private string mDescription;
        private string mdc;
        private string mPubDate;
        private string mLastBuildDate;
        private List<item> mItems;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateXml()
        {
            // XMLプロパティ
            mTitle = "";
            mLink = "";
            mDescription = "";
            mdc = "";
            mPubDate = "";
            mLastBuildDate = "";
            mItems = new List<item>();
        }

        private bool mInit;
        private string mUrl;

        private string mFileName;

        /// <summary>
        /// 臨時ファイルにダウンロードしてXml解析する
        /// </summary>
        /// <returns>成功：True 失敗：False</returns>
        public bool InitUrlRss(string Url)
        {
            bool ret = false;
            if (!mInit)
            {
                try
                {
                    string tmpFile = Path.GetTempFileName();
                    var wc = new WebClient();
                    wc.DownloadFile(Url, tmpFile);
                    ret = AnalizeFile(tmpFile);
                    if (basFileExist.IsFile(tmpFile))
                    {
                        File.Delete(tmpFile);
                    }
                    mUrl = Url;
                }
                catch (Exception e)
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// Xmlファイルを解析する
        /// </summary>
        /// <returns>成功：True 失敗：False</returns>
        public bool InitFileRss(string FileName)
        {
            bool ret = false;
            if (!mInit)
            {
                try
                {
                    ret = AnalizeFile(FileName);
                    mFileName = FileName;
                }
                catch (Exception e)
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// 取得元Urlを取得する
        /// </summary>
        public string Url
        {
            get
            {
                return mUrl;
            }
        }

        /// <summary>
        /// 取得元ファイルを取得する
        /// </summary>
        public string FileName
        {
            get
            {
                return mFileName;
            }
        }

        /// <summary>
        /// channel.titleを取得する
        /// </summary>
        public string Title
        {
            get
            {
                return mTitle;
            }
        }

        /// <summary>
        /// channel.linkを取得する
        /// </summary>
        public string Link
        {
            get
            {
                return mLink;
            }
        }

        /// <summary>
        /// channel.descriptionを取得する
        /// </summary>
        public string Description
        {
            get
            {
                return mDescription;
            }
        }

        /// <summary>
        /// channel.dcを取得する
        /// </summary>
        public string DC
        {
            get
            {
                return mdc;
            }
        }

        /// <summary>
        /// channel.pubDateを取得する
        /// </summary>
        public string PubDate
        {
            get
            {
                return mPubDate;
            }
        }

        /// <summary>
        /// channel.lastBuildDateを取得する
        /// </summary>
        public string LastBuildDate
        {
            get
            {
                return mLastBuildDate;
            }
        }

        /// <summary>
        /// 先頭のitem.titleを取得する
        /// </summary>
        public string ItemTitle
        {
            get
            {
                return mItems[0].title;
            }
        }

        /// <summary>
        /// 先頭のitem.linkを取得する
        /// </summary>
        public string ItemLink
        {
            get
            {
                return mItems[0].link;
            }
        }

        /// <summary>
        /// 先頭のitem.descriptionを取得する
        /// </summary>
        public string ItemDescription
        {
            get
            {
                return mItems[0].description;
            }
        }

        /// <summary>
        /// 先頭のitem.pubDateを取得する
        /// </summary>
        public string ItemPubDate
        {
            get
            {
                return mItems[0].pubDate;
            }
        }

        /// <summary>
        /// 先頭のitem.copyrightを取得する
        /// </summary>
        public string ItemCopyright
        {
            get
            {
                return mItems[0].copyright;
            }
        }

        /// <summary>
        /// 先頭のitem.commentsを取得する
        /// </summary>
        public string ItemComments
        {
            get
            {
                return mItems[0].comments;
            }
        }
    }
}
