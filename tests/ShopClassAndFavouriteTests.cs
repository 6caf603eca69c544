using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ShopClassAndFavouriteTests
{
    const string Page = "YX_Shop/YX_AdminClass.aspx";
    const string Favourites = "YX_user/YX_UserCollection.aspx";

    static int Total(string html) => int.Parse(Regex.Match(html, "共有(\\d+)条记录").Groups[1].Value);

    [Fact]
    public void ListIsNewestFirstOrByOwnerAndPagesReachTheRest()
    {
        string first = Site.Get(Page);
        int[] page1 = Site.Ids(first);
        Assert.Equal(20, page1.Length);
        Assert.Equal(page1.OrderByDescending(id => id), page1);
        int[] page2 = Site.Ids(Site.Get(Regex.Match(first, "id=\"next\" href=\"([^\"]+)\"").Groups[1].Value));
        Assert.Equal(Total(first) - 20, page2.Length);
        Assert.True(page2.Max() < page1.Min());
        Assert.Equal(page2, Site.Ids(Site.Text(Site.Post(Page, ("__EVENTTARGET", "iPage"), ("iPage", "2")))));
        Assert.Equal(1, Site.Ids(Site.Get(Page + "?order=1"))[0]);
    }

    [Fact]
    public void RenamingStoresTheNewNameWithItsQuote()
    {
        Assert.Contains("alert(\"修改成功\"", Site.Text(Site.Post(Page + "?YX_FS=Edit&YX_MID=1", ("TextBox1", "老王's 分类"), ("botton", "修改"))));
        Assert.Equal("老王's 分类", Site.Cells(Site.Get(Page + "?order=1"), "value='1'")[2]);
    }

    [Fact]
    public void DeletingOneAndTheCheckedRemovesThemAndNoneCheckedRemovesNothing()
    {
        Site.Get(Page + "?YX_FS=Del&YX_MID=40000");
        Site.Post(Page, ("YX_CH", "24"), ("YX_CH", "23"), ("DropDownList1", "0"), ("Button2", "执行"));
        string list = Site.Get(Page);
        Assert.Empty(Site.Ids(list).Intersect(new[] { 23, 24, 40000 }));
        Site.Post(Page, ("DropDownList1", "0"), ("Button2", "执行"));
        Assert.Equal(Total(list), Total(Site.Get(Page)));
    }

    [Fact]
    public void FavouritesAreListedAndDeletedOneOrCheckedAndNoneCheckedRemovesNothing()
    {
        Assert.Equal(new[] { 40000, 5, 4, 3, 2, 1 }, Site.Ids(Site.Get(Favourites)));
        Assert.Contains("<td>羊毛围巾</td>", Site.Get(Favourites));
        Site.Get(Favourites + "?YX_FS=Del&YX_MID=40000");
        Site.Post(Favourites, ("YX_CH", "2"), ("YX_CH", "3"), ("Button2", "删除选中"));
        Site.Post(Favourites, ("Button2", "删除选中"));
        Assert.Equal(new[] { 5, 4, 1 }, Site.Ids(Site.Get(Favourites)));
    }
}
