/*
 * Keeps a per-show episode list in an XML file up to date from a web page or an RSS feed. Each
 * show is a case element under /anypush/ProgramList, matched on its name attribute, and holds the
 * source url, fetch mode, filters, link prefix and suffix, and an update element with one episode
 * per stored item. update reads that setup, collects titles and links, and appends each episode
 * whose title isn't stored yet, writing to the file through XmlHelper. returnMaxid supplies an id
 * when the loop's own id is already taken. updatelist runs update for every ListView row, and
 * getLastestId counts stored or fetched entries.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace RssAutoDownloader.CoreClass
{
    /// <summary>
    /// All members are static and keep no state between calls, and every query picks the show's
    /// case through nameLiteral.
    /// </summary>
    class ProgramListOP
    {
        /// <summary>
        /// The show's name as an XPath literal. A literal can't hold the quote that encloses it,
        /// so a name with an apostrophe is joined from parts with concat().
        /// </summary>
        static string nameLiteral(string bangumi)
        {
            // For example, O'Neil becomes concat('O', "'", 'Neil'), while a name with no
            // apostrophe is just wrapped in single quotes.
            return bangumi.Contains("'") ? "concat('" + bangumi.Replace("'", "', \"'\", '") + "')" : "'" + bangumi + "'";
        }

        //直接调取修改指定节点
        public static void modify(string path, string bangumielement, string value)
        {
            // Passes an empty string as the third argument and hands the path and value to
            // XmlHelper unchanged.
            Component.XmlHelper.Update(path, bangumielement, "", value);
        }

        /// <summary>
        /// 通过读取xml/html提取ID的
        /// </summary>
        /// <param name="bangumi">目标</param>
        /// <param name="type">local/remote</param>
        /// <returns>最新ID/-1</returns>
        public static int getLastestId(string path, string bangumi, string type)
        {

            XmlDocument doc = new XmlDocument();
            string code = "";
            doc.Load(path);
            // With "local", the result is the number of stored episode id attributes, not the
            // largest id, so ids 1, 2 and 5 give 3.
            if (type.Equals("local"))
            {
                XmlNodeList list = doc.SelectNodes("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode/@id");
                return list.Count;
            }
            XmlNode url = doc.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/url");
            XmlNode filter1 = doc.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/filter1");
            XmlNode getcodetype = doc.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/getcodetype");
           
            // Any getcodetype other than "normal" in any letter case uses the advanced fetcher,
            // and the result is the number of filter1 matches in the page.
            if (getcodetype.InnerText.ToLower().Equals("normal"))
            {
                code = Component.GetWebPageSourceNormal.getCode(url.InnerText, null);
            }
            else
            {
                code = Component.GetWebPageSourceAdvance.getCode(url.InnerText);
            }
            string[] filter1s = Component.Filter.filterString(code, filter1.InnerText);
            return filter1s.Length;
        }

        /// <summary>
        /// 更新指定番条，返回新增集数，失败则返回-1
        /// </summary>
        /// <returns></returns>
        public static int update(string xmlname, string bangumi)
        {
            // The file name is relative, so it resolves against the process's current directory.
            string path = "XmlDocument\\" + xmlname + ".xml";
            XmlDocument setuptem = new XmlDocument();
            setuptem.Load(path);
            string code = "";
            int updatetimes = 0;
            XmlNode url = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/url");
            XmlNode filter1 = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/filter1");
            XmlNode filter2 = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/filter2");
            XmlNode filter3 = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/filter3");
            XmlNode getcodetype = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/getcodetype");//选择方式
            XmlNodeList ids = setuptem.SelectNodes("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode/@id");
            XmlNode urlprefix = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/urlprefix");//带公共部分的链接前段添加
            XmlNode urlsuffix = setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/urlsuffix");//带公共部分的链接后段添加

            string[] filter1s = new string[] { };
            string[] filter2s = new string[] { };
            if (getcodetype.InnerText.ToLower().Equals("normal"))
            {

                // A url such as list_(*).html splits into exactly two parts, and each page number
                // is put in place of the marker; a url with no marker or with two markers is
                // fetched once as written.
                string[] nextpages = url.InnerText.Split(new string[] { "(*)" }, StringSplitOptions.None);
                if (nextpages.Length == 2)
                {
                    // The encoding is found from page 1 only and is reused for every later page.
                    string encoding = Component.GetWebPageSourceNormal.getEncoding(nextpages[0] + "1" + nextpages[1]);
                    code = Component.GetWebPageSourceNormal.getCode(nextpages[0] + "1" + nextpages[1],encoding);
                    XmlNode pagenumberfilter= setuptem.SelectSingleNode("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/filter4");
                    Double testnumber;
                    Int32 pages;
                    // A numeric filter4 is the page count itself, an empty one means a single
                    // page, and any other value is a pattern run on page 1 whose last match is
                    // taken as the count. With filter4 "3", pages 2 and 3 are appended to page 1's
                    // text.
                    if (Double.TryParse(pagenumberfilter.InnerText, out testnumber))
                    {
                        pages = Convert.ToInt32(pagenumberfilter.InnerText);
                    }
                    else if (pagenumberfilter.InnerText.Equals(""))
                    {
                        pages = 1;
                    }
                    else
                    {
                        string[] pagenumber = Component.Filter.filterString(code, pagenumberfilter.InnerText);
                        if (pagenumber.Length > 0)
                        {
                            pages = Convert.ToInt32(pagenumber[pagenumber.Length-1]);
                        }
                        else
                        {
                            pages = 1;
                        }
                    }

                    
                    for (int i = 2; i < pages + 1; i++)
                    {
                        code += Component.GetWebPageSourceNormal.getCode(nextpages[0] + i.ToString() + nextpages[1], encoding);
                    }
                }
                else
                {
                    code = Component.GetWebPageSourceNormal.getCode(url.InnerText, null);
                }
                
                // Titles and links come from the same joined text, so their counts can differ and
                // are lined up later by the offsets in filter3.
                filter1s = Component.Filter.filterString(code, filter1.InnerText);
                filter2s = Component.Filter.filterString(code, filter2.InnerText);
            }
            else
            {
                
                try
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    // Loading the feed into setuptem replaces the setup document, so the case
                    // nodes read above stay usable but the document is reloaded from the file
                    // before episodes are compared.
                    using (XmlReader reader = XmlReader.Create(url.InnerText, settings))
                    {
                        setuptem.Load(reader);
                    }
                }
                catch (Exception)
                {
                    return -1;
                }
                System.Collections.ArrayList items = new System.Collections.ArrayList(), links = new System.Collections.ArrayList();
                // filter2 is put into the XPath as an expression and filter1 as the quoted text to
                // look for, so filter2 "title" with filter1 "1080" keeps the items whose title
                // contains 1080.
                foreach (XmlNode xn in setuptem.SelectNodes("rss/channel/item[contains(" + filter2.InnerText + ",'"+ filter1.InnerText + "')]"))
                {
                    items.Add(xn["title"].InnerText);
                    links.Add(xn["link"].InnerText);

                }
                filter1s = (string[])items.ToArray(typeof(string));
                filter2s = (string[])links.ToArray(typeof(string));
            }

            //bangumi添加时间
            string datetem = DateTime.Now.ToString();

            //bangumi改名操作
            string[] pos = filter3.InnerText.Split('|');





            try
            {
                // A failed reload only shows the exception; the loop then runs against whatever
                // setuptem holds.
                setuptem.Load(path);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            try
            {

                // names is read once before the loop and the inserts go to the file, so two equal
                // titles in one batch are both added.
                XmlNodeList names = setuptem.SelectNodes("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode/name");
                // pos[0] is the title offset and pos[1] the link offset. firstposi clamps the
                // offset at zero, while position is its absolute value, so "-2" and "2" both skip
                // two titles in the loop bound, but only "2" shifts the title that is checked and
                // stored. A filter3 with no "|" makes pos[1] throw inside the try.
                int firstposi = Convert.ToInt32(pos[0]) <= 0 ? 0 : Convert.ToInt32(pos[0]), position = Convert.ToInt32(pos[0].Replace("-", ""));
                // With 10 titles, 8 links and filter3 "2|0", position is 2, so i runs from 1 to 8,
                // titles 2 to 9 are read and links 0 to 7 are paired with them.
                for (int i = 1; i <= filter1s.Length - position; i++)//filter1的长度为filter(pos[0])偏移后要读取到集数的数量
                {
                    bool exists = false;
                    foreach (XmlNode name in names)
                    {
                        if (name.InnerText.Equals(filter1s[i - 1 + firstposi]))
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (exists)
                    {
                        continue;
                    }
                         // The loop counter is tried first as the new id; if an episode already
                         // has that id, the next id is one above the current largest.
                         string temp = Component.XmlHelper.Read(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + i + "]", "");
                        if (temp.Equals(""))//查找的那一集节点不存在的即不存在，进入。
                        {

                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update", "episode", "id", i.ToString());
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + i + "]", "status", "", "未查看");//对各节点添加数据
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + i + "]", "name", "", filter1s[i - 1 + firstposi]);
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + i + "]", "link", "", urlprefix.InnerText + filter2s[(i - 1 + Convert.ToInt32(pos[1]))] + urlsuffix.InnerText);//添加址前缀
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + i + "]", "date", "", datetem);
                        }
                        else
                        {
                            // returnMaxid reloads the file, so it sees the episodes inserted
                            // earlier in this loop.
                            int id = returnMaxid(xmlname, bangumi);
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update", "episode", "id", (id + 1).ToString());
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + (id + 1) + "]", "status", "", "未查看");//对各节点添加数据
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + (id + 1) + "]", "name", "", filter1s[i - 1 + firstposi]);
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + (id + 1) + "]", "link", "", urlprefix.InnerText + filter2s[(i - 1 + Convert.ToInt32(pos[1]))] + urlsuffix.InnerText);//添加址前缀
                            Component.XmlHelper.Insert(path, "/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode[@id=" + (id + 1) + "]", "date", "", datetem);
                        }
                        // Only added episodes are counted; titles that are already stored don't
                        // add to the count.
                        updatetimes++;
                }
            }
            catch (Exception)
            {
                // Any exception in the loop lands here, including bad offsets or an index past the
                // end of either array. Episodes inserted before it stay in the file, and the
                // message suggests the difference between the title and link counts as the offset.
                MessageBox.Show(xmlname + "---" + bangumi + "\r\n截取到的标题数为" + filter1s.Length + "\r\n截取到的链接数为" + filter2s.Length + "\r\n两者不相同，请进行偏移！\r\n建议标题偏移量为±" + (filter1s.Length - filter2s.Length), "推乎通知");//提示用户该番条提供标题和链接数量不同，需要进行偏移
            }
            // In feed mode code stays empty, so only a fetched page text of exactly "false" turns
            // the count into -1, even after episodes were written.
            if (code.Equals("false"))
            {
                return -1;
            }
            else
            {
                return updatetimes;
            }
        }

        public static int returnMaxid(string xmlname, string bangumi)
        {
            // The result starts at 1, so a show with no episodes, or only id 1, gives 1 and the
            // next id is 2. An id that isn't an integer throws.
            int retvalue = 1;
            string path = "XmlDocument\\" + xmlname + ".xml";
            XmlDocument doc1 = new XmlDocument();
            doc1.Load(path);
            XmlNodeList list = doc1.SelectNodes("/anypush/ProgramList/case[@name=" + nameLiteral(bangumi) + "]/update/episode/@id");
            foreach (XmlNode node in list)//提取id的最大值，
            {
                if (Convert.ToInt32(node.InnerText) > retvalue)
                {
                    retvalue = Convert.ToInt32(node.InnerText);
                }
            }
            return retvalue;
        }
        public static void updatelist(Object temp)//传入listview实现该主页下所有番条的更新
        {
            // The object must be a ListView, or the cast throws.
            ListView listview = (ListView)temp;
            for (int i = 0; i < listview.Items.Count; i++)
            {
                // Column 2 holds the XML file name and column 1 the show name. Each row's return
                // value is ignored, so a -1 for one show doesn't stop the rest.
                update(listview.Items[i].SubItems[2].Text, listview.Items[i].SubItems[1].Text);//更新操作
            }
        }
    }

}
