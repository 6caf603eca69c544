using System;
using Xunit;

public class ConsumeTests
{
    const string Page = "YX_Shop/YX_Consume.aspx";

    static string Fee(int classId) => Site.Cells(Site.Get(Page + "?falg=mager&searchtype=1&keyword=" + classId), "value='" + classId + "'")[3];

    static string Shop(int shopId) => Site.Get(Page + "?falg=shop&searchtype=1&keyword=" + shopId);

    [Fact]
    public void ClassListShowsTopLevelClassesAndSearchNarrowsIt()
    {
        string all = Site.Get(Page);
        Assert.Equal(new[] { "服装", "100" }, Site.Cells(all, "value='1'")[2..4]);
        Assert.Contains("<td>数码</td>", all);
        Assert.DoesNotContain("男装", all);
        Site.Shows(Page + "?falg=mager&searchtype=1&keyword=2", "<td>数码</td>", "<td>服装</td>");
        Site.Shows(Page + "?falg=mager&searchtype=2&keyword=" + Uri.EscapeDataString("图"), "<td>图书</td>", "<td>数码</td>");
    }

    [Fact]
    public void EditedFeeIsStoredAndOneThatIsNotANumberIsRefused()
    {
        string edit = Page + "?falg=edit&YX_MID=4&names=" + Uri.EscapeDataString("家居") + "&moneys=80";
        string stored = Site.Text(Site.Post(edit, ("Text_moeny", "120"), ("But_edit", "修改")));
        Assert.Contains("alert(\"操作成功\")", stored);
        Assert.DoesNotContain("注意格式", stored);
        Assert.Equal("120", Fee(4));
        Assert.Contains("alert(\"注意格式\")", Site.Text(Site.Post(edit, ("Text_moeny", "abc"), ("But_edit", "修改"))));
        Assert.Equal("120", Fee(4));
    }

    [Fact]
    public void ClearingOneFeeAndTheCheckedFeesSetsThemToZero()
    {
        Site.Get(Page + "?falg=cle&YX_MID=6");
        Assert.Equal("0", Fee(6));
        Site.Post(Page, ("yx_id", "7"), ("yx_id", "8"), ("But_del", "清除选中的费用"));
        Assert.Equal("0", Fee(7));
        Assert.Equal("0", Fee(8));
    }

    [Fact]
    public void ShopListShowsClassFeeAndStateAndFiltersByStateAndSearch()
    {
        string all = Site.Get(Page + "?falg=shop");
        Assert.Equal(new[] { "甲的服装店", "服装", "100", "<font Color=red>审核</font>" }, Site.Cells(all, "甲的服装店")[3..7]);
        Assert.Contains("?iPages=1&falg=shop", all);
        Site.Shows(Page + "?falg=shop&Stat=check", "甲的服装店", "乙的数码店");
        Site.Shows(Page + "?falg=shop&Stat=uncheck", "乙的数码店", "甲的服装店");
        Site.Shows(Page + "?falg=shop&Stat=stop", "甲的停业店", "甲的服装店");
        Site.Shows(Page + "?falg=shop&searchtype=2&keyword=" + Uri.EscapeDataString("乙店主"), "乙的数码店", "甲的服装店");
    }

    [Fact]
    public void TagTurnsTheShopFlagOnAndOff()
    {
        Assert.Contains("ShopFlag=1'", Site.Get(Page + "?falg=Tag&YX_MID=13&ShopFlag=0"));
        Assert.Contains("ShopFlag=0'", Site.Get(Page + "?falg=Tag&YX_MID=13&ShopFlag=1"));
    }

    [Fact]
    public void ApprovalTakesTheFeeAndIsRefusedWhenTheBalanceIsShort()
    {
        // 丙店主 has 80 and two waiting shops, 3 and 9, in a class whose fee is 50
        Assert.DoesNotContain("余额不足", Site.Get(Page + "?falg=start&YX_MID=3"));
        Assert.Contains("red>审核<", Shop(3));
        Assert.Contains("alert(\"余额不足\")", Site.Get(Page + "?falg=start&YX_MID=9"));
        Assert.Contains("Gray>未审核<", Shop(9));
    }

    [Fact]
    public void BatchApprovalApprovesTheCheckedShopsWhoseOwnersCanPay()
    {
        // 庚店主 has 100 and two waiting shops, 4 and 14, whose fee is 50; shop 99999 is gone
        Site.Post(Page + "?falg=shop", ("YX_CH", "5"), ("YX_CH", "6"), ("YX_CH", "4"), ("YX_CH", "99999"), ("But_check", "审核选中的店铺"));
        Assert.Contains("red>审核<", Shop(5));
        Assert.Contains("Gray>未审核<", Shop(6));
        Assert.Contains("red>审核<", Shop(4));
        Assert.DoesNotContain("余额不足", Site.Get(Page + "?falg=start&YX_MID=14"));
    }
}
