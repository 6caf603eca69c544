/*
 * Runs an admin page with three panels: P1 is an edit form for a top-level product class's money
 * amount, P2 is a paged list of top-level product classes, and P3 is a paged list of shops. On the
 * first request, Page_Load reads the "falg" query value and either shows a list or performs one
 * action before rebinding: clearing a class amount, toggling a shop flag, or approving a shop by
 * charging its owner's balance. bind and binds build the filtered queries, and datalistbind and
 * datalistbinds page the results and fill the labels and pager links; sic and sics rebind from the
 * page drop-downs. Every method reuses the instance fields as scratch state and opens Exc_sql
 * before its own queries, then closes it afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ChangeHope;
public partial class Admin_YX_shop_YX_Consume : System.Web.UI.Page
{
    /// <summary>
    /// Database helper used by this page through Open, Close, YX_ExecSql, Re_dr, YX_GetObj and its
    /// con connection; each operation opens and closes it around its own statements.
    /// </summary>
    YX_sql Exc_sql = new YX_sql();
    /// <summary>
    /// Scratch SQL text, overwritten by every method that queries, so its value only matters right
    /// after it is assigned.
    /// </summary>
    string sql = "";
    string str = "";
    /// <summary>
    /// Action selector taken from the query string; Page_Load branches on it.
    /// </summary>
    string falg = "";
    /// <summary>
    /// Filled from a YX_Shop row during single or batch approval; "2" is the only status that
    /// allows approval to proceed.
    /// </summary>
    string guastart = "";
    string shopuserid = "";
    string shopclassid = "";
    string keyword = "";
    /// <summary>
    /// The default of "1" is replaced in Page_Load by the request value, which may be null; a null
    /// selector matches no case in bind or binds, so no keyword filter is added.
    /// </summary>
    string searchtype = "1";
    /// <summary>
    /// Owner balance and class price compared during approval; the price is also the amount
    /// subtracted from the balance.
    /// </summary>
    double usermoney;
    double classmoney;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Recognised values are "mager", "shop", empty or missing, "edit", "cle", "Tag" and
        // "start"; any other value leaves the panels as declared and binds nothing.
        falg = HttpContext.Current.Request["falg"];
        keyword = Request["keyword"];
        searchtype = Request["searchtype"];
        // Query-string actions run only on the initial request, so postbacks from buttons and
        // drop-downs do not repeat them.
        if (!IsPostBack)
        {
            if (falg == "mager")
            {
                P1.Visible = false;
                P2.Visible = true;
                P3.Visible = false;
                this.bind();
            }
            else if (falg == "shop")
            {
                P1.Visible = false;
                P2.Visible = false;
                P3.Visible = true;
                this.binds();
            }
            else if (falg == "" || falg == null)
            {
                P1.Visible = false;
                P2.Visible = true;
                P3.Visible = false;
                this.bind();
            }
            else if (falg == "edit")
            {
                // The edit form is prefilled entirely from the query string; Label5 keeps the
                // class id that But_edit_Click later converts and updates.
                P1.Visible = true;
                P2.Visible = false;
                P3.Visible = false;
                Label5.Text = HttpContext.Current.Request["YX_MID"];
                Text_name.Text = HttpContext.Current.Request["names"];
                Text_moeny.Text = HttpContext.Current.Request["moneys"];
            }
            else if (falg == "cle")
            {
                try
                {
                    Exc_sql.Open();
                    // Convert.ToInt32 turns a missing YX_MID into 0 and throws on non-numeric
                    // text; the throw lands in the catch and shows the failure message.
                    sql = "update YX_ProductClass set yx_money=0 where yx_id=" + Convert.ToInt32(HttpContext.Current.Request["YX_MID"]) + "";
                    Exc_sql.YX_ExecSql(sql);
                    ChangeHope.ChangeHope_fc.Show_Msg("操作成功", "?falg=mager");
                }
                catch (Exception)
                {
                    ChangeHope.ChangeHope_fc.Show_Msg("操作失败");
                }
                finally
                {
                    Exc_sql.Close();
                }
            }
            else if (falg == "Tag")
            {
                P1.Visible = false;
                P2.Visible = false;
                P3.Visible = true;
                Exc_sql.Open();
                // ShopFlag carries the shop's current flag, so the update writes its opposite: "1"
                // becomes 0, and "0" or a missing value becomes 1. This branch has no try block,
                // so a bad YX_MID surfaces as an unhandled exception.
                if (HttpContext.Current.Request["ShopFlag"] == "1")
                    sql = "update YX_Shop set yx_ShopFlag=0 where yx_shopid=" + Convert.ToInt32(HttpContext.Current.Request["YX_MID"]) + "";
                else
                    sql = "update YX_Shop set yx_ShopFlag=1 where yx_shopid=" + Convert.ToInt32(HttpContext.Current.Request["YX_MID"]) + "";
                Exc_sql.YX_ExecSql(sql);
                Exc_sql.Close();


                this.binds();
            }
            else if (falg == "start")
            {
                P1.Visible = false;
                P2.Visible = false;
                P3.Visible = true;
                Exc_sql.Open();
                // Reads the shop's status, owner id and class id; if no row matches, guastart
                // keeps its initial empty value and nothing further happens.
                sql = "select yx_guastart,yx_shopuserid,yx_shopclass from YX_Shop where YX_ShopID=" + Convert.ToInt32(HttpContext.Current.Request["YX_MID"]) + "";
                SqlDataReader Exc_dr = Exc_sql.Re_dr(sql);
                if (Exc_dr.Read())
                {
                    guastart = Exc_dr["yx_guastart"].ToString();
                    shopuserid = Exc_dr["yx_shopuserid"].ToString();
                    shopclassid = Exc_dr["yx_shopclass"].ToString();
                }
                Exc_dr.Close();
                // Status 2 is the one Set_ZT shows as unreviewed; shops already at 1 or 3 are left
                // unchanged.
                if (guastart == "2")
                {
                    sql = "select yx_money from yx_userinfo where yx_userid=" + shopuserid + "";
                    usermoney = Convert.ToDouble(Exc_sql.YX_GetObj(sql).ToString());
                    sql = "select yx_money from YX_ProductClass where yx_id=" + shopclassid + "";
                    classmoney = Convert.ToDouble(Exc_sql.YX_GetObj(sql).ToString());
                    // Example: a balance of 100 and a class price of 80 set the shop to status 1
                    // and leave a balance of 20; a balance of 50 changes nothing and shows the
                    // insufficient-balance message.
                    if (usermoney >= classmoney)
                    {
                        sql = "update YX_Shop set yx_guastart=1 where YX_ShopID=" + Convert.ToInt32(HttpContext.Current.Request["YX_MID"]) + "";
                        Exc_sql.YX_ExecSql(sql);
                        sql = "update YX_UserInfo set yx_money=yx_money-" + classmoney + " where yx_userid=" + shopuserid + "";
                        Exc_sql.YX_ExecSql(sql);
                    }
                    else
                    {
                        ChangeHope.ChangeHope_fc.Show_Msg("余额不足");
                    }
                }
                Exc_sql.Close();
                // Rebinds the shop list so the new status appears.
                this.binds();
            }
        }
    }
    //获取分类名
    public string Set_ClassName(int classid)
    {
        Exc_sql.Open();
        sql = "select yx_classname from YX_ProductClass where yx_id=" + classid + "";
        str = Exc_sql.YX_GetObj(sql).ToString();
        Exc_sql.Close();
        return str;
    }
    //获取消费金额
    public string Set_Money(int classid)
    {
        Exc_sql.Open();
        sql = "select yx_money from YX_ProductClass where yx_id=" + classid + "";
        str = Exc_sql.YX_GetObj(sql).ToString();
        Exc_sql.Close();
        return str;
    }
    //获取开通状态
    public string Set_ZT(int startid)
    {
        if (startid == 1)
        {
            str = "<font Color=red>审核</font>";
        }
        else if (startid == 2)
        {
            str = "<font Color=Gray>未审核</font>";
        }
        else if (startid == 3)
        {
            str = "<font Color=Blue>终止</font>";
        }
        return str;
    }
    /// <summary>
    /// Renders a red check when bs is 1 and a grey cross for every other value.
    /// </summary>
    public string Ret_stat(int bs, string str)
    {
        string s = "";
        if (bs == 1)
            s = "<span style='color:red'>√</span>";
        else
            s = "<span style='color:#cccccc'>×</span>";
        return s;
    }
    protected void dg1_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        // Header, footer and pager items have ItemIndex -1, so only data rows receive the colours.
        if (e.Item.ItemIndex == -1)
        {
            return;
        }

        e.Item.Attributes.Add("bgcolor", "#EFFFDA");
        // The attribute name carries the handler assignment and the value becomes the quoted
        // colour, so the row renders as onMouseOver=this.style.backgroundColor="#EDEBEF".
        e.Item.Attributes.Add("onMouseOver=this.style.backgroundColor", "#EDEBEF");
        e.Item.Attributes.Add("onMouseOut=this.style.backgroundColor", "#F6F6F6");

    }

    protected void dg2_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        if (e.Item.ItemIndex == -1)
        {
            return;
        }

        e.Item.Attributes.Add("bgcolor", "#EFFFDA");
        e.Item.Attributes.Add("onMouseOver=this.style.backgroundColor", "#EDEBEF");
        e.Item.Attributes.Add("onMouseOut=this.style.backgroundColor", "#F6F6F6");

    }

    //列表
    public void bind()
    {
        string where  = "";
        string value = keyword;
        // A missing keyword is null, which is not equal to "", so it still enters the switch; with
        // searchtype "1" the parameter becomes DBNull, and yx_id=NULL matches no rows.
        if (keyword != "")
        {
            switch (searchtype)
            { 
                // Type 1 matches the class id exactly, and type 2 matches a substring of the name
                // after URL-decoding, the reverse of urltran.
                case "1":
                    where = " and yx_id=@keyword";
                break;
                case "2":
                    where = " and yx_classname like '%' + @keyword + '%'";
                    value = HttpUtility.UrlDecode(keyword);
                break;
            }
        }

        // Only top-level classes, those with yx_parentid 0, are listed, in ascending id order.
        sql = "select yx_id,yx_classname,yx_money from YX_ProductClass where yx_parentid=0" + where + " order by yx_id asc";
        dg1.Dispose();
        Exc_sql.Open();
        SqlDataAdapter Exc_da = new SqlDataAdapter(sql, Exc_sql.con);
        // The parameter is added only when a clause actually references @keyword.
        if (where != "")
            Exc_da.SelectCommand.Parameters.AddWithValue("@keyword", (object)value ?? DBNull.Value);
        DataSet Exc_ds = new DataSet();
        try
        {
            Exc_da.Fill(Exc_ds);
            // When there are no rows, datalistbind is never called, so the page labels, pager
            // links and page list are not filled.
            if (Exc_ds.Tables[0].Rows.Count != 0)
            {


                dg1.DataSource = datalistbind(Exc_ds.Tables[0]);
                dg1.DataBind();
            }

        }
        catch { }
        Exc_sql.Close();
    }

    public string urltran(string var)
    {
        // URL-encodes a value for use in links; bind decodes name searches with
        // HttpUtility.UrlDecode.
        return   System.Web.HttpUtility.UrlEncode(var);
    }

    /// <summary>
    /// 列表
    /// </summary>
    public void binds()
    {
        string where = "";
        // Types 1 to 3 match shop id, user and name exactly, and type 5 matches a substring of the
        // class; type 4 ignores the parameter and filters on the flag instead.
        if (keyword != "")
        {
            switch (searchtype)
            { 
                case "1":
                    where = " and yx_shopid=@keyword";
                break;
                case "2":
                    where = " and yx_shopuser=@keyword";
                break;
                case "3":
                    where = " and yx_shopname=@keyword";
                break;
                case "4":
                    // Example: a keyword of "1" or one containing 开启 selects flag 1, and any other
                    // text selects flag 0.
                    if (keyword == "1"  || keyword.Contains("开启"))
                    {
                        where = " and yx_shopflag=1";
                    }
                    else
                    {
                        where = " and yx_shopflag=0";
                    }
                break;
                case "5":
                    where = " and yx_shopclass like '%' + @keyword + '%'";
                break;
                
            }
        }
        // "stop", "check" and "uncheck" select statuses 3, 1 and 2 and ignore the keyword clause;
        // every other value lists all shops whose status is not 0, plus the keyword clause.
        string Stat = Request["Stat"];
        switch (Stat)
        { 
            case "stop":
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart=3 order by YX_ShopID desc";
            break;
            case "check":
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart=1 order by YX_ShopID desc";
            break;
            case "uncheck":
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart=2 order by YX_ShopID desc";
            break;
            default:
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart<>0" + where + " order by YX_shopid desc";
            break;
        }

        
        dg2.Dispose();
        Exc_sql.Open();
        SqlDataAdapter Exc_da = new SqlDataAdapter(sql, Exc_sql.con);
        // The parameter is attached whenever a clause was built, even if the chosen Stat query
        // does not use it or the clause is the flag filter.
        if (where != "")
            Exc_da.SelectCommand.Parameters.AddWithValue("@keyword", (object)keyword ?? DBNull.Value);
        DataSet Exc_ds = new DataSet();
        try
        {
            Exc_da.Fill(Exc_ds);
            if (Exc_ds.Tables[0].Rows.Count != 0)
            {

                dg2.DataSource = datalistbinds(Exc_ds.Tables[0]);
                dg2.DataBind();
            }

        }
        catch { }
        Exc_sql.Close();
    }

    private PagedDataSource datalistbind(DataTable dt)
    {
        PagedDataSource pds = new PagedDataSource();
        // Pages the table's default view 20 rows at a time and returns the source for dg1.
        pds.DataSource = dt.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 20;
        int i;
        // The page number comes from iPage; when it is absent, Convert.ToInt32(null) is 0, which
        // never exceeds PageCount, so the else branch sets page 1.
        if (Request["iPage"] != null)
        {
            i = Convert.ToInt32(Request["iPage"]);
        }
        else if (Convert.ToInt32(Request["iPage"]) > pds.PageCount)
        {
            i = pds.PageCount;
        }
        else
        {
            i = 1;
        }
        // Example: 45 rows give PageCount 3; iPage=2 sets index 1, which shows rows 21 to 40 and
        // renders the label "当前：2/3页".
        pds.CurrentPageIndex = i - 1;

        Label1.Text = "当前：" + i.ToString() + "/" + pds.PageCount + "页";
        Label2.Text = "共有   " + pds.DataSourceCount + "   记录　" + pds.PageSize + "/页"; //总记录数  


        // The previous and next links are set only when such a page exists; first and last always
        // point to page 1 and to PageCount.
        if (!pds.IsFirstPage)
        {

            prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (i - 1);
        }
        start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1";
        if (!pds.IsLastPage)
        {
            next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (i + 1).ToString();
        }
        max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pds.PageCount;


        // Fills the drop-down with one entry per page, with text "N页" and value N, which sic reads
        // back.
        for (i = 1; i < pds.PageCount + 1; i++)
        {
            iPage.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
        }

        return pds;
    }

    /// <summary>
    /// Mirrors datalistbind for the shop grid, using the iPages parameter; its links add falg=shop
    /// so that Page_Load shows the shop panel again.
    /// </summary>
    private PagedDataSource datalistbinds(DataTable dt)
    {
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dt.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 20;
        int i;
        if (Request["iPages"] != null)
        {
            i = Convert.ToInt32(Request["iPages"]);
        }
        else if (Convert.ToInt32(Request["iPages"]) > pds.PageCount)
        {
            i = pds.PageCount;
        }
        else
        {
            i = 1;
        }
        pds.CurrentPageIndex = i - 1;

        Label3.Text = "当前：" + i.ToString() + "/" + pds.PageCount + "页";
        Label4.Text = "共有   " + pds.DataSourceCount + "   记录　" + pds.PageSize + "/页"; //总记录数  


        if (!pds.IsFirstPage)
        {

            prevs.NavigateUrl = Request.CurrentExecutionFilePath + "?iPages=" + (i - 1) + "&falg=shop";
        }
        starts.NavigateUrl = Request.CurrentExecutionFilePath + "?iPages=1&falg=shop";
        if (!pds.IsLastPage)
        {
            nexts.NavigateUrl = Request.CurrentExecutionFilePath + "?ipages=" + (i + 1).ToString() + "&falg=shop";
        }
        maxs.NavigateUrl = Request.CurrentExecutionFilePath + "?iPages=" + pds.PageCount + "&falg=shop";


        for (i = 1; i < pds.PageCount + 1; i++)
        {
            iPages.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
        }

        return pds;
    }
    /// <summary>
    /// Reloads every top-level class, without a keyword filter, through ChangHope_DB into table
    /// "tab2", then shows the page chosen in the iPage drop-down.
    /// </summary>
    protected void sic(object sender, EventArgs e)
    {
        sql = "select yx_id,yx_classname,yx_money from YX_ProductClass where yx_parentid=0 order by yx_id asc";
        ChangHope_DB Exc_db = new ChangHope_DB();
        DataSet Exc_ds = Exc_db.Db_ds(sql, "tab2");
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = Exc_ds.Tables["tab2"].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 20;
        int i;
        if (iPage.SelectedValue != null)
        {
            i = Convert.ToInt32(iPage.SelectedValue);
        }
        else
        {
            i = 1;
        }
        // The selected value is a 1-based page number, converted to the 0-based CurrentPageIndex.
        pds.CurrentPageIndex = i - 1;

        Label1.Text = "当前：" + i.ToString() + "/" + pds.PageCount + "页";
        Label2.Text = "共有   " + pds.DataSourceCount + "   记录　" + pds.PageSize + "/页"; //总记录数  


        if (!pds.IsFirstPage)
        {

            prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (i - 1);
        }
        start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1";
        if (!pds.IsLastPage)
        {
            next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (i + 1).ToString();
        }
        max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pds.PageCount;


        // The page list is added only outside a postback, so selecting a page does not duplicate
        // the entries.
        if (!IsPostBack)
        {
            for (i = 1; i < pds.PageCount; i++)
            {
                iPage.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
            }

        }
        dg1.DataSource = pds;
        dg1.DataBind();
    }


    /// <summary>
    /// Counterpart of sic for shops: it applies the same Stat selection as binds but no keyword
    /// clause, and pages the results by the iPages selection.
    /// </summary>
    protected void sics(object sender, EventArgs e)
    {
        string Stat = Request["Stat"];
        switch (Stat)
        {
            case "stop":
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart=3 order by YX_ShopID desc";
                break;
            case "check":
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart=1 order by YX_ShopID desc";
                break;
            case "uncheck":
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart=2 order by YX_ShopID desc";
                break;
            default:
                sql = "select yx_shopid,yx_shopuser,yx_shopname,yx_shopclass,yx_guastart,yx_guatime,YX_ShopFlag from YX_Shop where yx_guastart<>0 order by YX_shopid desc";
                break;
        }

        ChangHope_DB Exc_db = new ChangHope_DB();
        DataSet Exc_ds = Exc_db.Db_ds(sql, "tab");
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = Exc_ds.Tables["tab"].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 20;
        int i;
        if (iPages.SelectedValue != null)
        {
            i = Convert.ToInt32(iPages.SelectedValue);
        }
        else
        {
            i = 1;
        }
        pds.CurrentPageIndex = i - 1;

        Label3.Text = "当前：" + i.ToString() + "/" + pds.PageCount + "页";
        Label4.Text = "共有   " + pds.DataSourceCount + "   记录　" + pds.PageSize + "/页"; //总记录数  


        if (!pds.IsFirstPage)
        {

            prevs.NavigateUrl = Request.CurrentExecutionFilePath + "?iPages=" + (i - 1) + "&falg=shop";
        }
        starts.NavigateUrl = Request.CurrentExecutionFilePath + "?iPages=1&falg=shop";
        if (!pds.IsLastPage)
        {
            nexts.NavigateUrl = Request.CurrentExecutionFilePath + "?ipages=" + (i + 1).ToString() + "&falg=shop";
        }
        maxs.NavigateUrl = Request.CurrentExecutionFilePath + "?iPages=" + pds.PageCount + "&falg=shop";


        if (!IsPostBack)
        {
            for (i = 1; i < pds.PageCount; i++)
            {
                iPages.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
            }

        }
        dg2.DataSource = pds;
        dg2.DataBind();
    }

    protected void btn3(object sender, EventArgs e)
    {
        // Returns to the class list view.
        Response.Redirect("YX_Consume.aspx?falg=mager");
    }
    //修改消费价格
    protected void But_edit_Click(object sender, EventArgs e)
    {
        try
        {
            Exc_sql.Open();
            double money = Convert.ToDouble(Text_moeny.Text);
            // The double is concatenated with default formatting, so 12.5 becomes yx_money=12.5.
            sql = "update YX_ProductClass set yx_money=" + money + " where yx_id=" + Convert.ToInt32(Label5.Text) + "";
            Exc_sql.YX_ExecSql(sql);
            ChangeHope.ChangeHope_fc.Show_Msg("操作成功", "?falg=mager");

        }
        catch (Exception)
        {
            ChangeHope.ChangeHope_fc.Show_Msg("注意格式");
        }
        finally
        {
            Exc_sql.Close();
        }
    }

    //批量清除消费金额
    protected void But_del_Click(object sender, EventArgs e)
    {
        string id = HttpContext.Current.Request["yx_id"];
        if (id != "" && id != null)
        {
            try
            {
                Exc_sql.Open();

                string[] s = id.Split(',');
                for (int i = 0; i < s.Length; i++)
                {
                    sql = "update YX_ProductClass set yx_money=0 where yx_id=" + Convert.ToInt32(s[i]) + "";
                    Exc_sql.YX_ExecSql(sql);
                }
                ChangeHope.ChangeHope_fc.Show_Msg("批量操作完成", "?falg=mager");
            }
            catch (Exception)
            {
                ChangeHope.ChangeHope_fc.Show_Msg("数据库连接出错");
            }
            finally
            {
                Exc_sql.Close();
            }
        }
    }


    //批量审核
    protected void But_check_Click(object sender, EventArgs e)
    {
        string id = HttpContext.Current.Request["YX_CH"];
        if (id != "" && id != null)
        {
            try
            {
                Exc_sql.Open();

                string[] s = id.Split(',');
                for (int i = 0; i < s.Length; i++)
                {
                    // Reset so that an id with no matching row is not treated with the previous
                    // shop's status.
                    guastart = "";
                    sql = "select yx_guastart,yx_shopuserid,yx_shopclass from YX_Shop where YX_ShopID=" + Convert.ToInt32(s[i]) + "";
                    SqlDataReader Exc_dr = Exc_sql.Re_dr(sql);
                    if (Exc_dr.Read())
                    {
                        guastart = Exc_dr["yx_guastart"].ToString();
                        shopuserid = Exc_dr["yx_shopuserid"].ToString();
                        shopclassid = Exc_dr["yx_shopclass"].ToString();
                    }
                    Exc_dr.Close();
                    if (guastart == "2")
                    {
                        sql = "select yx_money from yx_userinfo where yx_userid=" + shopuserid + "";
                        usermoney = Convert.ToDouble(Exc_sql.YX_GetObj(sql).ToString());
                        sql = "select yx_money from YX_ProductClass where yx_id=" + shopclassid + "";
                        classmoney = Convert.ToDouble(Exc_sql.YX_GetObj(sql).ToString());
                        // Example: if the owner has 30 and the class costs 20, the shop moves to
                        // status 1 and the owner keeps 10; with only 15 the shop stays at status
                        // 2.
                        if (usermoney >= classmoney)
                        {
                            sql = "update YX_Shop set yx_guastart=1 where YX_ShopID=" + Convert.ToInt32(s[i]) + "";
                            Exc_sql.YX_ExecSql(sql);
                            sql = "update YX_UserInfo set yx_money=yx_money-" + classmoney + " where yx_userid=" + shopuserid + "";
                            Exc_sql.YX_ExecSql(sql);
                        }
                    }
                }


                ChangeHope.ChangeHope_fc.Show_Msg("批量操作完成", "?falg=mager");
            }
            catch (Exception)
            {
                ChangeHope.ChangeHope_fc.Show_Msg("数据库连接出错");
            }
            finally
            {
                Exc_sql.Close();
            }
        }
    }
}
