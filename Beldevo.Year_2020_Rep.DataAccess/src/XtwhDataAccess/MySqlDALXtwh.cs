/*
 * Runs maintenance SQL through SqlHelper.DataBaseHelper, with each method building its statements
 * and sending them in a single ExecuteNonQuery call. One method zeroes two j2_6 columns; the other
 * removes a unit's rows from the j2 tables and jtable_data_state when its schoolinfo row has a
 * non-empty ZXXXXDM different from XXDM.
 */
using System.Linq;
using System.Text;
using IxvoLia.Model;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using Beldevo.Year_2020_Rep.DataAccess.Xtwh;

namespace XtwhDataAccess
{
    /// <summary>
    /// 系统维护 数据访问
    /// </summary>
    public partial class MySqlDALXtwh : IXtwhDataAccess
    {
        /// <summary>
        /// 清空附件2-6的错误数据
        /// </summary>
        public void ClearJ2_6ErrorData()
        {
            // With no WHERE clause, both columns are set to 0 on every j2_6 row.
            string sql = "UPDATE j2_6 SET j_zmzjs_gdzcjz=0,j_zmzjs_wxzcjz=0;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 清空上期合并学校数据
        /// </summary>
        public void ClearMergedSchoolData()
        {
            StringBuilder sql = new StringBuilder();
            // MySQL multi-table DELETE: for schoolinfo XXDM 'A', ZXXXXDM 'B', rows with dwdm 'A'
            // go; an empty or NULL ZXXXXDM, or one equal to 'A', keeps them.
            sql.Append("DELETE j FROM j2_1 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_2 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_2f j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_3 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_3f j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_4 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_5 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_6 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            sql.Append("DELETE j FROM j2_7 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            // Applies the same condition so state rows match the deleted data rows.
            sql.Append("DELETE j FROM jtable_data_state j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql.ToString());
        }
    
    }

}
