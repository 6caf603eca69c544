using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ChangeHope;

public partial class Admin_YX_shop_YX_ShopGrade : System.Web.UI.Page
{
    private int shopId;
 	ChangeHope.YX_sql Exc_sql=new ChangeHope.YX_sql();	
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            shopId = int.Parse(Request.QueryString["shopid"]);
        }
        catch (Exception ex)
        {
            ChangeHope.ChangeHope_fc.Show_Msg(ex.ToString());
        }
        if (!IsPostBack)
        {
            this.BindData();
            this.rblShopGrade.Text = this.GetShopGrade().ToString();
        }
    }

    private void BindData()
    {
		 string strSql = "Select YX_ID,YX_Name from YX_Store";
		SqlDataReader sdr = Exc_sql.Re_dr(strSql);
        this.rblShopGrade.DataSource = sdr;
        this.rblShopGrade.DataTextField = "YX_Name";
        this.rblShopGrade.DataValueField = "YX_ID";
        this.rblShopGrade.DataBind();
        sdr.Close();
    }

    private int GetShopGrade()
    {
        string str="select YX_Shopdj from YX_Shop where YX_SHOPID="+shopId;
        return Exc_sql.YX_Execint(str);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
       	String SQl = "Update YX_Shop set YX_Shopdj=" + int.Parse(this.rblShopGrade.Text) + " where YX_SHOPID=" + shopId;	
       	Exc_sql.Executesql(SQl);
        Response.Redirect("YX_AdminShop.aspx");
    }
}
