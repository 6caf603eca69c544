using System.Data;
using System.Data.SqlClient;

namespace ChangeHope
{
    public class ChangHope_DB
    {
        public DataSet Db_ds(string sql, string table)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = YX_sql.NewConnection())
            {
                new SqlDataAdapter(sql, conn).Fill(ds, table);
            }
            return ds;
        }
    }
}
