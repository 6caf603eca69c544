<%@ Page Language="C#" AutoEventWireup="true" CodeFile="YX_AdminShop.aspx.cs" Inherits="Admin_YX_Shop_YX_AdminShop" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form method="get" action="YX_AdminShop.aspx">
    <a href="YX_AdminShop.aspx">全部店铺</a> <a href="?Stat=reging">未推荐</a> <a href="?Stat=regOk">已推荐</a>
    <input type="text" name="keyword" />
    <select name="searchtype"><option value="1">店铺ID</option><option value="2">店主</option><option value="3">店铺名称</option></select>
    <input type="submit" value="搜索" />
</form>
<form id="form1" runat="server">
    <asp:DataGrid ID="dg1" runat="server" AutoGenerateColumns="false" OnItemDataBound="dg1_ItemDataBound">
        <Columns>
            <asp:TemplateColumn><ItemTemplate><input type="checkbox" name="YX_CH" value='<%# Eval("YX_ShopID") %>' /></ItemTemplate></asp:TemplateColumn>
            <asp:BoundColumn DataField="YX_ShopID" HeaderText="ID" />
            <asp:BoundColumn DataField="YX_ShopName" HeaderText="店铺名称" />
            <asp:BoundColumn DataField="YX_ShopUser" HeaderText="店主" />
            <asp:TemplateColumn HeaderText="等级"><ItemTemplate><a href='YX_ShopGrade.aspx?shopid=<%# Eval("YX_ShopID") %>'><%# GetShopGrade((int)Eval("YX_ShopDJ")) %></a></ItemTemplate></asp:TemplateColumn>
            <asp:TemplateColumn HeaderText="推荐"><ItemTemplate><a href='?YX_FS=Tj&amp;Tj=<%# Eval("YX_ShopTj") %>&amp;YX_MID=<%# Eval("YX_ShopID") %>'><%# SelRank((int)Eval("YX_ShopTj")) %></a></ItemTemplate></asp:TemplateColumn>
            <asp:TemplateColumn HeaderText="开通"><ItemTemplate><a href='?YX_FS=Tag&amp;ShopFlag=<%# Eval("YX_ShopFlag") %>&amp;YX_MID=<%# Eval("YX_ShopID") %>'><%# Ret_stat((int)Eval("YX_ShopFlag"), "") %></a></ItemTemplate></asp:TemplateColumn>
            <asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='?YX_FS=Login&amp;YX_MID=<%# Eval("YX_ShopUserID") %>'>进入会员中心</a> <a href='?YX_FS=Del&amp;YX_MID=<%# Eval("YX_ShopID") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" />
    <asp:HyperLink ID="start" runat="server" Text="首页" /> <asp:HyperLink ID="prev" runat="server" Text="上一页" />
    <asp:HyperLink ID="next" runat="server" Text="下一页" /> <asp:HyperLink ID="max" runat="server" Text="尾页" />
    <asp:DropDownList ID="iPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sic" />
    <asp:DropDownList ID="DropDownList1" runat="server">
        <asp:ListItem Value="0">开通选中</asp:ListItem>
        <asp:ListItem Value="1">关闭选中</asp:ListItem>
        <asp:ListItem Value="4">取消推荐选中</asp:ListItem>
        <asp:ListItem Value="5">推荐选中</asp:ListItem>
        <asp:ListItem Value="2">全部关闭</asp:ListItem>
        <asp:ListItem Value="3">全部开通</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="Button2" runat="server" Text="执行" OnClick="Button2_Click" />
</form>
</body>
</html>
