using System.Xml;

namespace menuviewer_dl
{
    public partial class UpdateXml
    {
        // Dublin Core の名前空間
        private const string DC_NAMESPACE = "http://purl.org/dc/elements/1.1/";

        /// <summary>
        /// RSS 2.0 ファイルを解析する
        /// </summary>
        /// <returns>成功：True 失敗：False</returns>
        private bool AnalizeFile(string FileName)
        {
            var doc = new XmlDocument();
            doc.Load(FileName);
            XmlNode channel = doc.SelectSingleNode("/rss/channel");
            if (channel == null)
            {
                return false;
            }
            mTitle = GetText(channel, "title");
            mLink = GetText(channel, "link");
            mDescription = GetText(channel, "description");
            mPubDate = GetText(channel, "pubDate");
            mLastBuildDate = GetText(channel, "lastBuildDate");
            foreach (XmlNode node in channel.ChildNodes)
            {
                if (node.NamespaceURI == DC_NAMESPACE)
                {
                    mdc = node.InnerText;
                    break;
                }
            }
            mItems.Clear();
            foreach (XmlNode node in channel.SelectNodes("item"))
            {
                var it = new item();
                it.title = GetText(node, "title");
                it.link = GetText(node, "link");
                it.description = GetText(node, "description");
                it.pubDate = GetText(node, "pubDate");
                it.copyright = GetText(node, "copyright");
                it.comments = GetText(node, "comments");
                mItems.Add(it);
            }
            mInit = true;
            return true;
        }

        // 子要素のテキスト（なければ空文字列）
        private static string GetText(XmlNode parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            return node == null ? "" : node.InnerText.Trim();
        }
    }
}
