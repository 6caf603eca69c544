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


public partial class Admin_YX_Shop_YX_AdminClass : System.Web.UI.Page
{
	ChangeHope.YX_sql Exc_sql=new ChangeHope.YX_sql();
    protected void Page_Load(object sender, EventArgs e)
    {
    	  this.Page.Title=Application["http"].ToString();
	     	string YXFS = Request.QueryString["YX_FS"];
	     	string flag = Request.QueryString["Flag"];
 		    string YXMID = Request.QueryString["YX_MID"];
			string Action = Request.QueryString["Action"];
			
			if (YXFS == "Del")   //删除
			{	 
					Exc_sql.Open();
					string SQL = "";
					SQL = "delete from YX_shopclass where YX_shopclassid=" + Convert.ToInt32(YXMID);  
					Exc_sql.YX_ExecSql(SQL);
					Exc_sql.Close();
					Response.Redirect("YX_AdminClass.aspx");
					Response.End();
			}
			if (YXFS == "Edit")   //修改
			{
				Panel1.Visible=false;
				string sql = "";
				sql = "select top 1 * from YX_shopclass where YX_shopclassid=" + Convert.ToInt32(YXMID);
				SqlDataReader dr = Exc_sql.Re_dr(sql);
				if (dr.Read())
				{ 
				
					TextBox1.Text=dr[1].ToString();
					HiddenField1.Value=dr[0].ToString();
				}
				dr.Close();									
				Exc_sql.Close();
			}
			else
			{
				this.bind();
				Panel2.Visible=false;
				
			}
    }      
    
    private void SH(int ID)
    {
    	string s="update YX_UserInfo set YX_SHE=0 where YX_UserID=" + ID;
    	ChangeHope.YX_sql sql=new ChangeHope.YX_sql();
    	sql.Open();
    	sql.YX_ExecSql(s);
    	sql.Close();
    	Response.Redirect("YX_AdminClass.aspx");
    }                      
    
    private void bind()
	{

	  try
		{
		    string sql = "";
			Exc_sql.Open();
			string strOrder=Request.QueryString["order"];
			if(strOrder=="1")
			{
			sql = "select * from YX_shopclass order by YX_userid desc,YX_Shopclassid desc";
			}
			else
			{
			sql = "select * from YX_shopclass order by YX_Shopclassid desc";
			}
			ChangeHope.ChangHope_DB sqls=new ChangeHope.ChangHope_DB();
			DataSet dst;
			dst = sqls.Db_ds(sql,"YX_ShopTemplate");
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
			prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (CurPage - 1)+"&Stat="+Request["Stat"]+"&order="+Request["order"];
		}
		start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1&Stat="+Request["Stat"]+"&order="+Request["order"];
		//表示当前页不是最后一页时，link可用 
		if (!pds.IsLastPage)
		{
			next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (CurPage + 1)+"&Stat="+Request["Stat"]+"&order="+Request["order"];
		}
		max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pds.PageCount+"&Stat="+Request["Stat"]+"&order="+Request["order"];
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
						sql="select * from YX_shopclass order by YX_Shopclassid desc";
					
					ChangeHope.ChangHope_DB sqls=new ChangeHope.ChangHope_DB();
					DataSet dst;
					dst = sqls.Db_ds(sql,"YX_ShopTemplate");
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
			prev.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + (CurPage - 1)+"&Stat="+Request["Stat"]+"&order="+Request["order"];
		}
		start.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=1&Stat="+Request["Stat"]+"&order="+Request["order"];
		//表示当前页不是最后一页时，link可用 
		if (!pds.IsLastPage)
		{
			next.NavigateUrl = Request.CurrentExecutionFilePath + "?ipage=" + (CurPage + 1)+"&Stat="+Request["Stat"]+"&order="+Request["order"];
		}
		max.NavigateUrl = Request.CurrentExecutionFilePath + "?iPage=" + pds.PageCount+"&Stat="+Request["Stat"]+"&order="+Request["order"];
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
        e.Item.Attributes.Add("onMouseOver=this.style.backgroundColor", "#DBE3FA");
        e.Item.Attributes.Add("onMouseOut=this.style.backgroundColor", "#F6F6F6");
    }

	public string SelRank(int id)
	{
		string SelRank="";
		if(id==1)
		{
			SelRank="默认";
		}
		else
		{
			SelRank="否";
		}
		return SelRank;
	}                   
	protected void botton_Click(object sender, EventArgs e)
	{
		string sql="";
		string shopName="";
		shopName=Request.Form["TextBox1"].ToString();
		
		sql="update YX_shopclass set YX_shopname='" + shopName.Replace("'", "''") + "' where YX_shopclassid=" + System.Convert.ToInt32(HiddenField1.Value) + "";
		Exc_sql.YX_ExecSql(sql);
		Exc_sql.Close();
		ChangeHope.ChangeHope_fc.Show_Msg("修改成功","YX_AdminClass.aspx");
	}
   protected void Button2_Click(object sender, EventArgs e)//批量删除
   {
		ChangeHope.YX_sql delSql=new ChangeHope.YX_sql();
		delSql.Open();
        string id = Request.Form["YX_CH"];//接收CheckBox选中的值 
        string sql = "";
		if(id != "" && id != null && Regex.IsMatch(id, @"^\d+(\s*,\s*\d+)*$"))
        {
          sql = "delete from YX_shopclass  where YX_ShopclassID in ("+id+")";
        }
          
        delSql.YX_ExecSql(sql);
        Response.Redirect("YX_AdminClass.aspx");
		delSql.Close();
   }     


}
