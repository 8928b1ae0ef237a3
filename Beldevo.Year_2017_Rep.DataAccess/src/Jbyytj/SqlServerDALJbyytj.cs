/*
 * Builds and runs SQL Server queries over the jblrdbvalidtip reason table, joined to schoolinfo,
 * regioninfo and three code tables, to page, list, count and export reason rows. Each public
 * method starts from a base select and appends one parenthesised filter fragment per non-empty
 * argument. The three private helpers escape string literals, reduce change-type codes to integers
 * and bracket a database name as those fragments are built. Paged methods build a count query
 * alongside the select, run the count first, then wrap the select in a CTE that keeps one window
 * of row_number values. The count methods can add an inner join to a named earlier-year database,
 * and return 0 for the value 无上年账套 without querying. Rows come back through
 * SqlHelper.DataBaseHelper, either as ModelJbyytj objects read one by one from a reader or as a
 * DataTable for export.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using System.Collections.ObjectModel;

using System.Linq;

namespace Beldevo.Year_2017_Rep.DataAccess.Jbyytj
{
    /// <summary>
    /// 比对原因统计数据访问(SQL Server)
    /// </summary>
    public class SqlServerDALJbyytj : IDALJbyytj
    {
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside the quoted literal it is placed
            // in, so a'b becomes a''b and the literal still ends where the format string closes
            // it. A null stays null; string.Format writes nothing for a null argument, so a null
            // jbdm produces jbdm='' in the query text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将数值条件转换为SQL数值，非数值时返回NULL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(string value)
        {
            // The parsed value is written back rather than the input text, so only digits and an
            // optional sign ever reach the SQL.
            int number;
            // For example "2" gives 2, "+1" gives 1 and "007" gives 7, while "增加", "1.5" or an
            // empty string give NULL. Callers place the result unquoted after ChangeType=. A
            // ChangeType=NULL term matches no row under SQL Server's default ANSI_NULLS setting,
            // so a non-numeric entry adds nothing to its OR group.
            return int.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// 将数据库名转换为带方括号的SQL标识符
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteDatabaseName(string name)
        {
            // The builder is used only for its quoting rule and is disposed at the end of the
            // using block.
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                // QuoteIdentifier uses the builder's default bracket prefix and suffix and doubles
                // any ] inside the name. Rep2016 becomes [Rep2016], which the count queries then
                // write as [Rep2016].dbo.schoolinfo.
                return builder.QuoteIdentifier(name);
            }
        }

        /// <summary>
        /// 根据地区、指标代码等分页加载比对原因
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dqdm"></param>
        /// <param name="nIndex"></param>
        /// <param name="perPageCount"></param>
        /// <param name="totalCount"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJbyytj> Select(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount)
        {
            // Filled in reader order below. If the query matches nothing, the collection is
            // returned empty rather than null.
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // row_number numbers the filtered rows 1..n in dqdm order as the column num. The
            // paging wrapper further down keeps a window of num values, so the alias must stay
            // num. The six joins are inner joins, so a reason row without a matching school,
            // region or code entry is left out.
            string strSql = string.Format("select row_number() over(order by reasontable.dqdm) as num, reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            // The count query repeats the same joins and the same jbdm condition. Every filter
            // below is appended to both strings in the same order, which keeps totalCount equal to
            // the number of rows the unpaged select would return.
            string strSqlCount = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));


            // The indicator code is an exact match. Null and "" both skip the filter, so every
            // indicator of the form is included.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                strSql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
                strSqlCount += string.Format(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dqdm))
            {
                // Region codes may be separated by ASCII or full-width semicolons or commas.
                // RemoveEmptyEntries drops the blanks left by doubled separators, so "11;;12"
                // gives two entries.
                string[] strArrayDqdm = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                //如果选中的地区是“教育部”，则跳出循环，不添加查询条件                
                if (!strArrayDqdm.Contains("00"))
                {
                    for (int i = 0; i < strArrayDqdm.Length; i++)
                    {
                        // Each code becomes a prefix match, so a code selects itself and every
                        // longer code under it. For example 11 matches 11, 1101 and 110105. Each
                        // entry is trimmed before escaping, so "11, 12" works.
                        strArrayDqdm[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSql(strArrayDqdm[i].Trim()));
                    }
                    // The prefix terms are ORed inside one parenthesised group, so the group as a
                    // whole is ANDed with the other conditions. "11;12" yields and
                    // (reasontable.dqdm like '11%' or reasontable.dqdm like '12%').
                    strSql += string.Format(" and ({0})", string.Join(" or ", strArrayDqdm));
                    strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayDqdm));
                }
            }

            // Only semicolons separate school-category names, so a name that contains a comma
            // stays whole.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    // Each category is an exact match on the name from the joined xxlbdminfo
                    // table, not on its code. The names are therefore compared as stored text.
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayXXLB));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayXXLB));
            }
            // The affiliation filter follows the same pattern: semicolon-separated names, each
            // trimmed, matched exactly and ORed together.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    // The match is on ls.lsgxmc, which is reached through the school's lsgxdm
                    // code.
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayLsgx));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayLsgx));
            }
            // Urban-rural classification names are handled the same way and matched against
            // cx.cxflmc.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc));
            }


            // Change types arrive here as numeric codes separated by semicolons.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // ToSqlNumber makes each entry an unquoted integer, so "1;2" gives
                    // (reasontable.ChangeType=1 or reasontable.ChangeType=2).
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }



            // Reason filters are substring matches, and several reasons widen the result through
            // OR.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The entry is wrapped in % on both sides, so 合并 becomes ChangeReason like
                    // '%合并%' and matches any reason text that contains it.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }

            // The count runs before the page query, against the same filter set but without row
            // numbering or paging.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSqlCount);
            // A null or DBNull result from the helper is read as zero rows rather than raising an
            // error.
            if (count != null && count != DBNull.Value)
            {
                // count(1) returns an int in SQL Server, so Convert.ToInt32 fits the out
                // parameter.
                totalCount = Convert.ToInt32(count);
            }
            else
            {
                totalCount = 0;
            }

            // Paging applies only for a positive page size other than Int32.MaxValue. A size of 0,
            // a negative size or Int32.MaxValue returns every matching row, and totalCount is set
            // in both cases.
            if (perPageCount > 0 && perPageCount != Int32.MaxValue)
            {
                // nIndex is a zero-based row offset, not a page number. nIndex 20 with
                // perPageCount 10 keeps num >= 21 and num < 31, so rows 21 to 30. The CTE lets the
                // outer where clause filter on the num alias, which cannot be referenced in the
                // inner query's own where clause.
                strSql = string.Format("with dt as ({0}) select * from dt where dt.num>={1} and dt.num<{2}", strSql, nIndex + 1, nIndex + 1 + perPageCount);
            }
            // The using block disposes the reader after the loop or when an exception is thrown.
            // Each Read moves to the next row before ModelJbyytj reads it.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    // The paged query adds the num column to the reason columns and the joined
                    // names that the model is built from.
                    collection.Add(new ModelJbyytj(dr));
                }
            }
            // The rows keep the order the reader returned them in.
            return collection;
        }

        /// <summary>
        /// 根据地区(地方)、指标代码等不分页加载比对原因
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dwdm"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJbyytj> SelectAllStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            // This method has no paging, so it builds no count query and no row_number column.
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The base text already contains where jbdm=..., so each filter below is appended with
            // a plain and.
            string strSql = string.Format("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));

            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // The indicator filter is an exact match on the code, as in the paged Select.
                strSql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }

            // Here the list holds unit codes rather than region codes, and it accepts the same
            // four separators.
            if (!string.IsNullOrEmpty(dwdm))
            {
                // "A,B；C" gives three unit codes. Empty pieces between doubled separators are
                // dropped.
                string[] strArrayDwdm = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (strArrayDwdm != null)
                {
                    for (int i = 0; i < strArrayDwdm.Length; i++)
                    {
                        // The match is exact on s.xxdm, which the first join ties to
                        // reasontable.dwdm. Each code therefore selects one unit's rows and does
                        // not act as a prefix.
                        strArrayDwdm[i] = string.Format("s.xxdm= '{0}'", EscapeSql(strArrayDwdm[i].Trim()));
                    }
                    // The unit terms are ORed together, so listing several units returns the rows
                    // of all of them.
                    strSql += string.Format(" and ({0})", string.Join(" or ", strArrayDwdm));
                }
            }

            // The category, affiliation and classification filters below repeat the name-based
            // exact matching used in Select.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // The change type is numeric here, as in Select, and goes through ToSqlNumber.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The change reason is matched as a substring, as in the paged methods.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            // Each bound is applied only when the nullable has a value, so either end of the range
            // can be left open.
            if (minZengJianValue.HasValue)
            {
                // ZengJian is compared with 100 times the bound, which matches the export column
                // zengjian*0.01. A bound of 5.5 gives ZengJian>=(100*5.5), so stored values of 550
                // and above pass.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound is also inclusive, so min 5 and max 10 keep stored values from
                // 500 to 1000. A minimum above the maximum returns no rows.
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // ORDER BY comes after all the filters because it must close the statement.
            strSql += " order by reasontable.dqdm ";

            // Every matching row is read, with no row numbering.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelJbyytj(dr));
                }
            }
            // An empty collection means no row matched.
            return collection;
        }

        /// <summary>
        /// 根据地区(地方)、指标代码等统计地区层级比对原因
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dqdm"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <param name="lastYearDataBase"></param>
        /// <returns></returns>
        public long GetCountRegionNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // The base text is chosen first, because the earlier-year join has to sit in the FROM
            // part, ahead of the filters appended after it.
            string strSql = string.Empty;
            //如果没有上年账套数据，就添加原有的查询条件，否则就添加包含上年账套数据库的查询条件
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // Without an earlier-year database, the count covers every reason row that passes
                // the filters.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  where jbdm='{0}' ", EscapeSql(jbdm));
            }
            else
            {
                // The test happens before any SQL is built, so this case makes no database call.
                if (lastYearDataBase == "无上年账套") //如果没有上年数据，查询结果也为0，返回0
                {
                    return 0;
                }
                // The added inner join keeps only rows whose unit code also appears in schoolinfo
                // of the named earlier-year database, so a unit absent there is not counted. {1}
                // is the bracketed name from QuoteDatabaseName, for example
                // [Rep2016].dbo.schoolinfo.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join {1}.dbo.schoolinfo s1 on reasontable.dwdm=s1.xxdm where jbdm='{0}' ", EscapeSql(jbdm), QuoteDatabaseName(lastYearDataBase));
            }

            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // From here on the filters match those of Select, except that this method also
                // takes a ZengJian range and builds only one query.
                strSql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }


            if (!string.IsNullOrEmpty(dqdm))
            {
                // Region codes are split on semicolons and commas in both widths, as in Select.
                string[] strArrayDqdm = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (!strArrayDqdm.Contains("00"))
                {
                    for (int i = 0; i < strArrayDqdm.Length; i++)
                    {
                        // Each region code is a prefix match, so a province code also counts the
                        // rows of its sub-regions.
                        strArrayDqdm[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSql(strArrayDqdm[i].Trim()));
                    }
                    strSql += string.Format(" and ({0})", string.Join(" or ", strArrayDqdm));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                // The school-category group is ANDed with the earlier conditions.
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Non-numeric change types become ChangeType=NULL.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The same ×100 scaling applies here as in SelectAllStatisticByIndex. A bound of
                // 12.5 compares against 1250.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The whole count is one scalar query.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            // A null or DBNull result is read as a count of 0.
            if (count == null || count == DBNull.Value)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt64 widens the SQL int count to the long return type.
                return Convert.ToInt64(count);
            }
        }

        /// <summary>
        /// 根据地区(地方)、指标代码等统计单位层级比对原因
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dwdm"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <param name="lastYearDataBase"></param>
        /// <returns></returns>
        public long GetCountSchoolNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // This method mirrors the region count above but filters by unit code instead of
            // region prefix.
            string strSql = string.Empty;
            //如果没有上年账套数据，就添加原有的查询条件，否则就添加包含上年账套数据库的查询条件
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // With no earlier-year database named, no cross-database join is added.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            }
            else
            {
                // As in the region count, this value returns 0 before any query text is built.
                if (lastYearDataBase == "无上年账套")//如果没有上年数据，查询结果也为0，返回0
                {
                    return 0;
                }
                // The join to the earlier year's schoolinfo drops units that do not exist in that
                // database, so a unit first listed this year counts 0.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join {1}.dbo.schoolinfo s1 on reasontable.dwdm=s1.xxdm where jbdm='{0}' ", EscapeSql(jbdm), QuoteDatabaseName(lastYearDataBase));
            }

            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                strSql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dwdm))
            {
                // Unit codes accept ASCII and full-width semicolons and commas.
                string[] strArrayDwdm = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (strArrayDwdm != null)
                {
                    for (int i = 0; i < strArrayDwdm.Length; i++)
                    {
                        // Each unit code is an exact match on s.xxdm, ORed with the others.
                        strArrayDwdm[i] = string.Format("s.xxdm= '{0}'", EscapeSql(strArrayDwdm[i].Trim()));
                    }
                    strSql += string.Format(" and ({0})", string.Join(" or ", strArrayDwdm));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used, as in the other count.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The lower percentage bound is scaled by 100 to match the stored ZengJian.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound is scaled the same way and is inclusive.
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }


            // The count comes back as a single scalar.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            if (count == null || count == DBNull.Value)
            {
                return 0;
            }
            else
            {
                // The count is widened to long.
                return Convert.ToInt64(count);
            }
        }

        /// <summary>
        /// 加载符合条件的比对原因(导出)
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dqdm"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <returns></returns>
        public DataTable SelectForExcel(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The column aliases are the captions of the exported sheet. The CASE maps ChangeType
            // 1 to 增加 and 2 to 减少, and any other value to NULL. zengjian*0.01 turns the stored
            // value back into a percentage, for example 550 into 5.5. jbdm and zbdm are returned a
            // second time under their plain names after the captioned columns.
            string strSql = string.Format("select zbmc as '指标名称', case changetype when 1 then '增加' when 2 then '减少' end as 变化类型,changereason as 变化原因,changeexplain as 原因说明,lastvalue as 上年数,currentvalue as 本年数,zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.dqdm as 地区代码,re.dqmc as 地区名称,ls.lsgxmc as 隶属关系,xx.xxlbmc as 学校类别,cx.cxflmc as 城乡分类,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));

            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // The indicator filter is an exact code match, as in Select.
                strSql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dqdm))
            {
                // Region handling is the same as in Select: a list split on four separators, where
                // any "00" entry removes the region condition.
                string[] strArrayDqdm = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (!strArrayDqdm.Contains("00"))
                {
                    for (int i = 0; i < strArrayDqdm.Length; i++)
                    {
                        // Each region code is a prefix match, ORed with the other codes.
                        strArrayDqdm[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSql(strArrayDqdm[i].Trim()));
                    }
                    strSql += string.Format(" and ({0})", string.Join(" or ", strArrayDqdm));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    // The category filter is an exact match on the joined name.
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                // In this method the change-type list carries the words 增加 and 减少, the same text
                // the CASE column shows, not numeric codes.
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // -1 is the value kept for any entry that is neither word. It is not one of
                    // the two codes the CASE expression labels.
                    short int16 = -1;
                    string str = strArrayChangeType[i].Trim();
                    // The comparison is exact and follows Trim, so " 增加 " maps to 1 and "增加了"
                    // falls through to -1.
                    if (str == "增加")
                    {
                        int16 = 1;
                    }
                    else if (str == "减少")
                    {
                        int16 = 2;
                    }
                    // The number is written unquoted, so "增加;减少" gives (reasontable.ChangeType=1
                    // or reasontable.ChangeType=2).
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", int16);
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason filter is a substring LIKE, ORed across entries.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The bounds use the same ×100 scaling as the displayed zengjian*0.01 column, so a
                // filter of 5 and an exported 5.00 agree.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // The rows are sorted by region code so that rows of the same region sit together in
            // the export.
            strSql += " order by reasontable.dqdm ";
            // GetDataTable returns the whole result, with the captioned column names, in one
            // table.
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }


        #region "全国层级"
        /// <summary>
        /// 根据查询条件获取地方层级统计结果(全国)
        /// </summary>
        /// <param name="jtables"></param>
        /// <param name="zhibiaoMC"></param>
        /// <param name="dqdm"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <param name="nIndex"></param>
        /// <param name="perPageCount"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJbyytj> SelectRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount)
        {

            // This national-level method pages reason rows across forms, and filters by region and
            // by a list of forms instead of a single jbdm.
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The base text has no WHERE. Each fragment below checks for the word where to decide
            // whether it opens the clause or extends it with and.
            string strSql = "select row_number() over(order by reasontable.dqdm) as num, reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ";
            // The count query starts from the same joins with no WHERE, and it receives the same
            // fragments in the same order.
            string strSqlCount = "select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm ";

            // "00" stands for the whole country and adds no region condition. Here dqdm is a
            // single code used as a prefix, not a list. A null dqdm is not "00" and produces like
            // '%'.
            if (dqdm != "00")
            {
                // When this region condition is added, it opens the WHERE clause, and every later
                // fragment attaches with and.
                strSql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
                strSqlCount += string.Format(" where reasontable.dqdm like '{0}%'  ", EscapeSql(dqdm));
            }

            // jtables is a semicolon-separated list of form codes. It lets one query cover several
            // forms.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Each form code is an exact match on reasontable.jbdm.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                // With "00" and a non-empty jtables, this group opens with where. Otherwise it is
                // appended with and. The count string is tested on its own text, so it gets the
                // same connector.
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayJtables)) : string.Format(" where ({0})", string.Join(" or ", strArrayJtables));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayJtables)) : string.Format(" where ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Indicators are filtered by name (zbmc) here, not by code as in the per-form
                // methods. This is because the list can span several forms.
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Each name is trimmed, escaped and matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }

                // The same where-or-and choice is made for this group and for every group that
                // follows.
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC)) : string.Format(" where ({0})", string.Join(" or ", strArrayZhibiaoMC));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC)) : string.Format(" where ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    // Category names are matched exactly, as in Select.
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayXXLB)) : string.Format(" where ({0})", string.Join(" or ", strArrayXXLB));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayXXLB)) : string.Format(" where ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    // Affiliation names are matched exactly.
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayLsgx)) : string.Format(" where ({0})", string.Join(" or ", strArrayLsgx));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayLsgx)) : string.Format(" where ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    // Classification names are matched exactly.
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc)) : string.Format(" where ({0})", string.Join(" or ", strArrayCxflmc));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc)) : string.Format(" where ({0})", string.Join(" or ", strArrayCxflmc));
            }


            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Change types here are numeric codes passed through ToSqlNumber.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeType)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeType));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeType)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeType));
            }



            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match, ORed across entries.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeReason));
                strSqlCount += strSqlCount.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeReason));
            }


            // As in Select, the count runs before the page query and uses the same filters.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSqlCount);
            if (count != null && count != DBNull.Value)
            {
                // A null or DBNull count leaves totalCount at 0 in the branch below.
                totalCount = Convert.ToInt32(count);
            }
            else
            {
                totalCount = 0;
            }

            // The same paging rule applies: a positive size other than Int32.MaxValue pages the
            // result, and any other value returns all rows.
            if (perPageCount > 0 && perPageCount != Int32.MaxValue)
            {
                // num keeps its dqdm ordering from the inner query. nIndex 0 with perPageCount 25
                // keeps rows 1 to 25.
                strSql = string.Format("with dt as ({0}) select * from dt where dt.num>={1} and dt.num<{2}", strSql, nIndex + 1, nIndex + 1 + perPageCount);
            }
            // Each row of the page becomes one ModelJbyytj.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelJbyytj(dr));
                }
            }
            return collection;
        }

        /// <summary>
        /// 根据查询条件获取单位层级统计结果(全国)
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="jtables"></param>
        /// <param name="zhibiaoMC"></param>
        /// <param name="changeReason"></param>
        /// <param name="nIndex"></param>
        /// <param name="perPageCount"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public ObservableCollection<ModelJbyytj> SelectSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount)
        {
            // This national unit-level method pages the reason rows of one unit across the listed
            // forms.
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The base text already holds where reasontable.dwdm=..., so every fragment below
            // attaches with and and no connector check is needed. A null dwdm gives dwdm='', which
            // matches only rows stored with an empty unit code.
            string strSql = string.Format("select row_number() over(order by reasontable.dqdm) as num, reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            // The count query starts from the same unit condition, so totalCount counts only this
            // unit's rows.
            string strSqlCount = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Form codes are exact matches ORed together.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayJtables));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicators are matched by name, as in the regional national query.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
                strSqlCount += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }

            // The count runs before paging, against the same conditions.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSqlCount);
            if (count != null && count != DBNull.Value)
            {
                totalCount = Convert.ToInt32(count);
            }
            else
            {
                totalCount = 0;
            }

            if (perPageCount > 0 && perPageCount != Int32.MaxValue)
            {
                // nIndex is a row offset here as well: nIndex 10 with perPageCount 10 keeps rows
                // 11 to 20.
                strSql = string.Format("with dt as ({0}) select * from dt where dt.num>={1} and dt.num<{2}", strSql, nIndex + 1, nIndex + 1 + perPageCount);
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelJbyytj(dr));
                }
            }
            // The rows are returned in reader order within the page.
            return collection;
        }

        /// <summary>
        /// 根据条件查询地方层级比对原因(导出)
        /// </summary>
        /// <param name="jtables"></param>
        /// <param name="zhibiaoMC"></param>
        /// <param name="dqdm"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <returns></returns>
        public DataTable SelectForExcelRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The first column shows the form code under the 基表名称 caption. The change reason
            // column carries the 变化原因 caption.
            string strSql = "select reasontable.jbdm as 基表名称,reasontable.zbmc as 指标名称,case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,reasontable.changereason as 变化原因,reasontable.changeexplain as 原因说明,reasontable.lastvalue 上年数,reasontable.currentvalue as 本年数,reasontable.zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ";

            // "00" again means no region condition, and the first fragment added below then opens
            // the WHERE clause.
            if (dqdm != "00")
            {
                // The region code is a prefix, so a province code includes its sub-regions.
                strSql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }


            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                // Form codes are exact matches, and the group opens or extends WHERE depending on
                // what came before.
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayJtables)) : string.Format(" where ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicator names are matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC)) : string.Format(" where ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayXXLB)) : string.Format(" where ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayLsgx)) : string.Format(" where ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc)) : string.Format(" where ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Change types in this export are numeric codes, unlike SelectForExcel, which
                    // takes the words 增加 and 减少.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeType)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeType));
            }


            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The range conditions also check for where, because with "00" and no other filter
                // a bound may be the first condition. A minimum of 3 then gives where
                // reasontable.ZengJian>=(100*3).
                strSql += strSql.Contains("where") ? string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue) : string.Format(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound follows the same connector rule.
                strSql += strSql.Contains("where") ? string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue) : string.Format(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The rows are sorted by region code, even though this export has no region columns.
            strSql += " order by reasontable.dqdm ";
            // The DataTable carries the captioned columns, including the duplicate jbdm and zbdm
            // at the end.
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 根据条件查询单位层级比对原因(导出)
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="jtables"></param>
        /// <param name="zhibiaoMC"></param>
        /// <param name="changeReason"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <returns></returns>
        public DataTable SelectForExcelSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // This export uses the same captioned columns as the regional export, restricted to
            // one unit. Because the base already has WHERE, each filter below is appended with
            // and.
            string strSql = string.Format("select reasontable.jbdm as 基表名称,reasontable.zbmc as 指标名称,case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,reasontable.changereason as 变化原因,reasontable.changeexplain as 原因说明,reasontable.lastvalue 上年数,reasontable.currentvalue as 本年数,reasontable.zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Form codes are exact matches.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicator names are matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }


            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The lower bound is scaled by 100 against ZengJian.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound is scaled by 100 and is inclusive.
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            strSql += " order by reasontable.dqdm ";
            // The unit's rows are sorted by region code and returned as one table.
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 获取地方层级统计数量(全国)
        /// </summary>
        /// <param name="jtables"></param>
        /// <param name="zhibiaoMC"></param>
        /// <param name="dqdm"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeReason"></param>
        /// <param name="lastYearDataBase"></param>
        /// <returns></returns>
        public long GetCountRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // The FROM part is chosen first so that the earlier-year join can precede the WHERE
            // fragments added later.
            string strSql = string.Empty;
            //如果没有上年账套数据，就添加原有的查询条件，否则就添加包含上年账套数据库的查询条件
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // The base text has no WHERE. Every fragment below chooses between where and and
                // by checking the text built so far.
                strSql = "select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ";
            }
            else
            {
                // This value returns 0 without building or running a query.
                if (lastYearDataBase == "无上年账套")//如果没有上年数据，查询结果也为0，返回0
                {
                    return 0;
                }
                // The join uses s.xxdm, which the first join already equates to reasontable.dwdm,
                // so it keeps the same rows a join on reasontable.dwdm would. {0} is the bracketed
                // earlier-year database name.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join {0}.dbo.schoolinfo s1 on s.xxdm=s1.xxdm  ", QuoteDatabaseName(lastYearDataBase));
            }



            // "00" adds no region condition. Any other value, including null, adds a prefix match
            // that opens the WHERE clause.
            if (dqdm != "00")
            {
                strSql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Form codes are exact matches, ORed together.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                // This group opens WHERE only when no region condition was added before it.
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayJtables)) : string.Format(" where ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicator names are matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC)) : string.Format(" where ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayXXLB)) : string.Format(" where ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayLsgx)) : string.Format(" where ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc)) : string.Format(" where ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeType)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeType));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The range bounds also check for where, since they may be the first condition
                // added.
                strSql += strSql.Contains("where") ? string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue) : string.Format(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                strSql += strSql.Contains("where") ? string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue) : string.Format(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The whole filtered set is counted in one scalar query.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            if (count == null || count == DBNull.Value)
            {
                // A missing result is read as 0.
                return 0;
            }
            else
            {
                // The count is widened to long.
                return Convert.ToInt64(count);
            }
        }

        /// <summary>
        /// 获取单位层级统计数量(全国)
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="jtables"></param>
        /// <param name="zhibiaoMC"></param>
        /// <param name="changeReason"></param>
        /// <param name="minZengJianValue"></param>
        /// <param name="maxZengJianValue"></param>
        /// <param name="lastYearDataBase"></param>
        /// <returns></returns>
        public long GetCountSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // This is the unit-level count across forms. Its text starts with the unit condition,
            // so later fragments attach with and.
            string strSql = string.Empty;
            //如果没有上年账套数据，就添加原有的查询条件，否则就添加包含上年账套数据库的查询条件
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // With no earlier-year database, all of this unit's matching rows are counted.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            }
            else
            {
                // This value returns 0 before any query is built.
                if (lastYearDataBase == "无上年账套")//如果没有上年数据，查询结果也为0，返回0
                {
                    return 0;
                }
                // The inner join to the earlier year's schoolinfo makes the count 0 when the unit
                // is absent from that database. {0} is the escaped unit code and {1} is the
                // bracketed database name.
                strSql = string.Format("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join {1}.dbo.schoolinfo s1 on s.xxdm=s1.xxdm where reasontable.dwdm='{0}' ", EscapeSql(dwdm), QuoteDatabaseName(lastYearDataBase));
            }

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Form codes are exact matches.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicator names are matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }


            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The lower bound is scaled by 100 to match the stored ZengJian.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound is scaled the same way.
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The count is read as a scalar. Null or DBNull becomes 0 below.
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            if (count == null || count == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt64(count);
            }
        }

        /// <summary>
        /// Returns every reason row of one unit across the listed forms, without paging or a count.
        /// It uses the same filters as SelectSchoolNodeStatisticByDqdm plus an inclusive ZengJian
        /// range, and it sorts the rows by region code.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectAllSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The unit condition is part of the base WHERE, so every filter below attaches with
            // and.
            string strSql = string.Format("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Form codes are exact matches.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicator names are matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeType));
            }


            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // The bound is scaled by 100: a value of 8 keeps a stored ZengJian of 800 and
                // above.
                strSql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound is inclusive and scaled the same way.
                strSql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            strSql += " order by reasontable.dqdm ";
            // All matching rows are read into model objects in dqdm order.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelJbyytj(dr));
                }
            }
            // An empty collection means the unit has no matching rows.
            return collection;
        }

        /// <summary>
        /// Returns every reason row under a region prefix across the listed forms, without paging
        /// or a count. It uses the filters of SelectRegionNodeStatisticByDqdm plus an inclusive
        /// ZengJian range.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectAllRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> collection = new ObservableCollection<ModelJbyytj>();
            // The base text has no WHERE. Each fragment below checks for where to decide whether
            // it opens the clause or extends it with and.
            string strSql = "select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ";

            // "00" means no region condition. Any other value, null included, is used as a single
            // prefix.
            if (dqdm != "00")
            {
                strSql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] strArrayJtables = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayJtables.Length; i++)
                {
                    // Form codes are exact matches.
                    strArrayJtables[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(strArrayJtables[i].Trim()));
                }
                // This group opens WHERE only when the region condition was skipped.
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayJtables)) : string.Format(" where ({0})", string.Join(" or ", strArrayJtables));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] strArrayZhibiaoMC = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayZhibiaoMC.Length; i++)
                {
                    // Indicator names are matched exactly.
                    strArrayZhibiaoMC[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(strArrayZhibiaoMC[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayZhibiaoMC)) : string.Format(" where ({0})", string.Join(" or ", strArrayZhibiaoMC));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] strArrayXXLB = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayXXLB.Length; i++)
                {
                    strArrayXXLB[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(strArrayXXLB[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayXXLB)) : string.Format(" where ({0})", string.Join(" or ", strArrayXXLB));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] strArrayLsgx = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayLsgx.Length; i++)
                {
                    strArrayLsgx[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(strArrayLsgx[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayLsgx)) : string.Format(" where ({0})", string.Join(" or ", strArrayLsgx));
            }
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] strArrayCxflmc = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayCxflmc.Length; i++)
                {
                    strArrayCxflmc[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(strArrayCxflmc[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayCxflmc)) : string.Format(" where ({0})", string.Join(" or ", strArrayCxflmc));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] strArrayChangeType = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeType.Length; i++)
                {
                    // Numeric change-type codes are used.
                    strArrayChangeType[i] = string.Format("reasontable.ChangeType={0}", ToSqlNumber(strArrayChangeType[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeType)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeType));
            }


            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] strArrayChangeReason = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strArrayChangeReason.Length; i++)
                {
                    // The reason is a substring match.
                    strArrayChangeReason[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(strArrayChangeReason[i].Trim()));
                }
                strSql += strSql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", strArrayChangeReason)) : string.Format(" where ({0})", string.Join(" or ", strArrayChangeReason));
            }


            if (minZengJianValue.HasValue)
            {
                // With "00" and no other filter, this bound can be the first condition, which is
                // why it also checks for where.
                strSql += strSql.Contains("where") ? string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue) : string.Format(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }

            if (maxZengJianValue.HasValue)
            {
                // The upper bound follows the same connector rule and the same ×100 scaling.
                strSql += strSql.Contains("where") ? string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue) : string.Format(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The rows are sorted by region code before they are read.
            strSql += " order by reasontable.dqdm ";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    // Each row becomes one ModelJbyytj, built from the reason columns and the
                    // joined names.
                    collection.Add(new ModelJbyytj(dr));
                }
            }
            return collection;
        }

        #endregion
    }
}
