/*
 * Reads aggregate base figures from jb and from other data tables, and zeroes a block of j2_1
 * columns for selected rows. The aggregate readers build SUM queries grouped by lsgxdm and
 * reserved and label the output with the requested region code. Every reader returns null when no
 * rows come back. SelectData_nodj runs on the caller's ConnectionBase.InnerConnection; the other
 * methods use SqlHelper.DataBaseHelper's own connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml.Linq;

using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Common;


namespace Beldevo.Year_2017_Rep.DataAccess.Zbinfor
{
    public partial class SqlServerDALZb : IDALZb
    {
        /// <summary>
        /// 查询基本数据和调整系数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public  DataTable SelectJB(string dqdm)
        {
            string sql1 = string.Empty;
            // A null or empty code, or "00", sums every jb row. Any other code sums the rows whose
            // dqdm starts with it, while the output dqdm column shows the requested code.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql1 = string.Format(@"select '{0}' AS dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ggczpxzc) as j_zjs_ggczpxzc,sum(j_zjs_ggczbfjy) as j_zjs_ggczbfjy from jb", SqlValue(dqdm));
                sql1 += string.Format(" where dqdm LIKE '{0}%' GROUP BY lsgxdm,reserved", SqlValue(dqdm));
            }
            else
            {
                sql1 = @"select '00' AS dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ggczpxzc) as j_zjs_ggczpxzc,sum(j_zjs_ggczbfjy) as j_zjs_ggczbfjy from jb GROUP BY lsgxdm,reserved";
            }


            // The four summed columns are the only figures returned besides the grouping keys.
            DataTable dtjb = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql1);

            if (dtjb == null || dtjb.Rows.Count == 0)
                return null;
            return dtjb;

        }

        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            // Each requested column becomes " sum(x) as x", comma-separated; for example [a,b]
            // gives " sum(a) as a,  sum(b) as b". The list must not be empty, or the SELECT ends
            // with a dangling comma.
            for (int i = 0; i < var.Count; i++)
            {
                str02 += string.Format(" sum({0}) as {0}",var[i]);
                if (i != var.Count - 1)
                    str02 += ", ";
            }

            if (dqdm == "00")
            {
                sql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.dbo.{2} ", str02, SqlHelper.DBDataName, tablename);
                // lsgxdm is a prefix filter. Null applies no filter, while an empty string becomes
                // LIKE '%' and matches every non-null lsgxdm.
                if (lsgxdm != null)
                {
                    sql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.dbo.{2} where lsgxdm like '{3}%' ", str02, SqlHelper.DBDataName, tablename, SqlValue(lsgxdm));
                }
            }
            else
            {
                sql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.dbo.{3} where dqdm like '{4}%' ", SqlValue(dqdm), str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm));

                if (lsgxdm != null)
                {
                    sql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.dbo.{3} where dqdm  like '{4}%' and lsgxdm like '{5}%' ", SqlValue(dqdm), str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm), SqlValue(lsgxdm));
                }
            }

            // Each query variant above ends with a space, so GROUP BY can be appended directly.
            sql += string.Format("group by lsgxdm,reserved");

            // Runs on the caller's connection, so the read takes part in whatever session or
            // transaction that connection holds.
            DataTable dtz1fx_1 = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

            if (dtz1fx_1 == null || dtz1fx_1.Rows.Count == 0)
                return null;

            return dtz1fx_1;
        }

        /// <summary>
        /// 获取基本数据和调整系数，乡村按照100:0系数获取
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string xjdqdm,bool isXiangji)
        {
            string sql1 = string.Empty;
            // xjdqdm must be at least six characters long, since Substring(2, 4) reads characters
            // 3 to 6. When characters 3 to 6 are all zeros, or characters 5 and 6 are zeros, every
            // jb row whose dqdm starts with the first six characters is read.
            if (xjdqdm.Substring(2, 4) == "0000")
            {
                sql1 = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", SqlValue(xjdqdm.Substring(0, 6)));

            }
            else if (xjdqdm.Substring(4, 2) == "00")
            {
                sql1 = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", SqlValue(xjdqdm.Substring(0, 6)));

            }
            else
            {
                // Otherwise only rows whose dqdm equals exactly the first six characters are read.
                sql1 = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' ", SqlValue(xjdqdm.Substring(0, 6)));
            }

            DataTable dtz1fx_1 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql1);

            if (dtz1fx_1 == null || dtz1fx_1.Rows.Count == 0)
                return null;
            return dtz1fx_1;

        }
        /// <summary>
        /// 调整944本科以上高校专职教师数情况表的经费单位统计系数
        /// </summary>
        public void Updatej2_1xxlb941(string dbname=null)
        {
            // Sets every listed j_sl_* and *_avg column of j2_1 to 0 for rows whose dwdm ends in
            // 'X'. A dbname qualifies the table as dbname.dbo.j2_1; null uses the connection's
            // current database.
            string sql = "UPDATE  " + (dbname == null ? "" : dbname+".dbo.") + @"j2_1 set 
                              j_sl_nczzjzg=0,
                              j_sl_ncjxry=0,
                              j_sl_nmzzjzg=0,
                              j_sl_nmjxry=0,
                              j_sl_nmbzwry=0,
                              j_sl_nmltxry=0,
                              j_sl_ncxss=0,
                              j_sl_ncgz=0,
                              j_sl_nccz=0,
                              j_sl_ncxx=0,
                              j_sl_ncsbjd=0,
                              j_sl_ncgzsbjd=0,
                              j_sl_ncczsbjd=0,
                              j_sl_ncxxsbjd=0,
                              j_sl_ncjsxs=0,
                              j_sl_ncgzjsxs=0,
                              j_sl_ncczjsxs=0,
                              j_sl_ncxxjsxs=0,
                              j_sl_nmxss=0,
                              j_sl_nmgz=0,
                              j_sl_nmcz=0,
                              j_sl_nmxx=0,
                              j_sl_nmsbjd=0,
                              j_sl_nmgzsbjd=0,
                              j_sl_nmczsbjd=0,
                              j_sl_nmxxsbjd=0,
                              j_sl_nmjsxs=0,
                              j_sl_nmgzjsxs=0,
                              j_sl_nmczjsxs=0,
                              j_sl_nmxxjsxs=0,
                              j_sl_nmcqjzmj=0,
                              j_sl_jxjfzyf=0,
                              j_sl_xzbgyf=0,
                              j_sl_shyf=0,
                              j_sl_nmfcqjzmj=0,
                              j_sl_fcqjxjfzyf=0,
                              j_sl_nmwfmj=0,
                              j_sl_djwfmj=0,
                              j_sl_ts=0,
                              j_sl_nmgdzczz=0,
                              j_sl_fwjzw=0,
                              j_sl_tysb=0,
                              j_sl_zysb=0,
                              j_sl_wwhclp=0,
                              j_sl_tsda=0,
                              j_sl_jjyj=0,
                              j_sl_wxzc=0,
                              j_sl_ffqrzxlxsrs=0,
                              j_sl_fdqpxrs=0,
                              jzg_avg=0,
                              zrjs_avg=0,
                              xss_avg=0,
                              gzxss_avg=0,
                              czxss_avg=0,
                              xxxss_avg=0,
                              sbjd_avg=0,
                              sbjdgz_avg=0,
                              sbjdcz_avg=0,
                              sbjdxx_avg=0,
                              jsxs_avg=0,
                              jsxsgz_avg=0,
                              jsxscz_avg=0,
                              jsxsxx_avg=0 WHERE   SUBSTRING(dwdm,LEN(dwdm),1)='X'";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

    }
}
