using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace ChangeHope
{
    /// <summary>
    /// 数据库操作：con 由页面在 Open/Close 之间交给 SqlDataAdapter，其余方法各用自己的连接
    /// </summary>
    public class YX_sql
    {
        public SqlConnection con = NewConnection();

        public static SqlConnection NewConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["YXShop"].ConnectionString);
        }

        public void Open()
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
        }

        public void Close()
        {
            con.Close();
        }

        //执行语句，出错时输出错误信息
        public void YX_ExecSql(string sql)
        {
            try
            {
                Executesql(sql);
            }
            catch (Exception ex)
            {
                HttpContext.Current.Response.Write(ex.Message);
            }
        }

        public void Executesql(string sql)
        {
            using (SqlConnection conn = NewConnection())
            {
                conn.Open();
                new SqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        //关闭阅读器时关闭其连接
        public SqlDataReader Re_dr(string sql)
        {
            SqlConnection conn = NewConnection();
            conn.Open();
            return new SqlCommand(sql, conn).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public object YX_GetObj(string sql)
        {
            using (SqlConnection conn = NewConnection())
            {
                conn.Open();
                return new SqlCommand(sql, conn).ExecuteScalar();
            }
        }

        public int YX_Execint(string sql)
        {
            object obj = YX_GetObj(sql);
            return obj == null || obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
        }
    }
}
