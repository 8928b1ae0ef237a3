/*
 * Builds SELECT queries over a table whose name the caller passes in, and returns the result as a
 * DataTable from SqlHelper.DataBaseHelper.GetDataTable. Every method returns null without querying
 * when tableName is null or empty, and the table name is inserted as it stands. Optional filters
 * are appended in a fixed order: a dqdm prefix match, skipped for empty or "00", then lsgxdm and
 * xxlbdm arrays as parenthesised OR groups, and most queries end with an ORDER BY. Each query text
 * first sets @rownum to 0 and increments it per row to produce a rownum column.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;


namespace Beldevo.DataAccess.Ksxx
{
    /// <summary>
    /// 高级重复
    /// </summary>
    public class SqlServerDALKsxx : IDALKsxx
    {
        /// <summary>
        /// Selects rows whose gjcf or zxxcf is above 1, with no joins and no ORDER BY. The dqdm
        /// filter here applies to originaldqdm.
        /// </summary>
        public DataTable SelectGJCFandZXXCF(string tableName, string dqdm)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sqlText = string.Format("set @rownum = 0;select *,(@rownum := @rownum + 1) as rownum from {0} where  (gjcf>1 or zxxcf>1) ", tableName);
            // The prefix match keeps all codes under a region; for example, dqdm "12" adds
            // originaldqdm like '12%'.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlText += string.Format(" and originaldqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText);


            return dt;

        }
        /// <summary>
        /// 高级重复
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdmArray"></param>
        /// <param name="xxlbdmArray"></param>
        /// <param name="IsChaiFenQian"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectGJCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sqlText = string.Empty;
            // With IsChaiFenQian true, the query keeps rows with gjcf<=1 and joins regioninfo on
            // j.dqdm. With false, it keeps gjcf>1, joins regioninfo on sourcedqdm, and returns
            // sourcelsgxdm and sourcedqdm under the names lsgx and dqdm. In both cases the later
            // filters still test the table's own j.dqdm, j.lsgxdm and j.xxlbdm.
            if (IsChaiFenQian)
            {
                sqlText = string.Format("set @rownum = 0;select j.*,s.xxmc as dwmc,r.dqmc,(@rownum := @rownum + 1) as rownum from {0} j " +
                    "join schoolinfo s   on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where j.gjcf<=1  ", tableName);
            }
            else
            {
                sqlText = string.Format("set @rownum = 0;select j.*,j.sourcelsgxdm as lsgx,j.sourcedqdm as dqdm, s.xxmc as xxmc,r.dqmc,(@rownum := @rownum + 1) as rownum from {0} j " +
                    "join schoolinfo s   on s.xxdm=j.dwdm join regioninfo r on r.dqdm=j.sourcedqdm where j.gjcf>1  ", tableName);
            }
            //地区代码不为空，且不为全部
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlText += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            //隶属关系代码不为空
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                // The first code opens the group and the rest add OR terms; for example, {"a","b"}
                // appends " and (j.lsgxdm='a' or j.lsgxdm='b')". The parentheses stop the OR terms
                // from escaping the preceding AND conditions.
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlText += string.Format(" and (j.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    }
                    else
                    {
                        sqlText += string.Format(" or j.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    }
                }
                // Closes the group opened by the first code. The Length check above means it is
                // appended only after an opening parenthesis.
                sqlText += ")";
            }
            //学校类别代码不为空
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlText += string.Format(" and (j.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    }
                    else
                    {
                        sqlText += string.Format(" or j.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    }
                }
                sqlText += ")";
            }
            // Sorts by j.dqdm, j.lsgxdm and j.xxlbdm.
            sqlText += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText);


            return dt;
        }

        /// <summary>
        /// Keeps rows with gjcf&lt;=1 whose zxxcfxxlb is 0 or equals the school's xxlbdm. Unlike
        /// SelectGJCF, the lsgxdm and xxlbdm filters test the joined schoolinfo columns, not the
        /// table's own.
        /// </summary>
        public System.Data.DataTable SelectXueXiao(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sqlText = string.Format("set @rownum = 0;select j.*,(@rownum := @rownum + 1) as rownum,s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0}  j  join schoolinfo s" +
                "  on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm" +
                " where j.gjcf<=1 and (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ", tableName);
            //地区代码不为空，且不为全部
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlText += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            ////隶属关系代码不为空
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlText += string.Format(" and (s.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    }
                    else
                    {
                        sqlText += string.Format(" or s.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    }
                }
                sqlText += ")";
            }

            //学校类别代码不为空
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlText += string.Format(" and (s.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    }
                    else
                    {
                        sqlText += string.Format(" or s.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    }
                }
                sqlText += ")";
            }
            sqlText += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText);


            return dt;
        }

        /// <summary>
        /// Joins regioninfo on j.dwdm and has no other conditions. So the dqdm filter starts the
        /// clause with WHERE instead of AND, and it is the only filter.
        /// </summary>
        public System.Data.DataTable SelectFeiXueXiao(string tableName, string dqdm)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sqlText = string.Format("set @rownum = 0;select j.*,r.dqmc,r.dqmc as dwmc,(@rownum := @rownum + 1) as rownum from  {0} j join regioninfo r on r.dqdm=j.dwdm  ", tableName);

            //地区代码不为空，且不为全部
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlText += string.Format("  where j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }

            sqlText += " order by j.dqdm asc,j.dwdm asc ";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText);


            return dt;

        }

        /// <summary>
        /// Both branches keep rows with a nonzero zxxcfxxlb and join regioninfo through s.dqdmall.
        /// With IsChaiFenQian true, the table's own xxlbdm must equal zxxcfxxlb. With false, the
        /// school's xxlbdm must differ from it.
        /// </summary>
        public System.Data.DataTable SelectZXXCF(string tableName, string dqdm, string[] lsgxdmArray, string[] xxlbdmArray, bool IsChaiFenQian = false)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sqlText = string.Empty;
            if (IsChaiFenQian)
            {
                sqlText = string.Format("set @rownum = 0;select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc,(@rownum := @rownum + 1) as rownum from " +
                    " {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and j.xxlbdm=j.zxxcfxxlb) ", tableName);
            }
            else
            {
                sqlText = string.Format("set @rownum = 0;select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc,(@rownum := @rownum + 1) as rownum from " +
                    " {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm " +
                    "where (j.zxxcfxxlb<>0 and s.xxlbdm<>j.zxxcfxxlb) ", tableName);
            }

            //地区代码不为空，且不为全部
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlText += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }

            ////隶属关系代码不为空
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlText += string.Format(" and (j.lsgxdm='{0}' ", EscapeSqlValue(lsgxdmArray[i]));
                    }
                    else
                    {
                        sqlText += string.Format(" or j.lsgxdm='{0}' ", EscapeSqlValue(lsgxdmArray[i]));
                    }
                }
                sqlText += ")";
            }

            //学校类别代码不为空
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlText += string.Format(" and (j.xxlbdm='{0}' ", EscapeSqlValue(xxlbdmArray[i]));
                    }
                    else
                    {
                        sqlText += string.Format(" or j.xxlbdm='{0}' ", EscapeSqlValue(xxlbdmArray[i]));
                    }
                }
                sqlText += ")";
            }

            sqlText += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlText);


            return dt;
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so a code stays inside its quoted literal. Null is returned as
            // null and formats as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }

}
