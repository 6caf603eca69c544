<%@ Page Language="C#" AutoEventWireup="true" CodeFile="YX_AdminClass.aspx.cs" Inherits="Admin_YX_Shop_YX_AdminClass" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
        <a href="YX_AdminClass.aspx">按时间</a> <a href="?order=1">按店主</a>
        <asp:DataGrid ID="dg1" runat="server" AutoGenerateColumns="false" OnItemDataBound="dg1_ItemDataBound">
            <Columns>
                <asp:TemplateColumn><ItemTemplate><input type="checkbox" name="YX_CH" value='<%# Eval("YX_ShopClassID") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="YX_ShopClassID" HeaderText="ID" />
                <asp:BoundColumn DataField="YX_ShopName" HeaderText="分类名称" />
                <asp:BoundColumn DataField="YX_UserID" HeaderText="店主ID" />
                <asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='?YX_FS=Edit&amp;YX_MID=<%# Eval("YX_ShopClassID") %>'>修改</a> <a href='?YX_FS=Del&amp;YX_MID=<%# Eval("YX_ShopClassID") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" />
        <asp:HyperLink ID="start" runat="server" Text="首页" /> <asp:HyperLink ID="prev" runat="server" Text="上一页" />
        <asp:HyperLink ID="next" runat="server" Text="下一页" /> <asp:HyperLink ID="max" runat="server" Text="尾页" />
        <asp:DropDownList ID="iPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sic" />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">删除选中</asp:ListItem></asp:DropDownList>
        <asp:Button ID="Button2" runat="server" Text="执行" OnClick="Button2_Click" />
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        分类名称：<asp:TextBox ID="TextBox1" runat="server" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:Button ID="botton" runat="server" Text="修改" OnClick="botton_Click" />
    </asp:Panel>
</form>
</body>
</html>
