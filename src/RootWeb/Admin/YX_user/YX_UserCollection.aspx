<%@ Page Language="C#" AutoEventWireup="true" CodeFile="YX_UserCollection.aspx.cs" Inherits="Admin_YX_user_YX_UserCollection" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员收藏</title></head>
<body>
<form id="form1" runat="server">
    <asp:DataGrid ID="dg1" runat="server" AutoGenerateColumns="false" OnItemDataBound="dg1_ItemDataBound">
        <Columns>
            <asp:TemplateColumn><ItemTemplate><input type="checkbox" name="YX_CH" value='<%# Eval("YX_ID") %>' /></ItemTemplate></asp:TemplateColumn>
            <asp:BoundColumn DataField="YX_ID" HeaderText="ID" />
            <asp:BoundColumn DataField="YX_UserID" HeaderText="会员ID" />
            <asp:BoundColumn DataField="YX_ProductName" HeaderText="商品名称" />
            <asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='?YX_FS=Del&amp;YX_MID=<%# Eval("YX_ID") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
        </Columns>
    </asp:DataGrid>
    <asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" />
    <asp:HyperLink ID="start" runat="server" Text="首页" /> <asp:HyperLink ID="prev" runat="server" Text="上一页" />
    <asp:HyperLink ID="next" runat="server" Text="下一页" /> <asp:HyperLink ID="max" runat="server" Text="尾页" />
    <asp:DropDownList ID="iPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sic" />
    <asp:Button ID="Button2" runat="server" Text="删除选中" OnClick="Button2_Click" />
</form>
</body>
</html>
