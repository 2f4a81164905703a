using System;
using System.IO;
using RssAutoDownloader.Component;
using Xunit;

public class XmlHelperTests : IDisposable
{
    private readonly string path = Path.GetTempFileName();

    public XmlHelperTests()
    {
        File.WriteAllText(path, "<root><ProgramList><case name=\"A\" type=\"rss\">a</case><case>none</case><case name=\"B\">b</case></ProgramList></root>");
    }

    public void Dispose()
    {
        File.Delete(path);
    }

    [Fact]
    public void ReadGivesTextAttributeOrEmpty()
    {
        Assert.Equal("a", XmlHelper.Read(path, "/root/ProgramList/case[@name='A']", ""));
        Assert.Equal("rss", XmlHelper.Read(path, "/root/ProgramList/case[@name='A']", "type"));
        Assert.Equal("", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']", ""));
    }

    [Fact]
    public void InsertUpdateAndDeleteNodesAndAttributes()
    {
        XmlHelper.Insert(path, "/root/ProgramList", "case", "name", "C");
        XmlHelper.Insert(path, "/root/ProgramList/case[@name='C']", "url", "", "http://c/");
        XmlHelper.Insert(path, "/root/ProgramList/case[@name='C']", "", "type", "normal");
        Assert.Equal("http://c/", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']/url", ""));
        Assert.Equal("normal", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']", "type"));

        XmlHelper.Update(path, "/root/ProgramList/case[@name='C']/url", "", "http://d/");
        XmlHelper.Update(path, "/root/ProgramList/case[@name='C']", "type", "rss");
        Assert.Equal("http://d/", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']/url", ""));
        Assert.Equal("rss", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']", "type"));

        XmlHelper.Delete(path, "/root/ProgramList/case[@name='C']", "type");
        Assert.Equal("", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']", "type"));
        Assert.Equal("http://d/", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']/url", ""));
        XmlHelper.Delete(path, "/root/ProgramList/case[@name='C']", "");
        Assert.Equal("", XmlHelper.Read(path, "/root/ProgramList/case[@name='C']/url", ""));
    }

    [Fact]
    public void GetAttributeListGivesEachNamedCase()
    {
        Assert.Equal(new[] { "A", "B" }, XmlHelper.GetAttributeList(path, "name"));
        Assert.Equal(new[] { "a", "b" }, XmlHelper.GetAttributeList(path, ""));
    }
}
