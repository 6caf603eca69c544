using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ChangeHope;

using CHP.ProductPages;
using System.Collections.Generic; 


public partial class Admin_YX_Shop_YX_AdminShop : System.Web.UI.Page
{
    ChangeHope.YX_sql Exc_sql = new ChangeHope.YX_sql();
    string sql = "";
    string keyword = "";
    string searchtype = "1";
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Title = Application["http"].ToString();
        string YX_FS = Request.QueryString["YX_FS"];
        string Flag = Request.QueryString["Flag"];
        string YX_MID = Request.QueryString["YX_MID"];
        string Action = Request.QueryString["Action"];
        string tj = Request.QueryString["Tj"];
        string ShopFlag = Request.QueryString["ShopFlag"];
        searchtype = Request["searchtype"];

        if (Request["keyword"] != null)
        {
            keyword = Request["keyword"];
        }

        if (YX_FS == "Login")
        {
            sql = "SELECT * FROM YX_UserInfo WHERE YX_Userid=" + Convert.ToInt32(YX_MID);
            SqlDataReader dr = Exc_sql.Re_dr(sql);

            if (dr.Read())
            {

                HttpCookie USERidcookie = new HttpCookie(ProductCMS.GetCookieName());
                int num = Convert.ToInt32(dr["YX_LoginNum"]);

                USERidcookie.Values.Add("CH_username", ProductCMS.Encrypt(dr[1].ToString()));
                USERidcookie.Values.Add("CH_userid", dr[0].ToString());
                USERidcookie.Values.Add("CH_userrank", ProductCMS.Encrypt(dr[2].ToString()));


                USERidcookie.HttpOnly = false;
                USERidcookie.Expires = DateTime.Now.AddDays(1.0);
                Response.AppendCookie(USERidcookie);
                dr.Close();

                Response.Redirect("~/vipuser/default_vip.aspx");
                Response.End();


            }
            dr.Close();
        }

        if (YX_FS == "Del")
        {
            Exc_sql.Open();
            sql = "update YX_userinfo set yx_userrank=1 where yx_userid=(select yx_shopuserid from yx_shop where yx_shopid=" + Convert.ToInt32(YX_MID) + ")";
            Exc_sql.YX_ExecSql(sql);
            sql = "delete from YX_shop where YX_shopID=" + Convert.ToInt32(YX_MID);
            Exc_sql.YX_ExecSql(sql);
            Exc_sql.Close();
            Response.Redirect("YX_AdminShop.aspx");
            Response.End();
        }

        if (YX_FS == "Tj")
        {
            Exc_sql.Open();
            if (tj == "1")
                sql = "update YX_Shop set yx_shoptj=0 where yx_shopid=" + Convert.ToInt32(YX_MID);
            else
                sql = "update YX_Shop set yx_shoptj=1 where yx_shopid=" + Convert.ToInt32(YX_MID);
            Exc_sql.YX_ExecSql(sql);
            Exc_sql.Close();
            Response.Redirect("YX_AdminShop.aspx");
            Response.End();
        }

        if (YX_FS == "Tag")
        {
            Exc_sql.Open();
            if (ShopFlag == "1")
                sql = "update YX_Shop set yx_ShopFlag=0 where yx_shopid=" + Convert.ToInt32(YX_MID);
            else
                sql = "update YX_Shop set yx_ShopFlag=1 where yx_shopid=" + Convert.ToInt32(YX_MID);
            Exc_sql.YX_ExecSql(sql);
            Exc_sql.Close();
            Response.Redirect("YX_AdminShop.aspx");
            Response.End();
        }

        bind();
    }

    private void SH(int ID)
    {
        string strsql;
        strsql = "update YX_UserInfo set YX_SHE=0 where YX_UserID=" + ID;
        YX_sql YX_mydb = new YX_sql();
        YX_mydb.Open();
        YX_mydb.YX_ExecSql(strsql);
        YX_mydb.Close();
        Response.Redirect("YX_AdminShop.aspx");

    }
    private void DJ(int ID)
    {
        string strsql;
        strsql = "update YX_UserInfo set YX_DJ=1 where YX_UserID=" + ID;
        YX_sql YX_mydb = new YX_sql();
        YX_mydb.Open();
        YX_mydb.YX_ExecSql(strsql);
        YX_mydb.Close();
        Response.Redirect("YX_AdminShop.aspx");
    }

    private void bind()
    {
        try
        {
            string strsql = "";
            string searchstr = "";

            Exc_sql.Open();

            switch (Request["Stat"])
            {
                case "reging":
                    strsql = "select * from YX_Shop where YX_shoptj=0";
                    break;
                case "regOk":
                    strsql = "select * from YX_Shop where YX_shoptj=1";
                    break;
                default:
                    strsql = "select * from YX_Shop where 1=1";
                    break;
            }

            if (keyword != "")
            {
                switch (searchtype)
                {
                    case "1":
                        searchstr = " and yx_shopid=@keyword";
                        break;
                    case "2":
                        searchstr = " and yx_shopuser like '%' + @keyword + '%'";
                        break;
                    case "3":
                        searchstr = " and yx_shopname like '%' + @keyword + '%'";
                        break;
                }

            }

            strsql = strsql + searchstr + " order by YX_shopid desc";

            SqlDataAdapter da = new SqlDataAdapter(strsql, Exc_sql.con);
            if (searchstr != "")
            {
                da.SelectCommand.Parameters.AddWithValue("@keyword", keyword);
            }
            DataSet ds = new DataSet();
            da.Fill(ds, "xx");

            dg1.DataSource = datalistbind(ds);
            dg1.DataBind();
        }
        catch (System.Exception er)
        {
            Response.Write(er.Message);
        }
        finally
        {
            Exc_sql.Close();
        }
    }

    private PagedDataSource datalistbind(DataSet dst)
    {
        PagedDataSource pg = new PagedDataSource();
        pg.DataSource = dst.Tables[0].DefaultView;
        pg.AllowPaging = true;
        pg.PageSize = 20;
        int curpage;
        if (Request["iPage"] != null)
        {
            curpage = Convert.ToInt32(Request["iPage"]);
        }
        else
        {
            curpage = 1;
        }
        pg.CurrentPageIndex = curpage - 1;
        Label1.Text = "当前页：第" + curpage.ToString() + "/" + pg.PageCount + "页";
        Label2.Text = "共有" + pg.DataSourceCount + "条记录　" + pg.PageSize + "/页";
        if (!pg.IsFirstPage)
        {
            prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (curpage - 1).ToString() + "&Stat=" + Request["Stat"] + "&searchtype=" + searchtype + "&keyword=" + Server.UrlEncode(keyword);
        }
        start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1&Stat=" + Request["Stat"] + "&searchtype=" + searchtype + "&keyword=" + Server.UrlEncode(keyword);

        if (!pg.IsLastPage)
        {
            next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (curpage + 1).ToString() + "&Stat=" + Request["Stat"] + "&searchtype=" + searchtype + "&keyword=" + Server.UrlEncode(keyword);
        }
        max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pg.PageCount.ToString() + "&Stat=" + Request["Stat"] + "&searchtype=" + searchtype + "&keyword=" + Server.UrlEncode(keyword);
        int i;
        if (!IsPostBack)
        {
            for (i = 1; i < pg.PageCount + 1; i++)
            {
                iPage.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
            }
        }
        return pg;
    }

    protected void sic(Object sender, EventArgs e)
    {
        string strsql="";
        switch (Request["Stat"])
        {

            case "reging":
                strsql = "select * from YX_Shop where YX_shoptj=0 and yx_shopname<>'' order by YX_ShopID desc";
                break;
            case "regOk":
                strsql = "select * from YX_Shop where YX_shoptj=1 and yx_shopname<>'' order by YX_ShopID desc";
                break;
            default:
                strsql = "select * from YX_Shop where yx_shopname<>'' order by YX_shopid desc";
                break;
        }


        ChangHope_DB mydb = new ChangHope_DB();
        DataSet ds = mydb.Db_ds(strsql, "loginfo");
        PagedDataSource pg = new PagedDataSource();
        pg.DataSource = ds.Tables[0].DefaultView;
        pg.AllowPaging = true;
        pg.PageSize = 20;
        int curpage;
        if (iPage.SelectedValue != null)
        {
            curpage = Convert.ToInt32(iPage.SelectedValue);
        }
        else
        {
            curpage = 1;
        }
        pg.CurrentPageIndex = curpage - 1;
        Label1.Text = "当前页：第" + curpage.ToString() + "/" + pg.PageCount + "页";
        Label2.Text = "共有" + pg.DataSourceCount + "条记录　" + pg.PageSize + "/页";
        if (!pg.IsFirstPage)
        {
            prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (curpage - 1).ToString() + "&Stat=" + Request["Stat"];
        }
        start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1&Stat=" + Request["Stat"];

        if (!pg.IsLastPage)
        {
            next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (curpage + 1).ToString() + "&Stat=" + Request["Stat"];
        }
        max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pg.PageCount.ToString() + "&Stat=" + Request["Stat"];
        int i;
        if (!IsPostBack)
        {
            for (i = 1; i < pg.PageCount + 1; i++)
            {
                iPage.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
            }
        }

        dg1.DataSource = pg;
        dg1.DataBind();

    }

    public string Ret_stat(int bs, string str)
    {
        string str2 = "";
        if (bs == 1)
        {
            str2 = "<span style='color:red'>√</span>";
        }
        else
        {
            str2 = "<span style='color:#cccccc'>×</span>";
        }
        return str2;
    }

    protected void dg1_ItemDataBound(object sender, DataGridItemEventArgs e)
    {

        if (e.Item.ItemIndex == -1)
        {
            return;
        }
        //鼠标经过保存该行颜色

        e.Item.Attributes.Add("bgcolor", "#EFFFDA");
        //鼠标进入行
        e.Item.Attributes.Add("onMouseOver=this.style.backgroundColor", "#DBE3FA");
        //鼠标离开行
        e.Item.Attributes.Add("onMouseOut=this.style.backgroundColor", "#F6F6F6");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        YX_sql b = new ChangeHope.YX_sql();
        b.Open();
        string q;
        string st;
        q = Request.Form["YX_CH"];
        st = "";
        string s;
        s = DropDownList1.SelectedValue;
        if (q != "" && q != null)
        {
            Response.Write("ddd");
            q = ToIdList(q);
            if (s == "0")
            {
                st = "update YX_shop set YX_SHOPflag=1 where YX_ShopID in (" + q + ")";
            }
            if (s == "1")
            {
                st = "update YX_shop set YX_SHOPflag=0 where YX_ShopID in (" + q + ")";
            }
            if (s == "4")
            {
                st = "update YX_shop set YX_SHoptj=0 where YX_ShopID in (" + q + ")";
            }
            if (s == "5")
            {
                st = "update YX_shop set YX_SHoptj=1 where YX_ShopID in (" + q + ")";
            }
        }
        else
        {
            if (s == "3")//全部审核
            {
                st = "update YX_shop set YX_SHOPflag=1";
            }
            if (s == "2")//全部不审核
            {
                st = "update YX_shop set YX_SHOPflag=0";
            }
        }
        b.YX_ExecSql(st);
        Response.Redirect("YX_AdminShop.aspx");
        b.Close();
    }

    private static string ToIdList(string value)
    {
        List<string> ids = new List<string>();
        foreach (string part in value.Split(','))
        {
            int id;
            if (int.TryParse(part.Trim(), out id))
            {
                ids.Add(id.ToString());
            }
        }
        return string.Join(",", ids.ToArray());
    }


    public string SelRank(int id)
    {
        string ret;
        if (id == 1)
        { ret = "推荐"; }
        else
        { ret = "未推荐"; }
        return ret;
    }



    public string GetSringStat(object sta, int id, object userrank)
    {
        string msg = "";

        if (Convert.ToInt32(sta) == 1 && Convert.ToInt32(userrank) == 2)
        {
            msg = "<span style='color:red'>开通</span>";
        }
        if (Convert.ToInt32(sta) == 0 && Convert.ToInt32(userrank) == 2)
        {
            msg = "<a href=?Action=Ok&UserId=" + id + "><span style='color:#CCCCCC'>申请中</span></a>";
        }
        return msg;
    }

    public int UpdateStat(int Userid)
    {
        int r = 0;
        string sqlstr = "";
        sqlstr = "Update YX_UserInfo set YX_Authentication=1 where YX_UserID=" + Userid;

        try
        {
            Exc_sql.Executesql(sqlstr);
            r = 1;
        }
        catch (Exception)
        {
            r = 0;
        }
        finally {
            Exc_sql.Close(); 
                }
        return r;
    }


    public string GetShopGrade(int grade)
    {
        Hashtable ht = Hashtable.Synchronized(new Hashtable());
        if (Cache.Get("shopgrade") == null)
        {
            string sqlstr = "Select YX_ID,YX_Name from YX_Store";
            SqlDataReader dr = Exc_sql.Re_dr(sqlstr);
            while (dr.Read())
            {
                ht.Add(dr["YX_ID"], dr["YX_Name"]);
            }
            dr.Close();
            Cache.Insert("shopgrade", ht);
        }
        ht = (Hashtable)Cache.Get("shopgrade");

        return ht[grade].ToString();
    }
}
