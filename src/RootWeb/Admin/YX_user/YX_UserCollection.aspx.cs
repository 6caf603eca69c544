using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;


public partial class Admin_YX_user_YX_UserCollection : System.Web.UI.Page
{
	private ChangeHope.YX_sql Exc_sql=new ChangeHope.YX_sql();
    protected void Page_Load(object sender, EventArgs e)
    {
	   
			string YXFS=Request.QueryString["YX_FS"];
			string YXMID=Request.QueryString["YX_MID"];
			
			string SQL = "";
			if (!IsPostBack)
			{ 
				if (YXFS == "Del")   //删除
				{
					
					Exc_sql.Open();
					SQL = "delete from YX_Collection where YX_ID=" + Convert.ToInt32(YXMID);  
					Exc_sql.YX_ExecSql(SQL);
					Exc_sql.Close();
					Response.Redirect("YX_UserCollection.aspx");
				}
				else
				{
					bind();
				}
		}
    }
    
    private void bind()
	{
	  try
		{
			Exc_sql.Open();
			string sql = "";
			sql = "select * from YX_Collection order by YX_ID desc";
			ChangeHope.ChangHope_DB sqls = new ChangeHope.ChangHope_DB();
			DataSet dst = sqls.Db_ds(sql, "YX_Prodect");
			dg1.DataSource = datalistbind(dst);
			dg1.DataBind();
		}
		catch (Exception Err)
		{
			Response.Write(Err.Message);
		}
		finally
		{
			Exc_sql.Close();
		}
	}            

	private PagedDataSource datalistbind(DataSet dst)
    {
    	PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dst.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize =20;
		//定义 
		int CurPage;
		//设置当前页 
		if (Request["iPage"] != null)
		{
			//获取传过来的当前页 
			CurPage = Convert.ToInt32(Request["iPage"]);
		}
		else
		{
			//如果为空则设为第一页 
			CurPage = 1;
		}
		//分页，因为我们设置过每页显示20条！ 
		//CurrentPageIndex:获取或设置当前页的索引 
		pds.CurrentPageIndex = CurPage - 1;
		//控制End、Next...等按键的显示状态 
		Label1.Text = "当前页：第" + CurPage.ToString() + "/" + pds.PageCount + "页";
		Label2.Text = "共有" + pds.DataSourceCount + "条记录　" + pds.PageSize + "/页";
		//表示当前页不是第一页时，link可用 
		if (!pds.IsFirstPage)
		{
			prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (CurPage - 1);
		}
		start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1";
		//表示当前页不是最后一页时，link可用 
		if (!pds.IsLastPage)
		{
			next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (CurPage + 1);
		}
		max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pds.PageCount;
		if (!IsPostBack)
		{
			//利用下拉列表框来跳转页面 
			for (int i = 1; i < pds.PageCount + 1; i++)
			{
				iPage.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
			}
			
		}
		return pds;
    }           

	

    protected void sic(object sender, EventArgs e)
    {
		string sql = "";
			sql = "select * from YX_Collection order by YX_ID desc";
			ChangeHope.ChangHope_DB sqls = new ChangeHope.ChangHope_DB();
			DataSet dst = sqls.Db_ds(sql, "loginfo");
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dst.Tables[0].DefaultView;
        pds.AllowPaging = true;
        pds.PageSize =20;
		//定义 
		int CurPage;
		//设置当前页 
		if (iPage.SelectedValue != null)
		{
			//获取传过来的当前页 
			CurPage = Convert.ToInt32(iPage.SelectedValue);
		}
		else
		{
			//如果为空则设为第一页 
			CurPage = 1;
		}
		//分页，因为我们设置过每页显示20条！ 
		//CurrentPageIndex:获取或设置当前页的索引 
		pds.CurrentPageIndex = CurPage - 1;
		//控制End、Next...等按键的显示状态 
		Label1.Text = "当前页：第" + CurPage.ToString() + "/" + pds.PageCount + "页";
		Label2.Text = "共有" + pds.DataSourceCount + "条记录　" + pds.PageSize + "/页";
		//表示当前页不是第一页时，link可用 
		if (!pds.IsFirstPage)
		{
			prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (CurPage - 1);
		}
		start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1";
		//表示当前页不是最后一页时，link可用 
		if (!pds.IsLastPage)
		{
			next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (CurPage + 1);
		}
		max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pds.PageCount;
		if (!IsPostBack)
		{
			//利用下拉列表框来跳转页面 
			for (int i = 1; i < pds.PageCount + 1; i++)
			{
				iPage.Items.Add(new ListItem(i.ToString() + "页", i.ToString()));
			}
			
		}
        dg1.DataSource = pds;
        dg1.DataBind();
    }                         

 
   protected void dg1_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        if (e.Item.ItemIndex == -1) 
        {
            return;
        }
        //鼠标经过时行背景色改变
        e.Item.Attributes.Add("bgcolor", "#EFFFDA");
		e.Item.Attributes.Add("style", "cursor:hand");
        e.Item.Attributes.Add("onMouseOver=this.style.backgroundColor", "#EDEBEF");
        e.Item.Attributes.Add("onMouseOut=this.style.backgroundColor", "#F6F6F6");
    }
    public string Ret_stat(int bs, String str) {
        string ret_bs = "";
        if (bs == 1)
        {
            ret_bs = "<span style='color:red'>√</span>";
        }
        else
        {
            ret_bs = "<span style='color:#cccccc'>×</span>";
        }
        return ret_bs;    
    }
    
   protected void Button2_Click(object sender, EventArgs e)//批量删除
   {
		Exc_sql.Open();
        string id = Request.Form["YX_CH"];//接收CheckBox选中的值 
        if (id == null || !Regex.IsMatch(id, @"^\d+(\s*,\s*\d+)*$"))
        {
            id = "0";
        }
        string sql = "";
        sql = "delete from YX_Collection where YX_ID in (" + id + ")";
          
        Exc_sql.YX_ExecSql(sql);
        Response.Redirect("YX_UserCollection.aspx");
		Exc_sql.Close();
   }     



}
