/*
 * Builds MySQL SELECT text over a caller-named table joined to schoolinfo and regioninfo, runs it
 * through SqlHelper.DataBaseHelper.GetDataTable with no parameters, and returns the resulting
 * DataTable, or null when the table name is null or empty. Each query opens with "set @rownum =
 * 0;" and increments @rownum per row, so every call numbers its rows from 1. Filters are appended
 * as text: a region-code prefix match, skipped for empty or "00", and OR-groups of lsgxdm and
 * xxlbdm codes, each value passed through EscapeSql first. The methods share no state, so calls
 * can come in any order.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Beldevo.DataAccess.Ksxx
{
    public class MySqlDALKsxx : IDALKsxx
    {
        /// <summary>
        /// Doubles each backslash and each single quote so the value can sit inside a '...' literal
        /// in MySQL, e.g. ab'c becomes ab''c and a\b becomes a\\b; null stays null, which
        /// string.Format then writes as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        public DataTable SelectFeiXueXiao(string tableName, string dqdm)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            // Non-school units are matched to regioninfo by their unit code (r.dqdm = j.dwdm), so
            // the region name also fills the dwmc column.
            string sql = string.Format("set @rownum = 0;select j.*,r.dqmc,r.dqmc as dwmc,(@rownum := @rownum + 1) as rownum from  {0} j join regioninfo r on r.dqdm=j.dwdm  ", tableName);
            // "00" and empty mean no region filter; otherwise e.g. "22" adds like '22%', keeping
            // every dqdm that starts with 22.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format("  where j.dqdm like '{0}%'", EscapeSql(dqdm));
            }
            sql += " order by j.dqdm asc,j.dwdm asc ";
            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return table;
        }

        public DataTable SelectXueXiao(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            // Keeps rows whose zxxcfxxlb is 0 or equals the school's category in schoolinfo; since
            // WHERE is already open, every later filter starts with "and".
            string sql = string.Format("set @rownum = 0;select j.*,(@rownum := @rownum + 1) as rownum,s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0}  j join schoolinfo s  on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ", tableName);
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSql(dqdm));
            }

            // The first code opens a bracket with "and", the rest join with "or", and the bracket
            // closes after the loop, e.g. {"1","2"} gives and (s.lsgxdm='1' or s.lsgxdm='2');
            // these filters test schoolinfo columns, not the table's own.
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.lsgxdm='{0}'", EscapeSql(lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.lsgxdm='{0}'", EscapeSql(lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {

                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxlbdm='{0}'", EscapeSql(xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxlbdm='{0}'", EscapeSql(xxlbdmArray[i]));
                    }
                }
                sql += ")";
            }

            sql += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return table;
        }

        /// <summary>
        /// 查询（查分前）
        /// </summary>
        public DataTable SelectGJCFandZXXCF(string tableName, string dqdm)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            // Keeps rows where either gjcf or zxxcf exceeds 1, and filters region on originaldqdm;
            // with no ORDER BY, row order and rownum follow whatever order MySQL returns.
            string sql = string.Format("set @rownum = 0;select *,(@rownum := @rownum + 1) as rownum from {0} where  (gjcf>1 or zxxcf>1) ", tableName);
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and originaldqdm like '{0}%'", EscapeSql(dqdm));
            }
            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return table;
        }

        public DataTable SelectGJCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian = false)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sql = string.Empty;
             //查分前
            if (IsChaiFenQian)
            {
                // Before the split: rows with gjcf at most 1, region joined on the table's own
                // dqdm.
                sql = string.Format("set @rownum = 0;select j.*,s.xxmc as dwmc,r.dqmc,(@rownum := @rownum + 1) as rownum from {0} j join schoolinfo s   on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where j.gjcf<=1  ", tableName);
            }
            else//查分后
            {
                // After the split: rows with gjcf above 1, with sourcelsgxdm and sourcedqdm
                // exposed as lsgx and dqdm and the region name taken from sourcedqdm; the region
                // filter below still tests the table's j.dqdm.
                sql = string.Format("set @rownum = 0;select j.*,j.sourcelsgxdm as lsgx,j.sourcedqdm as dqdm, s.xxmc as xxmc,r.dqmc,(@rownum := @rownum + 1) as rownum from {0} j join schoolinfo s   on s.xxdm=j.dwdm join regioninfo r on r.dqdm=j.sourcedqdm where j.gjcf>1  ", tableName);
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSql(dqdm));
            }

            // Same bracketed OR-group as in SelectXueXiao, but here the codes are tested against
            // the table's own lsgxdm and xxlbdm columns.
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.lsgxdm='{0}'", EscapeSql(lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.lsgxdm='{0}'", EscapeSql(lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {

                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.xxlbdm='{0}'", EscapeSql(xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.xxlbdm='{0}'", EscapeSql(xxlbdmArray[i]));
                    }
                }
                sql += ")";
            }

            // Rows sort by region, then lsgxdm, then category; rownum is assigned as rows are
            // produced, so it need not follow this final order.
            sql += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

            return table;
        }

        /// <summary>
        /// 查询他们学校(参训单位转学校参加，除了校内专科)
        /// </summary>
        /// <returns></returns>
        public DataTable SelectZXXCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian = false)
        {
            DataTable table = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sql = string.Empty;
            if (IsChaiFenQian)//查分前
            {
                // Before the split: rows with a nonzero zxxcfxxlb equal to the table's own xxlbdm;
                // the region name comes through schoolinfo.dqdmall, and xxlb is reported from
                // zxxcfxxlb.
                sql = string.Format("set @rownum = 0;select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc,(@rownum := @rownum + 1) as rownum from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and j.xxlbdm=j.zxxcfxxlb) ", tableName);
            }
            else//查分后
            {
                // After the split: nonzero zxxcfxxlb that differs from the school's category in
                // schoolinfo, so the two branches test different xxlbdm columns.
                sql = string.Format("set @rownum = 0;select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc,(@rownum := @rownum + 1) as rownum from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and s.xxlbdm<>j.zxxcfxxlb) ", tableName);
            }            
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSql(dqdm));
            }
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.lsgxdm='{0}' ", EscapeSql(lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.lsgxdm='{0}' ", EscapeSql(lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {

                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.xxlbdm='{0}' ", EscapeSql(xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.xxlbdm='{0}' ", EscapeSql(xxlbdmArray[i]));
                    }
                }
                sql += ")";
            }
            sql += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";

            table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return table;
        }
    }
}
