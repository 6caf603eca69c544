<%@ Page Language="C#" AutoEventWireup="true" CodeFile="YX_ShopGrade.aspx.cs" Inherits="Admin_YX_shop_YX_ShopGrade" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>店铺等级</title></head>
<body>
<form id="form1" runat="server">
    <asp:RadioButtonList ID="rblShopGrade" runat="server" RepeatDirection="Horizontal" />
    <asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" />
</form>
</body>
</html>
