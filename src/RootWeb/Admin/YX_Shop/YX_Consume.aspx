<%@ Page Language="C#" AutoEventWireup="true" CodeFile="YX_Consume.aspx.cs" Inherits="Admin_YX_shop_YX_Consume" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>开店消费</title></head>
<body>
<a href="?falg=mager">分类消费</a> <a href="?falg=shop">全部店铺</a> <a href="?falg=shop&amp;Stat=check">已审核</a> <a href="?falg=shop&amp;Stat=uncheck">未审核</a> <a href="?falg=shop&amp;Stat=stop">已终止</a>
<form id="form1" runat="server">
    <asp:Panel ID="P2" runat="server">
        <asp:DataGrid ID="dg1" runat="server" AutoGenerateColumns="false" OnItemDataBound="dg1_ItemDataBound">
            <Columns>
                <asp:TemplateColumn><ItemTemplate><input type="checkbox" name="yx_id" value='<%# Eval("yx_id") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="yx_id" HeaderText="ID" />
                <asp:BoundColumn DataField="yx_classname" HeaderText="分类名称" />
                <asp:BoundColumn DataField="yx_money" HeaderText="开店费用" />
                <asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='?falg=edit&amp;YX_MID=<%# Eval("yx_id") %>&amp;names=<%# urltran(Eval("yx_classname").ToString()) %>&amp;moneys=<%# Eval("yx_money") %>'>修改</a> <a href='?falg=cle&amp;YX_MID=<%# Eval("yx_id") %>'>清零</a></ItemTemplate></asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" />
        <asp:HyperLink ID="start" runat="server" Text="首页" /> <asp:HyperLink ID="prev" runat="server" Text="上一页" />
        <asp:HyperLink ID="next" runat="server" Text="下一页" /> <asp:HyperLink ID="max" runat="server" Text="尾页" />
        <asp:DropDownList ID="iPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sic" />
        <asp:Button ID="But_del" runat="server" Text="清除选中的费用" OnClick="But_del_Click" />
    </asp:Panel>
    <asp:Panel ID="P1" runat="server">
        ID：<asp:Label ID="Label5" runat="server" /><br />
        分类名称：<asp:TextBox ID="Text_name" runat="server" ReadOnly="true" /><br />
        开店费用：<asp:TextBox ID="Text_moeny" runat="server" /><br />
        <asp:Button ID="But_edit" runat="server" Text="修改" OnClick="But_edit_Click" />
        <asp:Button ID="Back" runat="server" Text="返回" OnClick="btn3" />
    </asp:Panel>
    <asp:Panel ID="P3" runat="server">
        <asp:DataGrid ID="dg2" runat="server" AutoGenerateColumns="false" OnItemDataBound="dg2_ItemDataBound">
            <Columns>
                <asp:TemplateColumn><ItemTemplate><input type="checkbox" name="YX_CH" value='<%# Eval("yx_shopid") %>' /></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="yx_shopid" HeaderText="ID" />
                <asp:BoundColumn DataField="yx_shopuser" HeaderText="店主" />
                <asp:BoundColumn DataField="yx_shopname" HeaderText="店铺名称" />
                <asp:TemplateColumn HeaderText="分类"><ItemTemplate><%# Set_ClassName((int)Eval("yx_shopclass")) %></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="开店费用"><ItemTemplate><%# Set_Money((int)Eval("yx_shopclass")) %></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# Set_ZT((int)Eval("yx_guastart")) %></ItemTemplate></asp:TemplateColumn>
                <asp:BoundColumn DataField="yx_guatime" HeaderText="开通时间" />
                <asp:TemplateColumn HeaderText="开通"><ItemTemplate><a href='?falg=Tag&amp;YX_MID=<%# Eval("yx_shopid") %>&amp;ShopFlag=<%# Eval("YX_ShopFlag") %>'><%# Ret_stat((int)Eval("YX_ShopFlag"), "") %></a></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='?falg=start&amp;YX_MID=<%# Eval("yx_shopid") %>'>审核</a></ItemTemplate></asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
        <asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" />
        <asp:HyperLink ID="starts" runat="server" Text="首页" /> <asp:HyperLink ID="prevs" runat="server" Text="上一页" />
        <asp:HyperLink ID="nexts" runat="server" Text="下一页" /> <asp:HyperLink ID="maxs" runat="server" Text="尾页" />
        <asp:DropDownList ID="iPages" runat="server" AutoPostBack="true" OnSelectedIndexChanged="sics" />
        <asp:Button ID="But_check" runat="server" Text="审核选中的店铺" OnClick="But_check_Click" />
    </asp:Panel>
</form>
<form method="get" action="YX_Consume.aspx">
    <input type="hidden" name="falg" value="mager" />
    <input type="text" name="keyword" />
    <select name="searchtype"><option value="1">分类ID</option><option value="2">分类名称</option></select>
    <input type="submit" value="搜索分类" />
</form>
<form method="get" action="YX_Consume.aspx">
    <input type="hidden" name="falg" value="shop" />
    <input type="text" name="keyword" />
    <select name="searchtype"><option value="1">店铺ID</option><option value="2">店主</option><option value="3">店铺名称</option><option value="4">开通(1/0)</option><option value="5">分类ID</option></select>
    <input type="submit" value="搜索店铺" />
</form>
</body>
</html>
