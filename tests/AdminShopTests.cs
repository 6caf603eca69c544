using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class AdminShopTests
{
    const string Page = "YX_Shop/YX_AdminShop.aspx";

    static string State(string field, int shopId) => Regex.Match(Site.Get(Page), field + "=(\\d)&YX_MID=" + shopId + "'").Groups[1].Value;

    static HttpResponseMessage Login(int userId) => Site.Http.GetAsync(Page + "?YX_FS=Login&YX_MID=" + userId).Result;

    // the member cookie's values, decrypted with the key in web.config and the IV before the cipher where asked
    static string Cookie(HttpResponseMessage answer, string name, bool encrypted = true)
    {
        string cookie = answer.Headers.GetValues("Set-Cookie").Single(c => c.StartsWith("YX_VipUser="));
        string value = Regex.Match(cookie, name + "=([^&;]*)").Groups[1].Value;
        if (!encrypted) return value;
        string config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../src/RootWeb/web.config"));
        using Aes aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes(Regex.Match(config, "key=\"CookieKey\" value=\"([^\"]*)\"").Groups[1].Value);
        byte[] data = Convert.FromBase64String(value);
        return Encoding.UTF8.GetString(aes.DecryptCbc(data[16..], data[..16]));
    }

    [Fact]
    public void ListShowsGradeAndRecommendationAndNarrowsByStateAndSearch()
    {
        string all = Site.Get(Page);
        Assert.Matches("<title>\\s*YX商城管理后台\\s*</title>", all);
        string[] row = Site.Cells(all, "甲的服装店");
        Assert.Contains(">银牌店铺</a>", row[4]);
        Assert.Contains(">推荐</a>", row[5]);
        Assert.Contains(">未推荐</a>", Site.Cells(all, "乙的数码店")[5]);
        Site.Shows(Page + "?Stat=reging", "乙的数码店", "甲的服装店");
        Site.Shows(Page + "?Stat=regOk", "甲的服装店", "乙的数码店");
        string search = Page + "?searchtype=3&keyword=" + Uri.EscapeDataString("书店");
        Site.Shows(search, "丙的书店", "甲的服装店");
        Site.Shows(Regex.Match(Site.Get(search), "id=\"start\" href=\"([^\"]+)\"").Groups[1].Value, "丙的书店", "甲的服装店");
    }

    [Fact]
    public void TjAndTagFlipRecommendationAndFlag()
    {
        foreach (var (action, field) in new[] { ("Tj", "Tj"), ("Tag", "ShopFlag") })
        {
            string before = State(field, 8);
            Assert.Equal(HttpStatusCode.Found, Site.Http.GetAsync(Page + "?YX_FS=" + action + "&" + field + "=" + before + "&YX_MID=8").Result.StatusCode);
            Assert.Equal(before == "1" ? "0" : "1", State(field, 8));
        }
    }

    [Fact]
    public void DeleteRemovesTheShopAndSetsItsOwnerBackToRankOne()
    {
        Assert.Equal("2", Cookie(Login(4), "CH_userrank"));
        Site.Get(Page + "?YX_FS=Del&YX_MID=40000");
        Assert.DoesNotContain("丁的家居店", Site.Get(Page));
        Assert.Equal("1", Cookie(Login(4), "CH_userrank"));
    }

    [Fact]
    public void Button2AppliesEachChoiceToTheCheckedShopsOrToAll()
    {
        foreach (var (choice, field, value) in new[] { ("0", "ShopFlag", "1"), ("1", "ShopFlag", "0"), ("5", "Tj", "1"), ("4", "Tj", "0") })
        {
            Site.Post(Page, ("YX_CH", "10"), ("YX_CH", "11"), ("DropDownList1", choice), ("Button2", "执行"));
            Assert.Equal(value, State(field, 10));
            Assert.Equal(value, State(field, 11));
            Assert.Equal("0", State(field, 13));
        }
        foreach (var (choice, value) in new[] { ("3", "1"), ("2", "0") })
        {
            Site.Post(Page, ("DropDownList1", choice), ("Button2", "执行"));
            Assert.Equal(value, State("ShopFlag", 1));
            Assert.Equal(value, State("ShopFlag", 13));
        }
    }

    [Fact]
    public void LoginSetsTheMemberCookieAndGoesToTheMemberArea()
    {
        var answer = Login(1);
        Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
        Assert.EndsWith("/vipuser/default_vip.aspx", answer.Headers.Location.ToString());
        Assert.Equal("1", Cookie(answer, "CH_userid", false));
        Assert.Equal("甲店主", Cookie(answer, "CH_username"));
        Assert.NotEqual(Cookie(answer, "CH_username", false), Cookie(Login(1), "CH_username", false));
        Assert.Equal("2", Cookie(answer, "CH_userrank"));
        var none = Login(999);
        Assert.Equal(HttpStatusCode.OK, none.StatusCode);
        Assert.Contains("甲的服装店", Site.Text(none));
    }
}
