using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class ShopGradeTests
{
    static string Checked(string url) => Regex.Match(Site.Get(url), "value=\"(\\d+)\" checked=\"checked\"").Groups[1].Value;

    [Fact]
    public void ChosenGradeIsStoredAndCheckedWhenOpenedAgain()
    {
        const string page = "YX_Shop/YX_ShopGrade.aspx?shopid=12";
        Assert.Equal("2", Checked(page));
        var answer = Site.Post(page, ("rblShopGrade", "3"), ("Button1", "确定"));
        Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
        Assert.EndsWith("/YX_AdminShop.aspx", answer.Headers.Location.ToString());
        Assert.Equal("3", Checked(page));
    }

    [Fact]
    public void MissingOrBadShopIdShowsTheErrorAlert()
    {
        // the whole exception text, line breaks included, stands in one JavaScript string
        Assert.Matches("alert\\(\"System.ArgumentNullException(\\\\.|[^\"\\\\\r\n])*\\\\n(\\\\.|[^\"\\\\\r\n])*\"\\);", Site.Get("YX_Shop/YX_ShopGrade.aspx"));
        Assert.Matches("alert\\(\"System.FormatException", Site.Get("YX_Shop/YX_ShopGrade.aspx?shopid=abc"));
    }
}
