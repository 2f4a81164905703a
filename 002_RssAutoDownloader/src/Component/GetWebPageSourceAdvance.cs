using System;
using System.Xml;
namespace RssAutoDownloader.Component
{
    public class GetWebPageSourceAdvance
    {
        #region 取RSS源码
        /// <summary>
        /// 按XML读取RSS，使用其自身声明的编码
        /// </summary>
        /// <param name="url">RSS地址</param>
        /// <returns>RSS源码，读不到则为"false"</returns>
        public static string getCode(string url)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument xDoc = new XmlDocument();
                using (XmlReader reader = XmlReader.Create(url, settings))
                {
                    xDoc.Load(reader);
                }
                return xDoc.OuterXml;
            }
            catch { return "false"; }
        }
        #endregion
    }
}
