using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class AdminTempTests
{
    const string Page = "YX_Shop/YX_AdminTemp.aspx";
    static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };

    static string[] Defaults() =>
        Regex.Matches(Site.Get(Page), "value='(\\d+)' />.*?<td>(默认|否)</td>", RegexOptions.Singleline)
            .Where(m => m.Groups[2].Value == "默认").Select(m => m.Groups[1].Value).ToArray();

    static string Picture(string name) => Regex.Match(Site.Cells(Site.Get(Page), name)[3], "src='([^']*)'").Groups[1].Value;

    static HttpStatusCode Served(string path) => Site.Http.GetAsync("http://127.0.0.1:8080" + path).Result.StatusCode;

    static string Save(string url, string name, string fileName, byte[] file) => Site.Text(Site.Post(url,
        ("TextBox1", name), ("TextBox2", "css-" + fileName), ("TextBox3", name + "说明"), ("photo", (fileName, file)), ("botton", "保存")));

    [Fact]
    public void ListShowsTheTemplatesWithOneDefault()
    {
        string list = Site.Get(Page);
        Assert.Contains("<td>简约模板</td>", list);
        Assert.Contains("<td>节日模板</td>", list);
        Assert.Single(Defaults());
    }

    [Fact]
    public void AddingStoresTheTemplateAndItsPictureAndRefusesOtherFileTypes()
    {
        Assert.Contains("alert(\"增加成功\"", Save(Page + "?YX_FS=Add", "新增模板", "a.jpg", Jpeg));
        string picture = Picture("新增模板");
        Assert.Matches("^/YX_Image/ShopTemplate/\\w+\\.jpg$", picture);
        Assert.Equal(Jpeg, Site.Http.GetByteArrayAsync("http://127.0.0.1:8080" + picture).Result);
        string refused = Save(Page + "?YX_FS=Add", "文本模板", "a.txt", Jpeg);
        Assert.Contains("alert(\"只能上传", refused);
        Assert.Contains("alert(\"增加成功\"", refused);
        Assert.Equal("/", Picture("文本模板"));
    }

    [Fact]
    public void EditingChangesTheFieldsAndANewPictureReplacesTheOldFile()
    {
        const string edit = Page + "?YX_FS=Edit&YX_MID=3";
        Assert.Contains("alert(\"修改成功\"", Save(edit, "改后模板", "a.jpg", Jpeg));
        string first = Picture("改后模板");
        string form = Site.Get(edit);
        Assert.Contains("value=\"css-a.jpg\"", form);
        Assert.Matches(">\\s*改后模板说明</textarea>", form);
        Save(edit, "改后模板", "b.gif", Jpeg);
        string second = Picture("改后模板");
        Assert.EndsWith(".gif", second);
        Assert.Equal(HttpStatusCode.NotFound, Served(first));
        Assert.Equal(HttpStatusCode.OK, Served(second));
    }

    [Fact]
    public void DeleteRemovesTheTemplate()
    {
        Site.Get(Page + "?YX_FS=Del&YX_MID=40000");
        Assert.DoesNotContain("删除模板", Site.Get(Page));
    }

    [Fact]
    public void SZAndButton1MakeTheChosenTemplateTheOnlyDefault()
    {
        Site.Get(Page + "?YX_FS=SZ&YX_MID=2");
        Assert.Equal(new[] { "2" }, Defaults());
        Site.Post(Page, ("YX_CH", "5"), ("Button1", "设为默认"));
        Assert.Equal(new[] { "5" }, Defaults());
        Site.Post(Page, ("Button1", "设为默认"));
        Assert.Equal(new[] { "5" }, Defaults());
    }
}
