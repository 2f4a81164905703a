using System;
using System.Text.RegularExpressions;
namespace RssAutoDownloader.Component
{
    public class Filter
    {
        #region 按正则截取
        /// <summary>
        /// 按正则截取源码中所有匹配的片段
        /// </summary>
        /// <param name="code">源码</param>
        /// <param name="filter">正则表达式，纯文本即统计其出现次数</param>
        /// <returns>依出现顺序的各匹配值</returns>
        public static string[] filterString(string code, string filter)
        {
            MatchCollection matches = Regex.Matches(code, filter);
            string[] value = new string[matches.Count];
            for (int i = 0; i < matches.Count; i++)
            {
                value[i] = matches[i].Value;
            }
            return value;
        }
        #endregion
    }
}
