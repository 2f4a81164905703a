using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
namespace RssAutoDownloader.Component
{
    public class GetWebPageSourceNormal
    {
        #region 取网页编码
        /// <summary>
        /// 取网页编码：先看响应的Content-Type，再看网页meta声明，都没有则为utf-8
        /// </summary>
        /// <param name="url">网页地址</param>
        /// <returns>编码名</returns>
        public static string getEncoding(string url)
        {
            try
            {
                string found;
                download(url, out found);
                return found;
            }
            catch { return "utf-8"; }
        }
        #endregion

        #region 取网页源码
        /// <summary>
        /// 取网页源码
        /// </summary>
        /// <param name="url">网页地址</param>
        /// <param name="encoding">编码名，为null表示由网页自行判断</param>
        /// <returns>网页源码，取不到则为"false"</returns>
        public static string getCode(string url, string encoding)
        {
            try
            {
                string found;
                byte[] data = download(url, out found);
                return Encoding.GetEncoding(encoding ?? found).GetString(data);
            }
            catch { return "false"; }
        }
        #endregion

        /// <summary>
        /// 下载网页，并按Content-Type、meta声明、utf-8的顺序给出其编码名
        /// </summary>
        private static byte[] download(string url, out string encoding)
        {
            using (WebClient client = new WebClient())
            {
                byte[] data = client.DownloadData(url);
                Regex charset = new Regex("charset\\s*=\\s*[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
                Match match = charset.Match(client.ResponseHeaders[HttpResponseHeader.ContentType] ?? "");
                if (!match.Success)
                    // The meta tag is ASCII in every encoding that a page may declare.
                    match = charset.Match(Encoding.ASCII.GetString(data));
                encoding = match.Success ? match.Groups[1].Value : "utf-8";
                return data;
            }
        }
    }
}
