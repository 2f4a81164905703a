using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using RssAutoDownloader;
using RssAutoDownloader.Component;
using RssAutoDownloader.CoreClass;
using Xunit;

/// <summary>
/// Runs ProgramListOP in a folder of its own, whose XmlDocument folder holds the list files,
/// on pages and feeds that PageServer serves.
/// </summary>
public class ProgramListOPTests : IDisposable
{
    private const string Titles = "(?<=<b>)[^<]+(?=</b>)", Links = "(?<=href=\")[^\"]+";
    private readonly PageServer server = new PageServer();
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly string previous = Environment.CurrentDirectory;

    public ProgramListOPTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "XmlDocument"));
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previous;
        server.Dispose();
        Directory.Delete(folder, true);
    }

    /// <summary>Writes XmlDocument\file.xml holding the one show A.</summary>
    private string WriteList(string file, string url, string getcodetype, string filter1, string filter2, string filter4, string episodes)
    {
        string path = Path.Combine(folder, "XmlDocument", file + ".xml");
        File.WriteAllText(path, "<anypush><ProgramList><case name=\"A\"><url>" + SecurityElement.Escape(url) + "</url><getcodetype>" + getcodetype
            + "</getcodetype><filter1>" + SecurityElement.Escape(filter1) + "</filter1><filter2>" + SecurityElement.Escape(filter2)
            + "</filter2><filter3>0|0</filter3><filter4>" + SecurityElement.Escape(filter4)
            + "</filter4><urlprefix>http://dl/</urlprefix><urlsuffix>.torrent</urlsuffix><update>" + episodes + "</update></case></ProgramList></anypush>");
        return path;
    }

    private static string Episode(int id, string name)
    {
        return "<episode id=\"" + id + "\"><status>已查看</status><name>" + name + "</name><link>old</link><date>old</date></episode>";
    }

    /// <summary>Each stored episode as "id status name link".</summary>
    private static string[] Episodes(string path)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        return doc.SelectNodes("/anypush/ProgramList/case[@name='A']/update/episode").Cast<XmlNode>()
            .Select(e => e.Attributes["id"].Value + " " + e["status"].InnerText + " " + e["name"].InnerText + " " + e["link"].InnerText).ToArray();
    }

    private static byte[] Gb2312(string text)
    {
        return Encoding.GetEncoding("gb2312").GetBytes(text);
    }

    [Fact]
    public void UpdateStoresNewEpisodesOfAPage()
    {
        server.Add("a.html", "text/html; charset=gb2312", Gb2312("<b>第1集</b><a href=\"l1\"> <b>X</b><a href=\"l2\"> <b>第3集</b><a href=\"l3\">"));
        string path = WriteList("list", server.Root + "a.html", "normal", Titles, Links, "", Episode(3, "X"));

        // X is stored already; id 1 is free; id 3 is taken, so the largest id plus one.
        Assert.Equal(2, ProgramListOP.update("list", "A"));
        Assert.Equal(new[] { "3 已查看 X old", "1 未查看 第1集 http://dl/l1.torrent", "4 未查看 第3集 http://dl/l3.torrent" }, Episodes(path));
        DateTime date;
        Assert.True(DateTime.TryParse(XmlHelper.Read(path, "//episode[@id=4]/date", ""), out date));

        WriteList("gone", server.Root + "gone.html", "normal", Titles, Links, "", "");
        Assert.Equal(-1, ProgramListOP.update("gone", "A"));

        // A title offset of -1 stores all titles but the last, and a second run finds them stored.
        // The show's name holds an apostrophe.
        string other = WriteList("other", server.Root + "a.html", "normal", Titles, Links, "", "");
        XmlHelper.Update(other, "//filter3", "", "-1|0");
        XmlHelper.Update(other, "//case", "name", "X's");
        Assert.Equal(2, ProgramListOP.update("other", "X's"));
        Assert.Equal(0, ProgramListOP.update("other", "X's"));
        Assert.Equal(2, ProgramListOP.getLastestId(other, "X's", "local"));
        Assert.Equal("X", XmlHelper.Read(other, "//episode[@id=2]/name", ""));
    }

    [Theory]
    [InlineData("2", 2, ".html")]
    [InlineData("", 1, ".html")]
    [InlineData("(?<=<i>)\\d+", 3, "")]
    public void UpdateReadsEveryPageOfAPagedAddress(string filter4, int pages, string suffix)
    {
        // Only page 1 declares its encoding; the later pages are read with it. Page 2 ends a
        // link that page 1 begins, so the pages must be joined before filtering.
        server.Add("p1" + suffix, "text/html", Gb2312("<meta charset=\"gb2312\"><i>2</i><i>3</i><b>第1集</b><a href=\"l1\"><a href=\""));
        server.Add("p2" + suffix, "text/html", Gb2312("l2\"><b>第2集</b>"));
        server.Add("p3" + suffix, "text/html", Gb2312("<a href=\"l3\"><b>第3集</b>"));
        string path = WriteList("list", server.Root + "p(*)" + suffix, "normal", Titles, Links, filter4, "");

        Assert.Equal(pages, ProgramListOP.update("list", "A"));
        Assert.Equal(new[] { "1 未查看 第1集 http://dl/l1.torrent", "2 未查看 第2集 http://dl/l2.torrent", "3 未查看 第3集 http://dl/l3.torrent" }.Take(pages), Episodes(path));
    }

    [Fact]
    public void UpdateStoresTheFeedItemsWhoseFilter2ContainsFilter1()
    {
        server.Add("rss.xml", "application/rss+xml", Encoding.UTF8.GetBytes("<rss><channel><item><title>A 1080</title><link>a</link></item>"
            + "<item><title>B 720</title><link>b</link></item><item><title>C 1080</title><link>c</link></item></channel></rss>"));
        string path = WriteList("list", server.Root + "rss.xml", "rss", "1080", "title", "", "");

        Assert.Equal(2, ProgramListOP.update("list", "A"));
        Assert.Equal(new[] { "1 未查看 A 1080 http://dl/a.torrent", "2 未查看 C 1080 http://dl/c.torrent" }, Episodes(path));

        string gone = WriteList("gone", server.Root + "gone.xml", "rss", "1080", "title", "", "");
        string before = File.ReadAllText(gone);
        Assert.Equal(-1, ProgramListOP.update("gone", "A"));
        Assert.Equal(before, File.ReadAllText(gone));
    }

    [Fact]
    public void GetLastestIdCountsStoredOrFilteredEpisodes()
    {
        server.Add("a.html", "text/html", Encoding.UTF8.GetBytes("<b>E1</b><b>E2</b><b>E3</b>"));
        server.Add("rss.xml", "text/xml", Gb2312("<?xml version=\"1.0\" encoding=\"gb2312\"?><rss><channel><item><title>第1集</title></item><item><title>第2集</title></item></channel></rss>"));
        string page = WriteList("page", server.Root + "a.html", "normal", Titles, Links, "", Episode(1, "E1"));
        string feed = WriteList("feed", server.Root + "rss.xml", "rss", "集", "title", "", "");

        Assert.Equal(1, ProgramListOP.getLastestId(page, "A", "local"));
        Assert.Equal(3, ProgramListOP.getLastestId(page, "A", "remote"));
        Assert.Equal(2, ProgramListOP.getLastestId(feed, "A", "remote"));
    }

    [Fact]
    public void ReturnMaxidAndModify()
    {
        WriteList("list", "", "normal", Titles, Links, "", "");
        Assert.Equal(1, ProgramListOP.returnMaxid("list", "A"));

        string path = WriteList("list", "", "normal", Titles, Links, "", Episode(2, "a") + Episode(7, "b") + Episode(3, "c"));
        Assert.Equal(7, ProgramListOP.returnMaxid("list", "A"));
        ProgramListOP.modify(path, "//episode[@id=7]/status", "未查看");
        Assert.Equal(new[] { "2 已查看 a old", "7 未查看 b old", "3 已查看 c old" }, Episodes(path));
    }

    [Fact]
    public void MainWindowListsAndUpdatesEveryShow()
    {
        server.Add("a.html", "text/html", Encoding.UTF8.GetBytes("<b>E1</b><a href=\"l1\">"));
        server.Add("b.html", "text/html", Encoding.UTF8.GetBytes("<b>F1</b><a href=\"m1\"><b>F2</b><a href=\"m2\">"));
        WriteList("one", server.Root + "a.html", "normal", Titles, Links, "", "");
        WriteList("two", server.Root + "b.html", "normal", Titles, Links, "", Episode(1, "F1"));

        using (MainForm form = new MainForm())
        {
            Func<string[]> rows = () => form.listView.Items.Cast<ListViewItem>()
                .Select(row => row.SubItems[0].Text + " " + row.SubItems[1].Text + " " + row.SubItems[2].Text).OrderBy(row => row.Substring(2)).ToArray();
            Assert.Equal(new[] { "0 A one", "1 A two" }, rows());

            form.Show();
            form.updateButton.PerformClick();
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!form.updateButton.Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.Equal(new[] { "1 A one", "2 A two" }, rows());
        }
    }
}
