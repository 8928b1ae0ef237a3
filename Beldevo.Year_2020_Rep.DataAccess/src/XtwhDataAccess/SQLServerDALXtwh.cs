/*
 * Provides two cleanup operations on SQL Server report tables. Each builds SQL text and runs it
 * through SqlHelper.DataBaseHelper.ExecuteNonQuery without parameters or a result. One zeroes two
 * value columns across j2_6. The other deletes rows belonging to merged schools from the j2 tables
 * and jtable_data_state.
 */
using System.Text;
using IxvoLia.Model;
using System.Data.SqlClient;
using IxvoLia.DataAccess;
using Beldevo.Year_2020_Rep.DataAccess.Xtwh;

namespace XtwhDataAccess
{
    public partial class SQLServerDALXtwh:IXtwhDataAccess
    {
        /// <summary>
        /// The UPDATE has no WHERE clause, so every row of j2_6 is reset, whatever its dwdm.
        /// </summary>
        public void ClearJ2_6ErrorData()
        {
            string strSql = "UPDATE j2_6 SET j_zmzjs_gdzcjz=0,j_zmzjs_wxzcjz=0;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// 删除合并学校学校数据
        /// </summary>
        public void ClearMergedSchoolData()
        {
            // All ten DELETE statements are joined with semicolons into one batch sent in a single
            // call.
            StringBuilder strSql = new StringBuilder();
            //删除掉所有已被合并的学校数据，请确认学校数据表（schoolinfo）已经更新至最新，且已合并的学校的字段（ZXXXXDM）设置为合并到的学校代码
            strSql.Append("DELETE j FROM j2_1 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            // A school keeps its rows when ZXXXXDM is NULL, empty or equal to its own XXDM.
            strSql.Append("DELETE j FROM j2_2 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_2f j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_3 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_3f j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_4 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_5 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_6 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM j2_7 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            strSql.Append("DELETE j FROM jtable_data_state j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
        }
    }
}
