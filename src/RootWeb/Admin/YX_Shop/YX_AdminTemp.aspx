<%@ Page Language="C#" AutoEventWireup="true" CodeFile="YX_AdminTemp.aspx.cs" Inherits="Admin_YX_Shop_YX_AdminTemp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
    <asp:Panel ID="Panel1" runat="server">
        <a href="?YX_FS=Add">添加模板</a>
        <asp:DataGrid ID="dg1" runat="server" AutoGenerateColumns="false" OnItemDataBound="dg1_ItemDataBound">
            <Columns>
                <asp:TemplateColumn><ItemTemplate><input type="radio" name="YX_CH" value='<%# Eval("YX_ID") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="YX_ID" HeaderText="ID" />
                <asp:BoundColumn DataField="YX_ShopTemplateName" HeaderText="模板名称" />
                <asp:TemplateColumn HeaderText="图片"><ItemTemplate><img src='<%# ResolveUrl("~/" + Eval("YX_ShopTempPic")) %>' alt="" height="40" /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="默认"><ItemTemplate><%# SelRank((int)Eval("YX_Default")) %></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='?YX_FS=Edit&amp;YX_MID=<%# Eval("YX_ID") %>'>修改</a> <a href='?YX_FS=Del&amp;YX_MID=<%# Eval("YX_ID") %>'>删除</a> <a href='?YX_FS=SZ&amp;YX_MID=<%# Eval("YX_ID") %>'>设为默认</a></ItemTemplate></asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" />
        <asp:HyperLink ID="start" runat="server" Text="首页" /> <asp:HyperLink ID="prev" runat="server" Text="上一页" />
        <asp:HyperLink ID="next" runat="server" Text="下一页" /> <asp:HyperLink ID="max" runat="server" Text="尾页" />
        <asp:DropDownList ID="iPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sic" />
        <asp:Button ID="Button1" runat="server" Text="设为默认" OnClick="Button1_Click" />
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        模板名称：<asp:TextBox ID="TextBox1" runat="server" /><br />
        样式名称：<asp:TextBox ID="TextBox2" runat="server" /><br />
        模板说明：<asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" /><br />
        模板图片：<asp:FileUpload ID="photo" runat="server" />
        <asp:Label ID="Label3" runat="server" Text="当前图片：" Visible="false" /><asp:TextBox ID="imgUrl" runat="server" ReadOnly="true" Visible="false" /><br />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:Button ID="botton" runat="server" Text="保存" OnClick="botton_Click" />
    </asp:Panel>
</form>
</body>
</html>
