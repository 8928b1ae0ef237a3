/*
 * Resets and recomputes j_sl_nmltxry in j2_1 for units whose jtable_data_state has zxxcfmode '1'.
 * It does this with five T-SQL UPDATE ... FROM statements sent as one batch. Each statement reads
 * values that earlier ones wrote, so their order is part of the result. A caller may pass a
 * transaction to join the batch to other work; otherwise it runs on its own.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    /// <summary>
    /// SQL Server form of SqliteDALCode's statements (T-SQL UPDATE ... FROM for the multi-table
    /// updates); databaseName, when given, prefixes the tables as databaseName.dbo.
    /// </summary>
    public partial class SqlServerDALCode : IDALCode
    {
        public int Update_j_sl_nmltxry(DbTransaction trans = null, string databaseName = "")
        {
            // Unlike Prefix in the other part of this class, an empty name leaves the tables
            // unqualified instead of adding dbo.
            string db = string.IsNullOrEmpty(databaseName) ? string.Empty : databaseName + ".dbo.";
            StringBuilder sb = new StringBuilder();
            // The first two statements zero categories '413' and '61' where the matching j2_3 row
            // has both j_hj_lxf and j_hj_txf at 0.
            sb.AppendFormat("UPDATE a SET a.j_sl_nmltxry='0' FROM {0}j2_1 a,{0}j2_3 b,{0}jtable_data_state c\r\n" +
                            "WHERE a.dwdm = b.dwdm AND b.dwdm = c.dwdm AND a.zxxcfxxlb = b.zxxcfxxlb AND c.zxxcfmode = '1' \r\n" +
                            "AND b.j_hj_lxf = 0 AND b.j_hj_txf = 0 AND a.zxxcfxxlb = '413' AND a.j_sl_nmltxry!=0;", db);
            sb.AppendFormat("UPDATE a SET a.j_sl_nmltxry='0' FROM {0}j2_1 a,{0}j2_3 b,{0}jtable_data_state c\r\n" +
                            "WHERE a.dwdm=b.dwdm AND b.dwdm=c.dwdm AND a.zxxcfxxlb=b.zxxcfxxlb AND c.zxxcfmode='1' \r\n" +
                            "AND b.j_hj_lxf=0 AND b.j_hj_txf=0 AND a.zxxcfxxlb='61' AND a.j_sl_nmltxry!=0;", db);
            // By now '413' may already be zero, so with 412 at 10, 411 becomes 10.
            sb.AppendFormat("UPDATE a SET a.j_sl_nmltxry=b.j_sl_nmltxry-c.j_sl_nmltxry FROM {0}j2_1 a,{0}j2_1 b,{0}j2_1 c \r\n" +
                            "WHERE a.dwdm=b.dwdm AND b.dwdm=c.dwdm AND a.zxxcfxxlb='411' AND b.zxxcfxxlb='412'\r\n" +
                            "AND c.zxxcfxxlb='413' AND a.dwdm IN (SELECT s.dwdm FROM {0}jtable_data_state s,{0}j2_3 t \r\n" +
                            "WHERE s.dwdm=t.dwdm AND s.zxxcfmode='1' AND t.j_hj_lxf=0 AND t.j_hj_txf=0 AND t.zxxcfxxlb='413');", db);
            sb.AppendFormat("UPDATE a SET a.j_sl_nmltxry=b.j_sl_nmltxry-c.j_sl_nmltxry FROM {0}j2_1 a,{0}j2_1 b,{0}j2_1 c \r\n" +
                            "WHERE a.dwdm=b.dwdm AND b.dwdm=c.dwdm AND a.zxxcfxxlb='413' AND b.zxxcfxxlb='414'\r\n" +
                            "AND c.zxxcfxxlb='61' AND a.dwdm IN (SELECT s.dwdm FROM {0}jtable_data_state s,{0}j2_3 t \r\n" +
                            "WHERE s.dwdm=t.dwdm AND s.zxxcfmode='1' AND t.j_hj_lxf=0 AND t.j_hj_txf=0 AND t.zxxcfxxlb='61');", db);
            // Overwrites 411 for every mode '1' unit, using the 413 value just recomputed: 415 at
            // 20, 61 at 0 and 413 at 5 give 411 as 15.
            sb.AppendFormat("UPDATE a SET a.j_sl_nmltxry=b.j_sl_nmltxry-c.j_sl_nmltxry-d.j_sl_nmltxry FROM {0}j2_1 a,{0}j2_1 b,{0}j2_1 c,{0}j2_1 d \r\n" +
                            "WHERE a.dwdm=b.dwdm AND b.dwdm=c.dwdm AND c.dwdm=d.dwdm AND a.zxxcfxxlb='411' AND b.zxxcfxxlb='415'\r\n" +
                            "AND c.zxxcfxxlb='61' AND d.zxxcfxxlb='413' AND a.dwdm IN (SELECT dwdm FROM {0}jtable_data_state WHERE zxxcfmode='1');", db);
            // Returns the count DataBaseHelper reports for the whole batch.
            if (trans == null)
            {
                return DataBaseHelper.ExecuteNonQuery(CommandType.Text, sb.ToString());
            }
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString());
        }
    }
}
