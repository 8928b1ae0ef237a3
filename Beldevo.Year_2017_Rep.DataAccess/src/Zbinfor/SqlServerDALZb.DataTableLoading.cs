/*
 * Builds text SQL over report tables, runs it through SqlHelper.DataBaseHelper and returns
 * DataTables or scalar values. The table name's prefix picks the query shape. z7 and z14 tables
 * join schoolinfo on dwdm=xxdm to add xxmc. z8, z9 and z10 tables join regioninfo on dwdm=dqdm and
 * expose dqmc as xxmc. Any other table is read or summed directly. A region code of "00" drops the
 * dqdm filter, and any other code filters by prefix or exact match. SqlValue doubles quotes in
 * values placed inside literals, and GetXianAttributeCondition turns separated attribute lists
 * into a WHERE fragment that IsMatchedXian and the query builders in the other partial files
 * append.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using IxvoLia.Model;



namespace Beldevo.Year_2017_Rep.DataAccess.Zbinfor
{
    public partial class SqlServerDALZb : IDALZb
    {
        /// <summary>
        /// 加载相应的数据表
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        private void LoadDatable_z7orz14DataBylsgxsm(string tableDBName, string dqdm, StringBuilder sb, string lsjbdm)
        {
            // Appends nothing unless lsjbdm has non-blank text, and the caller must already have
            // written the SELECT and JOIN into sb. The lsjbdm test is always added first, and then
            // at most one LSGXDM clause, chosen by the exact table name and lsjbdm pair.
            if (lsjbdm != null && lsjbdm.Trim().Length > 0)
            {
                // For "00" the caller wrote no WHERE, so this clause has to open one. Any other
                // code already has a WHERE on dqdm, so the clause continues it with "and".
                if (dqdm == "00")
                {
                    sb.AppendFormat(" where j.lsjbdm='{0}' ", SqlValue(lsjbdm));
                }
                else
                {
                    sb.AppendFormat(" and j.lsjbdm='{0}'", SqlValue(lsjbdm));
                }
                // The table-name checks use case-sensitive string equality, so only these exact
                // lowercase names match. A pair with no entry leaves the filter at lsjbdm alone.
                // Example: "z14_1" with lsjbdm "1" appends " and j.lsjbdm='1'" and then " and
                // (s.LSGXDM=11 or s.LSGXDM=12)".
                if (tableDBName == "z14" && lsjbdm == "1")
                {
                    sb.AppendFormat("  and (s.LSGXDM=11 or  s.LSGXDM=12 or s.LSGXDM=14)");
                }
                if (tableDBName == "z14" && lsjbdm == "2")
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or  s.LSGXDM=22 or s.LSGXDM=24)");
                }
                if (tableDBName == "z14_2" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=14 or s.LSGXDM=24)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21 or s.LSGXDM=12 or s.LSGXDM=22)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "1")
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=12)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "2")
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or s.LSGXDM=22)");
                }

                if (tableDBName == "z14_1_1" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21)");
                }

                if (tableDBName == "z14_1_2" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=12 or s.LSGXDM=22)");
                }
            }
        }


        /// <summary>
        /// 查询出相应进度的数据库中的所有数据
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            StringBuilder sb = new StringBuilder();
            // The prefix tests use a lowercased copy, but the original tableDBName is the text
            // written into the FROM clause.
            string tableDBName01 = tableDBName.ToLower();
            if (tableDBName01.StartsWith("z7") || tableDBName01.StartsWith("z14"))
            {
                // "00" means no region filter. The helper is called right after the SELECT so
                // that, when lsjbdm is given, it opens the WHERE clause itself.
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // The dwdm condition below is appended after whatever the helper wrote, so the
                    // order of these two calls decides how the clauses chain.
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", SqlValue(dwdm));
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // A prefix LIKE returns every row whose dqdm starts with the given code, so a
                    // short code also pulls in all longer codes that begin with it.
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", SqlValue(dqdm));
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", SqlValue(dwdm));
                    }
                }
                // School-joined results are ordered by unit code.
                sb.AppendFormat(" order by j.dwdm ");
            }
            else if (tableDBName01.StartsWith("z8") || tableDBName01.StartsWith("z9") || tableDBName01.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    // Regional tables take their display name from regioninfo.dqmc and rename it
                    // xxmc, so callers get the same column name as the school branch.
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        // In this branch lsjbdm is written without quotes, so it is compared as a
                        // number.
                        sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", SqlValue(dwdm));
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", SqlValue(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", SqlValue(dwdm));
                    }
                }
                // Regional results are ordered by region code instead of unit code.
                sb.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // Tables outside the z7 to z10 and z14 families have no join. Whether dwdm is
                // given decides between one unit's rows and rows tied to no unit.
                sb.AppendFormat("select * from {0} ", tableDBName);
                if (!string.IsNullOrEmpty(dwdm))
                {
                    // With a dwdm, dqdm is matched as a prefix and the unit is pinned exactly.
                    sb.AppendFormat(" WHERE dqdm like '{0}%'", SqlValue(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    sb.AppendFormat(" and dwdm='{0}'", SqlValue(dwdm));

                    // Ordering by xuhao is added only when dqdm is exactly nine characters;
                    // shorter codes return rows in whatever order the server chooses.
                    if (dqdm.Length == 9)
                    {
                        sb.AppendFormat(" order by xuhao");
                    }
                }
                else
                {
                    // Without a dwdm, only rows of exactly this region whose dwdm is null or empty
                    // are read, ordered by xuhao.
                    sb.AppendFormat(" WHERE dqdm='{0}'", SqlValue(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }

                    sb.AppendFormat(" and (dwdm is null or dwdm='')");

                    sb.AppendFormat(" order by xuhao");
                }
            }

            // Returns whatever GetDataTable produces; unlike several sibling readers, this method
            // does not turn an empty result into null.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }


        #region 存取教育部录入数据值
        /// <summary>
        /// 保存教育部的录入数据值
        /// </summary>
        /// <param name="value"></param>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            //检验数据表是否存在
            string sql = "select count(*) from appvar where KeyName='z00' ";
            // Counts existing 'z00' keys so that the method can choose INSERT or UPDATE. Repeated
            // calls therefore update the stored value instead of adding rows.
            int count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            string insertSql = string.Empty;
            if (count == 0)
            {
                // The double is formatted by string.Format with the current culture and embedded
                // as a quoted literal.
                insertSql = string.Format(@"insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                insertSql = string.Format(@"update appvar set Value='{0}' where KeyName='z00' ", value);
            }
            // Runs on SqlHelper's default connection, outside any caller transaction.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, insertSql);
        }

        /// <summary>
        /// 获取paramid的值
        /// </summary>
        /// <returns></returns>
        public double GetZ1JiaoYuBuLuRuShuJu()
        {
            string sql = @"select value from appvar where keyname='z00' ";
            // Reads the single value stored under 'z00' by SaveJiaoYuBuLuRuShuJu.
            object value = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql);
            if (value != null && value != DBNull.Value)
            {
                return Convert.ToDouble(value);
            }
            return 0;
        }

        #endregion


        /// <summary>
        /// 获取行政区划的数据
        /// </summary>
        /// <returns></returns>
        public DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm)
        {
            StringBuilder sb = new StringBuilder();
            string tableDBName01 = tableDBName.ToLower();
            // Each code in dqdmsArray becomes one prefix LIKE test, and the tests are joined with
            // or inside one parenthesised group.
            if (tableDBName01.StartsWith("z7") || tableDBName01.StartsWith("z14"))
            {
                sb.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    sb.AppendFormat(" j.dqdm like '{0}%' or", SqlValue(dqdm));
                }
                // Cutting two characters removes the trailing "or" of the last term, which relies
                // on dqdmsArray having at least one entry. Example with {"A","B"}: "where ( j.dqdm
                // like 'A%' or j.dqdm like 'B%'  ) ".
                sb.Length -= 2;
                sb.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }

                sb.AppendFormat(" order by j.dwdm ");

            }
            else if (tableDBName01.StartsWith("z8") || tableDBName01.StartsWith("z9") || tableDBName01.StartsWith("z10"))
            {
                sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    sb.AppendFormat(" j.dqdm like '{0}%' or", SqlValue(dqdm));
                }
                // Same two-character trim of the final "or" as in the school branch.
                sb.Length -= 2;
                sb.Append(" ) ");

                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                sb.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // Counts the table's summable columns in syscolumns. A column counts when its name
                // starts with 'z' and its second character is not 'f', so zNN data columns are
                // included and zf columns are not.
                string sql = string.Format("select count(name) from syscolumns where id=object_id('{0}') AND name LIKE 'z%' AND SUBSTRING(name,2,1)<>'f' ", tableDBName);
                int number = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);

                // The result is labelled as region '00' with the requested lsjbdm, and one row
                // comes back per xuhao.
                sb.AppendFormat("select xuhao,'00' as dqdm,'{0}' as lsjbdm ", SqlValue(lsjbdm));
                // Assumes the counted columns are named z01 to zNN in sequence. With number 3 this
                // appends ",sum(z01) as z01,sum(z02) as z02,sum(z03) as z03".
                for (int i = 1; i <= number; i++)
                {
                    sb.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
                }

                sb.AppendFormat(" from {0} where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    // In this branch region codes are matched exactly rather than by prefix, and
                    // the same two-character trim follows.
                    sb.AppendFormat(" dqdm='{0}' or", SqlValue(dqdm));
                }
                sb.Length -= 2;
                sb.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and lsjbdm='{0}'", SqlValue(lsjbdm));
                }
                // Rows with levelnum 4 are left out of the totals.
                sb.AppendFormat(" and levelnum<>4 group by xuhao ");
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }


        /// <summary>
        /// 校验下级是否符合相应的县属性
        /// </summary>
        /// <returns></returns>
        public bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            // The attribute fragment is joined to an exact dqdm match with "and". The method is
            // true only when that regioninfo row exists and meets every supplied attribute; with
            // no attributes it just tests that the region exists.
            string attrWhereStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            attrWhereStr = string.IsNullOrEmpty(attrWhereStr) ? string.Format(" dqdm='{0}' ", SqlValue(dqdm)) : string.Format(" dqdm='{0}' and {1}", SqlValue(dqdm), attrWhereStr);

            string sql = string.Format("select count(*) from regioninfo where {0}", attrWhereStr);

            object value = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql);
            if (value != null && value != DBNull.Value)
            {
                // Any positive count, not only exactly one, counts as a match.
                if (Convert.ToInt32(value) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal, e.g. a'b
            // becomes a''b. A null value stays null, and string.Format renders a null argument as
            // empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a WHERE fragment from up to seven attribute arguments and returns an empty string
        /// when every argument is null or empty. Each argument is split on the separators, and each
        /// piece becomes one test. Tests from the same argument are joined with or inside
        /// parentheses, and the groups are joined with "and".
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string attrWhereStr = string.Empty;
            // Both the ASCII semicolon and the full-width semicolon separate values, and empty
            // pieces are dropped.
            string[] tempArry = new string[] { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] xzqharr = xzqh.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqharr.Length; i++)
                {
                    if (i == 0)
                    {
                        // The first value opens the group's parenthesis and later values add " or
                        // ..."; the closing parenthesis is appended after the loop.
                        attrWhereStr += string.Format("( xzqh='{0}' ", SqlValue(xzqharr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or xzqh='{0}' ", SqlValue(xzqharr[i]));
                    }
                }
                attrWhereStr += ")";
            }
            // Every later group is preceded by this check. It adds " and" only when text exists
            // and does not already end with "and", so empty arguments in between do not produce
            // doubled connectors.
            if (!string.IsNullOrEmpty(attrWhereStr))
            {
                attrWhereStr += " and";
            }

            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] sxmzarr = sxmz.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzarr.Length; i++)
                {
                    if (i == 0)
                    {
                        attrWhereStr += string.Format("( sxmz='{0}' ", SqlValue(sxmzarr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or sxmz='{0}' ", SqlValue(sxmzarr[i]));
                    }
                }
                attrWhereStr += ")";
            }
            if (!string.IsNullOrEmpty(attrWhereStr) && !attrWhereStr.EndsWith("and"))
            {
                attrWhereStr += " and";
            }

            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] gmlqarr = gmlq.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqarr.Length; i++)
                {
                    if (i == 0)
                    {
                        attrWhereStr += string.Format("( gmlq='{0}' ", SqlValue(gmlqarr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or gmlq='{0}' ", SqlValue(gmlqarr[i]));
                    }
                }
                attrWhereStr += ")";
            }
            if (!string.IsNullOrEmpty(attrWhereStr) && !attrWhereStr.EndsWith("and"))
            {
                attrWhereStr += " and";
            }


            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] bjsxarr = bjsx.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bjsxarr.Length; i++)
                {
                    if (i == 0)
                    {
                        attrWhereStr += string.Format("( bjsx='{0}' ", SqlValue(bjsxarr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or bjsx='{0}' ", SqlValue(bjsxarr[i]));
                    }
                }
                attrWhereStr += ")";
            }
            if (!string.IsNullOrEmpty(attrWhereStr) && !attrWhereStr.EndsWith("and"))
            {
                attrWhereStr += " and";
            }

            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] jjsxarr = jjsx.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxarr.Length; i++)
                {
                    if (i == 0)
                    {
                        attrWhereStr += string.Format("( jjsx='{0}' ", SqlValue(jjsxarr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or jjsx='{0}' ", SqlValue(jjsxarr[i]));
                    }
                }
                attrWhereStr += ")";
            }

            if (!string.IsNullOrEmpty(attrWhereStr) && !attrWhereStr.EndsWith("and"))
            {
                attrWhereStr += " and";
            }

            if (!string.IsNullOrEmpty(lptk))
            {
                string[] lptkarr = lptk.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptkarr.Length; i++)
                {
                    if (i == 0)
                    {
                        attrWhereStr += string.Format("( lptk='{0}' ", SqlValue(lptkarr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or lptk='{0}' ", SqlValue(lptkarr[i]));
                    }
                }
                attrWhereStr += ")";
            }
            if (!string.IsNullOrEmpty(attrWhereStr) && !attrWhereStr.EndsWith("and"))
            {
                attrWhereStr += " and";
            }


            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] dqbsarr = dqbs.Split(tempArry, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dqbsarr.Length; i++)
                {
                    if (i == 0)
                    {
                        // dqbs values are substring matches, and a row passes if any one of educ,
                        // prov, city or coun contains the value.
                        attrWhereStr += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", SqlValue(dqbsarr[i]));
                    }
                    else
                    {
                        attrWhereStr += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", SqlValue(dqbsarr[i]));
                    }
                }
                attrWhereStr += ")";
            }

            // The dangling final "and" is cut at its last occurrence. Example: xzqh "A;B" and gmlq
            // "C", with the rest empty, give "( xzqh='A'  or xzqh='B' ) and( gmlq='C' ) ".
            if (!string.IsNullOrEmpty(attrWhereStr) && attrWhereStr.EndsWith("and"))
            {
                attrWhereStr = attrWhereStr.Substring(0, attrWhereStr.LastIndexOf("and"));//去掉and
            }
            return attrWhereStr;
        }

        /// <summary>
        /// 查询相应MDB数据库中的表中的数据
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm)
        {
            // Uses the same table-family branches as LoadDataTable, but prefixes every table with
            // dataBaseName.dbo so another database on the same server can be read. lsjbdm is
            // always quoted here, and dwdm is not available as a filter.
            StringBuilder sb = new StringBuilder();
            string tableDBName01 = tableDBName.ToLower();

            if (tableDBName01.StartsWith("z7") || tableDBName01.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    // With "00" there is no region filter, so the lsjbdm clause below has to open
                    // the WHERE.
                    sb.AppendFormat("select j.*,s.xxmc from {1}.dbo.{0} j join  {1}.dbo.schoolinfo s on j.dwdm=s.xxdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" where j.lsjbdm='{0}' ", SqlValue(lsjbdm));
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,s.xxmc from {1}.dbo.{0} j join {1}.dbo.schoolinfo s on j.dwdm=s.xxdm ", tableDBName, dataBaseName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", SqlValue(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and j.lsjbdm='{0}'", SqlValue(lsjbdm));
                    }
                }
                sb.AppendFormat(" order by j.dwdm ");
            }
            else if (tableDBName01.StartsWith("z8") || tableDBName01.StartsWith("z9") || tableDBName01.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {1}.dbo.{0} j join {1}.dbo.regioninfo r on j.dwdm=r.dqdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" where j.lsjbdm='{0}' ", SqlValue(lsjbdm));
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {1}.dbo.{0} j join {1}.dbo.regioninfo r on j.dwdm=r.dqdm ", tableDBName, dataBaseName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", SqlValue(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and j.lsjbdm='{0}'", SqlValue(lsjbdm));
                    }
                }
                sb.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // Other tables are matched on the exact dqdm, with no prefix match, no dwdm test
                // and no ordering.
                sb.AppendFormat("select * from {1}.dbo.{0} ", tableDBName, dataBaseName);
                sb.AppendFormat(" WHERE dqdm='{0}'", SqlValue(dqdm));
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and lsjbdm='{0}'", SqlValue(lsjbdm));
                }
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }
    }
}
