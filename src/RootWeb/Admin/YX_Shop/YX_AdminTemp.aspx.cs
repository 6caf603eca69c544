using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ChangeHope;

public partial class Admin_YX_Shop_YX_AdminTemp : System.Web.UI.Page
{
    ChangeHope.YX_sql Exc_sql = new ChangeHope.YX_sql();

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Title = Application["http"].ToString();
        string YX_FS = Request.QueryString["YX_FS"];
        string Flag = Request.QueryString["Flag"];
        string YX_MID = Request.QueryString["YX_MID"];
        string Action = Request.QueryString["Action"];

        if (YX_FS == "Del")
        {
            Exc_sql.Open();
            string sql;
            sql = "delete from YX_ShopTemplate where YX_id=" + Convert.ToInt32(YX_MID);
            Exc_sql.YX_ExecSql(sql);
            Exc_sql.Close();
            Response.Redirect("YX_AdminTemp.aspx");
            Response.End();
            return;
        }

        if (YX_FS == "Edit")
        {
            Panel1.Visible = false;
            imgUrl.Visible = true;
            Label3.Visible = true;
            string sql;
            sql = "select top 1 * from YX_ShopTemplate where YX_id=" + Convert.ToInt32(YX_MID);
            SqlDataReader dr = Exc_sql.Re_dr(sql);
            if (dr.Read())
            {
                TextBox1.Text = dr[1].ToString();
                TextBox2.Text = dr[4].ToString();
                TextBox3.Text = dr[2].ToString();
                imgUrl.Text = dr[3].ToString();
                HiddenField1.Value = dr[0].ToString();
            }
            dr.Close();
            Exc_sql.Close();
            return;
        }

        if (YX_FS == "SZ")
        {
            string sql;
            sql = "update YX_ShopTemplate set YX_default=0";
            Exc_sql.YX_ExecSql(sql);

            sql = "update YX_ShopTemplate set YX_default=1 where yx_id=" + Convert.ToInt32(YX_MID);
            Exc_sql.YX_ExecSql(sql);
            Exc_sql.Close();
            Response.Redirect("YX_AdminTemp.aspx");
            Response.End();
            return;
        }

        if (YX_FS == "Add")
        {
            Panel1.Visible = false;
            return;
        }

        bind();
        Panel2.Visible = false;
    }

    private void SH(int ID)
    {
        string strsql;
        strsql = "update YX_UserInfo set YX_SHE=0 where YX_UserID=" + ID;
        YX_sql YX_mydb = new YX_sql();
        YX_mydb.Open();
        YX_mydb.YX_ExecSql(strsql);
        YX_mydb.Close();
        Response.Redirect("YX_AdminTemp.aspx");

    }

    private void bind()
    {
        try
        {
            string strsql = "";
            Exc_sql.Open();

            strsql = "select * from YX_ShopTemplate order by YX_id desc";


            ChangHope_DB mydb = new ChangHope_DB();
            DataSet ds = mydb.Db_ds(strsql, "YX_ShopTemplate");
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
        return pg;
    }

    protected void sic(Object sender, EventArgs e)
    {
        string strsql = "";

        strsql = "select * from YX_ShopTemplate order by YX_id desc";

        ChangHope_DB mydb = new ChangHope_DB();
        DataSet ds = mydb.Db_ds(strsql, "YX_ShopTemplate");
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


    public string SelRank(int id)
    {
        string ret;
        if (id == 1)
        { ret = "默认"; }
        else
        { ret = "否"; }
        return ret;
    }
    protected void botton_Click(object sender, EventArgs e)
    {
        string photostr = "";
        string str = "";
        string namestr;
        string explainstr;
        string cssstr;

        explainstr = Request.Form["TextBox3"].ToString();
        namestr = Request.Form["TextBox1"].ToString();//标题
        cssstr = Request.Form["TextBox2"].ToString();//css名称
        if (HiddenField1.Value == "")
        {
            if (photo.FileName.Trim() != null && photo.FileName.Trim() != "")
            {
                UploadFilePic _UpFile = new UploadFilePic();
                _UpFile._dirUrl = "\\YX_Image\\ShopTemplate\\";
                _UpFile._weburl = "YX_Image/ShopTemplate/";
                _UpFile._PicType = "jpeg|jpg|bmp|gif";
                _UpFile.FileLength = 500;
                _UpFile.UploadPic(photo);
                photostr = _UpFile._NewFileName;
            }
            str = "insert into YX_ShopTemplate(YX_shopTemplatename,yx_shoptemplateexc,yx_shoptemppic,yx_cssname) values('" + SqlText(namestr) + "','" + SqlText(explainstr) + "','" + SqlText(photostr) + "','" + SqlText(cssstr) + "')";
            Exc_sql.YX_ExecSql(str);
            Exc_sql.Close();
            ChangeHope_fc.Show_Msg("增加成功", "YX_AdminTemp.aspx");

        }
        else
        {

            if (photo.FileName.Trim() != null && photo.FileName.Trim() != "")
            {
                UploadFilePic _UpFile = new UploadFilePic();
                _UpFile._dirUrl = "\\YX_Image\\ShopTemplate\\";
                _UpFile._weburl = "YX_Image/ShopTemplate/";
                _UpFile._PicType = "jpeg|jpg|bmp|gif";
                _UpFile.FileLength = 500;
                _UpFile.UploadPic(photo);
                photostr = _UpFile._NewFileName;
                if (imgUrl.Text != "")
                {
                    System.IO.File.Delete(Server.MapPath("~") + imgUrl.Text);
                }
            }
            else
            {
                photostr = imgUrl.Text;
            }
            str = "update YX_ShopTemplate set YX_shopTemplatename='" + SqlText(namestr) + "',yx_shoptemplateexc='" + SqlText(explainstr) + "',yx_shoptemppic='" + SqlText(photostr) + "',yx_cssname='" + SqlText(cssstr) + "' where YX_id=" + Convert.ToInt32(HiddenField1.Value) + "";
            Exc_sql.YX_ExecSql(str);
            Exc_sql.Close();
            ChangeHope_fc.Show_Msg("修改成功", "YX_AdminTemp.aspx");
        }
    }

    private static string SqlText(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        int sd = ChangeHope_fc.Checknumber(Request["YX_CH"]);

        if (sd != 0)
        {
            string qq = "Update YX_SHOPTemplate set YX_default=0 where  YX_default=1";
            Exc_sql.YX_ExecSql(qq);
            qq = "Update YX_SHOPTemplate set YX_default=1 where YX_ID=" + sd;
            Exc_sql.YX_ExecSql(qq);
            ChangeHope_fc.Show_Msg("操作成功", "YX_AdminTemp.aspx");
        }
    }
}
