/*
 * Builds MySQL query text over jblrdbvalidtip, joined to schoolinfo, regioninfo and the school
 * category, affiliation and urban/rural lookups, and returns the matching rows as ValidTipModel
 * collections, export DataTables or row counts. Each public method starts from a base select or
 * count, then adds a condition for each non-empty filter, usually as a parenthesised OR group.
 * Values go through EscapeSqlValue before they are placed inside quotes, and a last-year database
 * name goes through QuoteIdentifier before it becomes a schema prefix. The paged methods keep a
 * list builder and a count builder in step, run the count first, and only then add order and limit
 * to the list query. All SQL runs through SqlHelper.DataBaseHelper.
 */
using System;
using System.Linq;
using System.Text;
using IxvoLia.Model;
using ValidTipModel = Beldevo.Year_2017_Rep.Model.ModelJbyytj;
using System.Collections.ObjectModel;
using System.Data;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.ValidTip2{
    /// <summary>
    /// Reads rows of jblrdbvalidtip joined to the school, region, school category, affiliation and
    /// urban/rural lookups. Every query here uses inner joins, so a row whose school or any lookup
    /// code has no match is never returned or counted.
    /// </summary>
    public class MySqlDALJbyytj:IJbyytjDataAccess
    {
        /// <summary>
        /// 基教一原因填报相关--方法直接读取审核表 地区查询
        /// 2015-07-07 增加--基于单个基表，查询基表名称，所有地区，变化原因的数据
        /// </summary>
        /// <param name="jbdm">基表代码</param>
        /// <param name="zhibiaoDM">指标代码，可空</param>
        /// <param name="dqdm">地区代码，可空</param>
        /// <param name="xxlbmc">学校类别，可空</param>
        /// <param name="lsgxmc">隶属关系，可空</param>
        /// <param name="cxflmc">城乡分类，可空</param>
        /// <param name="changeType">变化类型，可空</param>
        /// <param name="changeReason">变化原因，可空，并且不接受类似于 ’00'、'01' 等编码</param>
        /// <param name="nIndex">开始记录数</param>
        /// <param name="perPageCount">每页记录数</param>
        /// <param name="totalCount">总记录数</param>
        /// <returns>地区信息集合</returns>
        public ObservableCollection<ValidTipModel> Select(string jbdm,
                                                                 string zhibiaoDM,
                                                                 string dqdm,
                                                                 string xxlbmc,
                                                                 string lsgxmc,
                                                                 string cxflmc,
                                                                 string changeType,
                                                                 string changeReason,
                                                                 int nIndex, int perPageCount, out int totalCount)
        {

            // Lists and counts share the same filters. Any condition added to one builder must be
            // added to the other, or totalCount will not match the rows that can be paged through.
            var sqlstr = new StringBuilder();//获取记录集SQL
            // The count builder receives the same base joins and, below, exactly the same
            // condition text as the page builder. It never receives the order or limit, because
            // those are appended to the page builder only after the count has run.
            var sqlstrt = new StringBuilder();//获取总记录数SQL
            // The result collection is filled from the reader at the very end. When no row
            // matches, or the offset is past the last match, the caller gets an empty collection
            // rather than null.
            var list = new ObservableCollection<ValidTipModel>();


            // jbdm is always part of the where clause here, so every later filter can begin with
            // "and" without checking whether a where exists. A null jbdm escapes to null, and
            // AppendFormat writes a null argument as an empty string, so the condition becomes
            // jbdm='' and matches only rows whose jbdm is empty.
            sqlstr.AppendFormat(@"select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm));

            // Count query with the same joins and where clause as the page query, but without
            // order or limit, so it counts every matching row and not just one page.
            sqlstrt.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm));

            //根据 指标代码zhibiaoDM,地区代码dqdm查询
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // Index code is an exact match and takes a single value. It is not split on
                // separators like the other filters.
                sqlstr.AppendFormat(@" and reasontable.zbdm='{0}' ", EscapeSqlValue(zhibiaoDM));
                // When zhibiaoDM is null or empty, neither query restricts the index code, and
                // rows for every index of the chosen report table are listed and counted.
                sqlstrt.AppendFormat(@" and reasontable.zbdm='{0}' ", EscapeSqlValue(zhibiaoDM));
            }

            // A null or empty dqdm adds no region condition at all, which returns the same rows as
            // a list that contains 00. The 00 test runs on the raw split pieces, so " 00" with a
            // leading space stays in the list and becomes a like '00%' prefix.
            if (!string.IsNullOrEmpty(dqdm))
            {             
                // Region codes may be separated by half-width or full-width semicolons or commas.
                // Empty pieces are dropped, so "11;;12" yields two codes.
                var tempArray = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                //对应于指标维护-地区维护中的“全省”的概念，地区查询条件包括 00 时，不需要考虑地区查询条件
                if (!tempArray.Contains("00"))
                {
                    // Each array element is replaced in place, turning a code into a predicate
                    // before the join. With dqdm "3301，3302" the group becomes (reasontable.dqdm
                    // like '3301%' or reasontable.dqdm like '3302%'). A piece made only of spaces
                    // survives the split, trims to empty and becomes like '%'.
                    for (int i = 0; i < tempArray.Length; i++)
                    {
                        // Prefix match: a code such as "3301" also selects every longer region
                        // code that starts with "3301". That is how one parent region pulls in its
                        // sub-regions.
                        tempArray[i] = @"reasontable.dqdm like '" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                    }

                    // The OR list is wrapped in parentheses so it does not bind with the preceding
                    // AND conditions.
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    // The same joined text goes to the count builder, so a region list widens or
                    // narrows totalCount exactly as it does the page.
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }                
            }

            // With xxlbmc null or empty, school category is left unfiltered. Otherwise each row's
            // school must carry one of the listed category names, found through s.xxlbdm and the
            // xx lookup.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                // Category names are split only on semicolons, half-width or full-width. A comma
                // stays part of the name.
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);               
                // For example "A；B" becomes (xx.xxlbmc='A' or xx.xxlbmc='B'). Trim removes only
                // outer spaces, so " A " matches a stored A, while spaces inside a name must match
                // exactly.
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // Names are matched exactly against the lookup table's name column, not
                    // against the code stored on the school.
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // The category group is ANDed with the jbdm, index and region conditions already
                // appended. Listing more names widens the result, while adding a different filter
                // narrows it.
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Affiliation names use the same semicolon split, trim and exact match as school
            // category, here against ls.lsgxmc. The affiliation is reached through the school's
            // lsgxdm and not through any column on the validtip row.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                // Only semicolons, half-width or full-width, separate affiliation names. Commas
                // stay inside a name.
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);                
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // "A；B" yields (ls.lsgxmc='A' or ls.lsgxmc='B'). Each name is escaped before
                    // quoting.
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // The urban/rural class comes from cx, joined on s.cxfldm, so rows are filtered by the
            // class of their school. Names are split on semicolons only, trimmed and matched
            // exactly.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                // A single name gives one term, for example "A" gives (cx.cxflmc='A'). The
                // parentheses are still added.
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // The predicate compares the lookup name cx.cxflmc and not the code s.cxfldm,
                    // so callers pass display names here.
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }            

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types use the semicolon split only. Passing "1；2" gives
                // (reasontable.ChangeType='1' or reasontable.ChangeType='2'), which keeps both
                // kinds of change.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // The change type is compared as a quoted string, so the caller passes the
                    // stored code text. Elsewhere in this class the same column is filled from the
                    // words 增加 and 减少 instead.
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // The change-type group is ANDed with the earlier conditions in both builders, so
                // it narrows totalCount and the page together.
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // With changeReason null or empty, rows with any reason, including an empty one, are
            // kept. Otherwise each row must contain at least one of the listed pieces.
            if (!string.IsNullOrEmpty(changeReason))
            {
                // "X；Y" becomes (reasontable.ChangeReason like '%X%' or reasontable.ChangeReason
                // like '%Y%'). Even a one-character piece can match many stored reasons.
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // Substring match: each reason matches any ChangeReason that contains it. The
                    // pieces are ORed, so adding reasons widens the result.
                    tempArray[i] = @"reasontable.ChangeReason like '%"+EscapeSqlValue(tempArray[i].Trim())+"%'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //获取总记录数
            object scalar = SqlHelper.DataBaseHelper.ExecuteScalar(sqlstrt.ToString());
            //转换总记录数：
            if (scalar != null && scalar != DBNull.Value)
            {
                // count(1) comes back as a 64-bit value. Convert.ToInt32 throws if the total
                // exceeds int range.
                totalCount = Convert.ToInt32(scalar);
            }
            else
            {
                // This branch runs when the scalar is null or DBNull. Because totalCount is an out
                // parameter, C# requires every path to assign it before the method returns, so
                // both branches set it before the page query runs.
                totalCount = 0;
            }

            // nIndex is the zero-based offset and perPageCount is the row count, in MySQL "limit
            // offset,count" form. For example, nIndex 40 with perPageCount 20 returns rows 41 to
            // 60. Ordering by dqdm keeps pages grouped by region. Rows within one region have no
            // fixed order across pages.
            sqlstr.AppendFormat(@" order by reasontable.dqdm limit {0},{1}", nIndex, perPageCount);//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm

            // The reader is disposed by the using block even if the ValidTipModel constructor
            // throws part-way through.
            using (var modelJbzyybValidtip = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstr.ToString()))
            {
                // Read moves forward one row at a time. If nIndex is 100 and only 60 rows match,
                // the first Read returns false, the list stays empty, and totalCount still reports
                // 60.
                while (modelJbzyybValidtip.Read())
                {
                    // Each model is built from the current reader row. It depends on the
                    // reasontable.* columns plus xxmc, dqmc, xxlbmc, lsgxmc and cxflmc selected
                    // above.
                    list.Add(new ValidTipModel(modelJbzyybValidtip));
                }
            }
            // The collection holds at most perPageCount models, in region-code order, and is
            // independent of the reader that has already been disposed.
            return list;
        }





        /// <summary>
        /// 基教一原因填报相关--全统计查询下的审核表 地区查询
        /// 2015-07-15 增加--基于所有基表，查询基表名称，所有地区，变化原因的数据
        /// </summary>
        /// <param name="jbdm">基表代码--可以为空</param>
        /// <param name="zhibiaoDM">指标代码，可空</param>
        /// <param name="dwdm">单位代码，可空</param>
        /// <param name="xxlbmc">学校类别，可空</param>
        /// <param name="lsgxmc">隶属关系，可空</param>
        /// <param name="cxflmc">城乡分类，可空</param>
        /// <param name="changeType">变化类型，可空</param>
        /// <param name="changeReason">变化原因，可空，并且不接受类似于 ’00'、'01' 等编码</param>
        /// <param name="minZengJianValue">增减值范围的最小值，以数值传入，-100对应实际的-1</param>
        /// <param name="maxZengJianValue">增减值范围的最大值，以数值传入，100对应实际的1</param>       
        /// <returns>地区信息集合</returns>
        public ObservableCollection<ValidTipModel> SelectAllStatisticByIndex(string jbdm,
                                                                 string zhibiaoDM,
                                                                 string dwdm,
                                                                 string xxlbmc,
                                                                 string lsgxmc,
                                                                 string cxflmc,
                                                                 string changeType,
                                                                 string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue)
        {
            // Unpaged variant: it returns every matching row in one collection, so its size grows
            // with the filter's breadth.
            var listResult = new ObservableCollection<ValidTipModel>();
            // This one builder carries the whole row query. No count query runs, there is no
            // paging, and no total is reported to the caller.
            var sqlstrt = new StringBuilder();//获取所有记录SQL

            // A null or empty jbdm puts 1=1 in the where clause, so rows from every report table
            // are returned and the later filters can still begin with "and". With jbdm "T" the
            // clause is instead where jbdm='T'.
            sqlstrt.AppendFormat(@"select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        where {0} ", string.IsNullOrEmpty(jbdm) ? "1=1" : "jbdm='" + EscapeSqlValue(jbdm) + "'");

            //根据 指标代码zhibiaoDM,单位代码dwdm查询
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // The index code is one exact value, not a list. A value containing separators is
                // matched whole.
                sqlstrt.AppendFormat(@" and reasontable.zbdm='{0}' ", EscapeSqlValue(zhibiaoDM));
            }

            // With dwdm null or empty, no school restriction applies and every unit under the
            // other filters is returned.
            if (!string.IsNullOrEmpty(dwdm))
            {
                // School codes use the same four separators as region codes. Unlike regions, each
                // code here is an exact match on s.xxdm.
                var tempArray = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // Split never returns null, so this branch is always taken.
                if (tempArray != null)
                {
                    // School codes are trimmed and compared for equality, with no prefix match.
                    // "33" therefore does not select "3301", unlike the region filters. "A,B"
                    // gives (s.xxdm= 'A' or s.xxdm= 'B').
                    for (int i = 0; i < tempArray.Length; i++)
                    {
                        //单位代码的精确查询
                        tempArray[i] = @"s.xxdm= '" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                    }
                    // s.xxdm equals reasontable.dwdm through the first join, so this group filters
                    // on the row's own unit code.
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                
            }

            // The category, affiliation, urban/rural, change type and reason filters that follow
            // build the same predicates as in Select. Here they go to the single row query only.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
               
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                // Affiliation names are split on semicolons, trimmed and matched exactly on
                // ls.lsgxmc, as in the other methods.
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }            

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change type pieces are compared as quoted text. The words 增加 and 减少 are not
                // mapped to numbers here.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                // Each reason piece becomes a contains match on ChangeReason, and the pieces are
                // ORed together.
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // ZengJian stores the change as a percentage times 100. The bound is scaled the
                // same way: 5 becomes ZengJian>=(100*5), meaning 500, and the export shows it back
                // as 500*0.01 = 5. The bound is inclusive.
                sqlstrt.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // Both bounds are optional and independent. With only a max given, every row at or
            // below it is returned, including negative changes.
            if (maxZengJianValue != null)
            {
                // The upper bound is also inclusive. Passing equal min and max selects a single
                // stored value.
                sqlstrt.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Order by region only, with no limit. The whole result set is read.
            sqlstrt.AppendFormat(" order by reasontable.dqdm ");
            #region 查询数据
            // The reader is disposed by the using block when reading ends or fails.
            using (var moodelReason = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstrt.ToString()))
            {
                // Within one region code the database returns rows in no specified order, so two
                // calls can list those rows differently.
                while (moodelReason.Read())
                {
                    listResult.Add(new ValidTipModel(moodelReason));
                }
            }
            #endregion
            // The whole match set is returned at once. It is an empty collection when nothing
            // matches.
            return listResult;
        }

        //用来得到总的记录数
        public long GetCountRegionNodeStatisticByIndex(string jbdm,
                                                               string zhibiaoDM,
                                                               string dqdm,
                                                               string xxlbmc,
                                                               string lsgxmc,
                                                               string cxflmc,
                                                               string changeType,
                                                               string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue,
            string lastYearDataBase)
        {
            // This method counts rows under Select's filters, plus the ZengJian bounds and an
            // optional last-year database. Select's totalCount applies neither of these, so the
            // two totals can differ for the same other inputs.
            var sqlString = new StringBuilder();//获取所有记录SQL    
            // With no last-year database, the plain count is used. Otherwise an extra join keeps
            // only schools that also exist in that database's schoolinfo.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // Plain count base. The fixed jbdm condition lets every filter below start with
                // "and". A null jbdm becomes jbdm='' here, as in Select.
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm));
            }
            else
            {
                // This marker string means there is no last-year database. The count is then 0 and
                // no query runs.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // The inner join to the last-year schoolinfo drops rows for schools absent last
                // year. This count can therefore be lower than the plain one for the same filters.
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        join {1}.schoolinfo s1 on reasontable.dwdm=s1.xxdm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm), QuoteIdentifier(lastYearDataBase));
            }
            //根据 指标代码zhibiaoDM,地区代码dqdm查询
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // Exact index-code match, as in Select. It is skipped when zhibiaoDM is null or
                // empty.
                sqlString.AppendFormat(@" and reasontable.zbdm='{0}' ", EscapeSqlValue(zhibiaoDM));
            }
            // Region codes follow the same four separators, whole-province rule and prefix
            // matching as Select. For example "33；00" adds no region condition at all, because one
            // piece is 00.
            if (!string.IsNullOrEmpty(dqdm))
            {
                // RemoveEmptyEntries drops empty pieces, so "33;;34" yields two prefixes, 33 and
                // 34.
                var tempArray = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // A "00" entry means the whole province. When it is present, no region condition
                // is added and every region is counted. The check is against the untrimmed pieces.
                if (!tempArray.Contains("00"))
                {
                    // "33,34" becomes (reasontable.dqdm like '33%' or reasontable.dqdm like
                    // '34%'), which counts every sub-region of both.
                    for (int i = 0; i < tempArray.Length; i++)
                    {
                        tempArray[i] = @"reasontable.dqdm like '" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                    }

                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
            }
            // The category, affiliation, urban/rural, change type and reason filters below mirror
            // Select exactly. With no last-year database and no bounds, this count equals Select's
            // totalCount for the same arguments.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are compared as quoted, escaped text, as in Select.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Reason pieces are contains matches ORed together, as in Select.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The lower bound is scaled by 100 and inclusive. minZengJianValue 2.5 adds
                // ZengJian>=(100*2.5), so a stored 250 is counted and 249 is not.
                sqlString.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is inclusive as well. If min is greater than max, no row can satisfy
            // both, and the count is 0.
            if (maxZengJianValue != null)
            {
                sqlString.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // A null or DBNull scalar is reported as 0 rather than thrown.
            var scale = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString.ToString());
            // The scalar is read once. Nothing else runs for this count.
            if (scale == null || scale == DBNull.Value)
                return 0;
            // Returned as long, so large totals are not truncated here as they would be by the int
            // out-parameters of the paged methods.
            return Convert.ToInt64(scale);
        }

        //用来得到总的记录数
        public long GetCountSchoolNodeStatisticByIndex(string jbdm,
                                                               string zhibiaoDM,
                                                               string dwdm,
                                                               string xxlbmc,
                                                               string lsgxmc,
                                                               string cxflmc,
                                                               string changeType,
                                                               string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue,
            string lastYearDataBase)
        {
            // School-list count with the same shape as the region count. Units are filtered by
            // exact school codes instead of region prefixes, and there is no 00 rule.
            var sqlString = new StringBuilder();//获取所有记录SQL
            // A null or empty database name means no last-year restriction. Any other value,
            // except the marker string, adds a join to that schema's schoolinfo.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // Plain count base with jbdm fixed in the where clause, so each filter below
                // appends with "and".
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm));
            }
            else
            {
                // Same marker as in the region count. The method returns 0 without building or
                // running any SQL.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // Same last-year join as the region count. Only schools that are also in the named
                // database's schoolinfo are counted.
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        join {1}.schoolinfo s1 on reasontable.dwdm=s1.xxdm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm), QuoteIdentifier(lastYearDataBase));
            }
            //根据 指标代码zhibiaoDM,单位代码dwdm查询
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // Exact index-code match. It is skipped when zhibiaoDM is null or empty.
                sqlString.AppendFormat(@" and reasontable.zbdm='{0}' ", EscapeSqlValue(zhibiaoDM));
            }
            // School codes are split on the four separators, trimmed and matched exactly on
            // s.xxdm. "A；B" yields (s.xxdm= 'A' or s.xxdm= 'B'), and "33" does not match "3301".
            if (!string.IsNullOrEmpty(dwdm))
            {
                var tempArray = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // Split never returns null, so this branch always runs.
                if (tempArray != null)
                {
                    for (int i = 0; i < tempArray.Length; i++)
                    {
                        //单位代码的精确查询
                        tempArray[i] = @"s.xxdm= '" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                    }
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }

            }

            // These filters mirror SelectAllStatisticByIndex. With a non-empty jbdm and no
            // last-year database, this count equals the number of rows that method returns for the
            // same arguments.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted text pieces, ORed together.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The lower ZengJian bound is inclusive and scaled by 100, so 5 keeps stored
                // values of 500 and above.
                sqlString.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper ZengJian bound is inclusive and scaled by 100, so 5 keeps stored values of
            // 500 and below.
            if (maxZengJianValue != null)
            {
                sqlString.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // The count query runs once. A null or DBNull result is reported as 0 below.
            var scale = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString.ToString());
            if (scale == null || scale == DBNull.Value)
                return 0;
            // Convert.ToInt64 keeps totals beyond int range intact, unlike the int totals of the
            // paged methods.
            return Convert.ToInt64(scale);
        }

        /// <summary>
        /// 2015-08-08 查询数据库文件及数据在审核表中的结果增加，基于区域的节点树进行相应的查询操作
        /// </summary>
        /// <param name="jtables">基表名称可多表，仅限'基表名称'列；特别的 即末尾带'sub'的数据没有基表和指标的说明，认为是特定数据到综合数据的对应关系表；
        /// （新增）特别的，末尾带有2的表需要支持，需要对应一个基表，所以根据学校名称查询时，子表可能和父表名称相同，区分用的字段是CurrentSchoolName的不同</param>
        /// <param name="zhibiaoMC">指标名称，可空</param>
        /// <param name="dqdm">地区代码，支持对多个地区进行统计</param>       
        /// <param name="xxlbmc">学校类别，可空</param>
        /// <param name="lsgxmc">隶属关系，可空</param>
        /// <param name="cxflmc">城乡分类，可空</param>
        /// <param name="changeType">变化类型，可空</param>
        /// <param name="changeReason">变化原因，可空，并且不接受类似于 ’00'、'01' 等编码</param>
        /// <param name="nIndex">查询起始条数,返回记录从该条数据开始(从0算起)</param>
        /// <param name="perPageCount">每页记录数</param>       
        /// <param name="totalCount">返回总条数结果</param>
        /// <returns>按给定的jtables入参返回结果</returns>
        public ObservableCollection<ValidTipModel> SelectRegionNodeStatisticByDqdm(string jtables,
                                                                 string zhibiaoMC,
                                                                 string dqdm,
                                                                 string xxlbmc,
                                                                 string lsgxmc,
                                                                 string cxflmc,
                                                                 string changeType,
                                                                 string changeReason,
                                                                 int nIndex, int perPageCount, out int totalCount)
        {
            // Region-tree variant. No condition is fixed in the base query, so each filter below
            // must choose between "where" and "and".
            var list = new ObservableCollection<ValidTipModel>();
            // The page builder for the region tree. It receives order and limit only after the
            // count has run.
            var sqlstr = new StringBuilder();//获取记录集SQL
            // The count builder mirrors every condition added to the page builder but never
            // receives order or limit.
            var sqlstrt = new StringBuilder();
            // The select list is the same as Select's, so ValidTipModel receives the same columns
            // from either method.
            sqlstr.Append(@"select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm ");

            // The count starts from the same joins, with no where clause. Every condition below is
            // appended to it with the same keyword chosen for the page builder.
            sqlstrt.Append(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm ");
           
            // Only a single "00" turns off the region filter here. The value is not split, so it
            // is treated as one prefix. For example, "3301" selects codes starting with 3301.
            if (dqdm != "00")
            {
                // dqdm "3301" adds where reasontable.dqdm like '3301%'. A null or empty dqdm is
                // not "00" and escapes to an empty prefix, so it adds like '%', which matches
                // every row whose region code is not null.
                sqlstr.AppendFormat(@" where reasontable.dqdm like '{0}%' ", EscapeSqlValue(dqdm));
                // The count builder receives the same region clause, so it also holds a where
                // exactly when the page builder does.
                sqlstrt.AppendFormat(@" where reasontable.dqdm like '{0}%' ", EscapeSqlValue(dqdm));
            }

            //基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Report tables are matched exactly on jbdm and ORed, so several tables can be
                // listed, separated by semicolons.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                // Here jbdm is an optional filter list, not a required single table as in Select.
                // Leaving jtables empty lists rows from every report table.
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // "T1；T2" becomes (reasontable.jbdm='T1' or reasontable.jbdm='T2').
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // The page query decides the keyword for both builders. This relies on the two
                // having received the same clauses so far.
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));                    
                }
                else
                {
                    // This branch runs only when dqdm was "00", so no region condition exists and
                    // the table list opens the where clause.
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));                                         
                }               
            }

            //指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are split on semicolons and trimmed. "A；B" gives
                // (reasontable.zbmc='A' or reasontable.zbmc='B').
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // Index names are matched exactly on zbmc, not on the index code used by the
                    // single-table methods.
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // After either the region condition or the table condition this takes the "and"
                // branch. With 00 and no table list, it opens the where clause.
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    // The index-name group opens the where only when dqdm was 00 and jtables was
                    // empty.
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }      
            //其余条件为固定条件查询
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                // Category names are split on semicolons, trimmed and matched exactly on
                // xx.xxlbmc.
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // Each later filter repeats this check on the page builder and gives the count
                // builder the same keyword. The first filter present opens the where, and the rest
                // join with "and".
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    // For example, dqdm 00 with no tables or index names and category "A" produces
                    // " where (xx.xxlbmc='A')" in both builders.
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // The affiliation group follows the same where-or-and choice. Its names are exact
                // matches on ls.lsgxmc.
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted text pieces, ORed together, as in Select.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // Change type joins with "and" whenever any earlier condition exists.
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            // Reason pieces are contains matches. With every earlier filter empty and dqdm 00,
            // this group opens the where.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // "X" becomes reasontable.ChangeReason like '%X%', matching any reason that
                    // contains X.
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                    sqlstrt.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //获取总记录数参数
            object scalar = SqlHelper.DataBaseHelper.ExecuteScalar(sqlstrt.ToString());
            //转换总记录数：
            if (scalar != null && scalar != DBNull.Value)
            {
                // Convert.ToInt32 throws if the count exceeds int range.
                totalCount = Convert.ToInt32(scalar);
            }
            else
            {
                // 0 when the scalar is null or DBNull. This method applies no ZengJian bounds, so
                // its total can exceed GetCountRegionNodeStatisticByDqdm when bounds or a
                // last-year database are given there.
                totalCount = 0;
            }

            // Paging is applied only after the count query has run, so the total ignores the
            // limit.
            sqlstr.AppendFormat(" order by reasontable.dqdm limit {0},{1}", nIndex, perPageCount);//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm
            // Rows come from the page query only. With nIndex 0 and perPageCount 20, the list
            // holds the first 20 matches in region-code order.
            using (var modelJbzyybValidtip = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstr.ToString()))
            {
                while (modelJbzyybValidtip.Read())
                {
                    // Each model is built from the current row, whose columns are reasontable.*
                    // plus the five joined names.
                    list.Add(new ValidTipModel(modelJbzyybValidtip));
                }
            }
            // The returned page is independent of totalCount, which the caller can use to work out
            // the number of pages.
            return list;
        }


        /// <summary>
        /// 2015-08-08 查询数据库文件及数据在审核表中的结果增加，基于学校的节点树进行相应的查询操作
        /// </summary>
        /// <param name="dwdm">必须提供单位代码，表明查询哪一个学校的基表填报数据</param>
        /// <param name="jtables">基表名称可多表，仅限'基表名称'列；特别的 即末尾带'sub'的数据没有基表和指标的说明，认为是特定数据到综合数据的对应关系表；
        /// （新增）特别的，末尾带有2的表需要支持，需要对应一个基表，所以根据学校名称查询时，子表可能和父表名称相同，区分用的字段是CurrentSchoolName的不同</param>
        /// <param name="zhibiaoMC">指标名称，可空</param>
        ///<param name="changeType">变化类型，可空</param>
        /// <param name="changeReason">变化原因，可空，并且不接受类似于 ’00'、'01' 等编码</param>
        /// <param name="nIndex">查询起始条数,返回记录从该条数据开始(从0算起)</param>
        /// <param name="perPageCount">每页记录数</param>
        /// <param name="totalCount">返回总条数结果</param>
        /// <returns>按给定的jtables入参返回结果</returns>
        public ObservableCollection<ValidTipModel> SelectSchoolNodeStatisticByDqdm(string dwdm,string jtables,
                                                                 string zhibiaoMC,                                                                 
                                                                 string changeType,
                                                                 string changeReason,
                                                                 int nIndex, int perPageCount, out int totalCount)
        {
            // The school-tree page takes a school code, table and index names, and change filters.
            // It has no category, affiliation, urban/rural or region parameters.
            var list = new ObservableCollection<ValidTipModel>();
            // The page builder receives order and limit only after the count query has run.
            var sqlstr = new StringBuilder();//获取记录集SQL
            // The count builder receives the same fixed school condition and every later group,
            // but no order or limit.
            var sqlstrt = new StringBuilder();
            // The school code is a mandatory exact filter placed in the base where clause. Every
            // later condition can therefore always start with "and".
            sqlstr.AppendFormat(@"select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSqlValue(dwdm));

            // A null dwdm escapes to null and is written as an empty string, giving dwdm='' in
            // both builders.
            sqlstrt.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSqlValue(dwdm));

            //创建相应的条件，基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Tables, index names, change types and reasons each add an "and" group. The where
                // is already open, so no check is needed.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // "T1;T2" gives (reasontable.jbdm='T1' or reasontable.jbdm='T2'), restricting
                    // the school's rows to those tables.
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }
            //创建相应的条件，指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are exact matches on zbmc, ORed together.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted and compared as text.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                // Reasons are contains matches, ORed together.
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                sqlstrt.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }

            //获取总记录数参数
            object scalar = SqlHelper.DataBaseHelper.ExecuteScalar(sqlstrt.ToString());
            //转换总记录数：
            if (scalar != null && scalar != DBNull.Value)
            {
                // No ZengJian bounds or last-year join apply here, so this total can differ from
                // GetCountSchoolNodeStatisticByDqdm when those inputs are given.
                totalCount = Convert.ToInt32(scalar);
            }
            else
            {
                // A null or DBNull scalar gives a total of 0.
                totalCount = 0;
            }

            // Zero-based offset nIndex and page size perPageCount, ordered by region code.
            sqlstr.AppendFormat(" order by reasontable.dqdm limit {0},{1}", nIndex, perPageCount);//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm
            //记录结果
            using (var modelJbzyybValidtip = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstr.ToString()))
            {
                // Each row read becomes one model. An offset past the last match leaves the list
                // empty.
                while (modelJbzyybValidtip.Read())
                {
                    list.Add(new ValidTipModel(modelJbzyybValidtip));
                }
            }
            // Holds at most perPageCount models for the one school.
            return list;
        }


        /// <summary>
        /// 基于单个基表导出审核表数据，返回带中文列名的数据表
        /// </summary>
        /// <param name="jbdm">基表代码</param>
        /// <param name="zhibiaoDM">指标代码，可空</param>
        /// <param name="dqdm">地区代码，可空</param>
        /// <param name="xxlbmc">学校类别，可空</param>
        /// <param name="lsgxmc">隶属关系，可空</param>
        /// <param name="cxflmc">城乡分类，可空</param>
        /// <param name="changeType">变化类型（增加、减少），可空</param>
        /// <param name="changeReason">变化原因，可空</param>
        /// <param name="minZengJianValue">增减值范围的最小值，可空</param>
        /// <param name="maxZengJianValue">增减值范围的最大值，可空</param>
        /// <returns>导出用数据表</returns>
        public DataTable SelectForExcel(string jbdm,
                                                                 string zhibiaoDM,
                                                                 string dqdm,
                                                                 string xxlbmc,
                                                                 string lsgxmc,
                                                                 string cxflmc,
                                                                 string changeType,
                                                                 string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue)
        {
            // The case expression has no else branch, so a stored change type other than 1 or 2
            // exports an empty 变化类型 cell. zengjian*0.01 turns a stored 1250 into 12.5 in the 增减(%)
            // column.
            var sqlstr = new StringBuilder();//获取记录集SQL
            // Export columns are given Chinese aliases for the spreadsheet header. jbdm and zbdm
            // are kept under their own names at the end.
            sqlstr.AppendFormat(@"select  
                                        zbmc as '指标名称', 
                                        case changetype when 1 then '增加' when 2 then '减少' end as 变化类型,
                                        changereason as 变化原因,
                                        changeexplain as 原因说明,
                                        lastvalue as 上年数,
                                        currentvalue as 本年数,
                                        zengjian*0.01 as '增减(%)',
                                        reasontable.dwdm as 单位代码,
                                        s.xxmc as 单位名称,                                        
                                        reasontable.dqdm as 地区代码,
                                        re.dqmc as 地区名称,
                                        ls.lsgxmc as 隶属关系,
                                        xx.xxlbmc as 学校类别,
                                        cx.cxflmc as 城乡分类,
                                        reasontable.JBDM as jbdm,
                                        reasontable.ZBDM as zbdm 
                                        from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        where jbdm='{0}' ", EscapeSqlValue(jbdm));

            //根据 指标代码zhibiaoDM,地区代码dqdm查询
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // Exact index code. The region, lookup and reason filters that follow match
                // Select, while change type differs.
                sqlstr.AppendFormat(@" and reasontable.zbdm='{0}' ", EscapeSqlValue(zhibiaoDM));
            }
            // Null or empty dqdm exports every region.
            if (!string.IsNullOrEmpty(dqdm))
            {
                // "00" anywhere in the list cancels the region filter, so "3301,00" exports every
                // region.
                var tempArray = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                //对应于指标维护-地区维护中的“全省”的概念，地区查询条件包括 00 时，不需要考虑地区查询条件
                if (!tempArray.Contains("00"))
                {
                    // "3301" becomes reasontable.dqdm like '3301%', taking in every sub-region
                    // code.
                    for (int i = 0; i < tempArray.Length; i++)
                    {
                        tempArray[i] = @"reasontable.dqdm like '" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                    }

                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
            }

            // Category names are exact matches on the lookup name.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                // Only semicolons split category names. Commas stay inside a name.
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Affiliation names are exact matches on ls.lsgxmc, ORed together.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Urban/rural names are exact matches on cx.cxflmc, ORed together.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }  


            //变化类型有编辑或是清空后则只会是两个值，增加1或2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Unlike the other methods, the export takes the words 增加 and 减少 and maps them to
                // 1 and 2.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                // "增加；减少" yields (reasontable.ChangeType=1 or reasontable.ChangeType=2). A single
                // 增加 yields (reasontable.ChangeType=1).
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // Any other word keeps -1, and the resulting condition ChangeType=-1 never
                    // matches those codes. The value is a number, so it is not quoted or escaped.
                    short changeTypeNumber = -1;
                    // Trim lets " 增加 " map to 1. Apart from that the word comparison is exact.
                    string trimTemp = tempArray[i].Trim();
                    // The number starts at -1 and is changed only for the two words.
                    if (trimTemp == "增加")
                        changeTypeNumber = 1;
                    else if (trimTemp == "减少")
                        changeTypeNumber = 2;

                    // Each piece, matched or not, becomes one OR term. "增加；X" therefore still
                    // selects the increase rows, because the -1 term only adds an alternative.
                    tempArray[i] = @"reasontable.ChangeType=" + changeTypeNumber;
                }

                // The change-type group is ANDed with the earlier conditions.
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Reasons are contains matches, ORed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }      

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The bound is scaled by 100 to match stored ZengJian. A min of -100 becomes
                // -10000, the value the parameter notes describe as -1.
                sqlstr.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is inclusive. 100 becomes ZengJian<=(100*100), that is 10000.
            if (maxZengJianValue != null)
            {
                sqlstr.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Ordered by region code with no limit, so the DataTable holds every match.
            sqlstr.AppendFormat(@" order by reasontable.dqdm ");//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm
          
            // The result is returned as a DataTable whose column names are the Chinese aliases
            // above.
            return SqlHelper.DataBaseHelper.GetDataTable(sqlstr.ToString());
        }
        /// <summary>
        /// 2015-08-08 查询数据库文件及数据在审核表中的结果增加，基于区域的节点树进行相应的查询操作
        /// </summary>
        /// <param name="jtables">基表名称可多表，仅限'基表名称'列；特别的 即末尾带'sub'的数据没有基表和指标的说明，认为是特定数据到综合数据的对应关系表；
        /// （新增）特别的，末尾带有2的表需要支持，需要对应一个基表，所以根据学校名称查询时，子表可能和父表名称相同，区分用的字段是CurrentSchoolName的不同</param>
        /// <param name="zhibiaoMC">指标名称，可空</param>
        /// <param name="dqdm">地区代码，支持对多个地区进行统计</param>       
        /// <param name="xxlbmc">学校类别，可空</param>
        /// <param name="lsgxmc">隶属关系，可空</param>
        /// <param name="cxflmc">城乡分类，可空</param>
        /// <param name="changeType">变化类型，可空</param>
        /// <param name="changeReason">变化原因，可空，并且不接受类似于 ’00'、'01' 等编码</param>
        
        /// <returns>按给定的jtables入参返回结果</returns>
        public DataTable SelectForExcelRegionNodeStatisticByDqdm(string jtables,
                                                                 string zhibiaoMC,
                                                                 string dqdm,
                                                                 string xxlbmc,
                                                                 string lsgxmc,
                                                                 string cxflmc,
                                                                 string changeType,
                                                                 string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue)
        {
            // This export selects no region, category, affiliation or urban/rural columns. The 上年数
            // alias is written without "as", which MySQL accepts. jbdm appears twice, once as 基表名称
            // and once as jbdm.
            StringBuilder sqlstr = new StringBuilder();//获取记录集SQL

            // Region-tree export. It uses the same joins as the paged region query, but fewer
            // columns.
            sqlstr.AppendFormat(@"select  
                                        reasontable.jbdm as 基表名称,
                                        reasontable.zbmc as 指标名称, 
                                        case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,
                                        reasontable.changereason as 变化原因,
                                        reasontable.changeexplain as 原因说明,
                                        reasontable.lastvalue 上年数,
                                        reasontable.currentvalue as 本年数,
                                     
                                        reasontable.zengjian*0.01 as '增减(%)',
                                        reasontable.dwdm as 单位代码,
                                        s.xxmc as 单位名称,
                                        reasontable.jbdm as jbdm,
                                        reasontable.zbdm as zbdm 
                                         from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");

            // "00" alone means the whole province, with no region condition. Any other value is a
            // single region prefix.
            if (dqdm != "00")
            {
                // dqdm "3301" adds where reasontable.dqdm like '3301%'. A null or empty dqdm
                // becomes like '%'.
                sqlstr.AppendFormat(@" where reasontable.dqdm like '{0}%' ", EscapeSqlValue(dqdm));
            }

            //基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // The table list is exact jbdm matches, ORed together. An empty jtables exports
                // every report table.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // "T1；T2" gives (reasontable.jbdm='T1' or reasontable.jbdm='T2').
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // Each filter must check for an existing where, because the region condition may
                // have been skipped for "00".
                if (sqlstr.ToString().Contains("where"))
                {
                    // The "and" branch is taken whenever the region condition was added.
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    // This branch runs only when dqdm was "00".
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are split on semicolons and matched exactly on zbmc.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }            
            // Category names are exact matches, using the same where-or-and choice.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }            
            
            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Unlike SelectForExcel, this export compares change type as quoted text and does
                // not map 增加 or 减少 to numbers.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // "1；2" gives (reasontable.ChangeType='1' or reasontable.ChangeType='2').
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            // Reasons are contains matches, ORed together, and also choose between where and and.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The percentage bounds also need the where/and choice here, since every earlier
                // filter may have been absent.
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
                else
                {
                    // For example, dqdm 00 with only minZengJianValue 5 gives " where
                    // reasontable.ZengJian>=(100*5) ".
                    sqlstr.AppendFormat(@" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
            }
            // The upper bound is inclusive, with the same where-or-and choice.
            if (maxZengJianValue != null)
            {
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
                else
                {
                    // A max bound alone opens the where. With both bounds and nothing else, min
                    // opens it and max joins with and.
                    sqlstr.AppendFormat(@" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
            }
            
                        
            // Order only, with no limit, so every match goes into the DataTable.
            sqlstr.AppendFormat(" order by reasontable.dqdm ");//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm
          
            // Column names in the returned table are the aliases above.
            return SqlHelper.DataBaseHelper.GetDataTable(sqlstr.ToString());
        }


        /// <summary>
        /// 2015-08-08 查询数据库文件及数据在审核表中的结果增加，基于学校的节点树进行相应的查询操作
        /// </summary>
        /// <param name="dwdm">必须提供单位代码，表明查询哪一个学校的基表填报数据</param>
        /// <param name="jtables">基表名称可多表，仅限'基表名称'列；特别的 即末尾带'sub'的数据没有基表和指标的说明，认为是特定数据到综合数据的对应关系表；
        /// （新增）特别的，末尾带有2的表需要支持，需要对应一个基表，所以根据学校名称查询时，子表可能和父表名称相同，区分用的字段是CurrentSchoolName的不同</param>
        /// <param name="zhibiaoMC">指标名称，可空</param>
        ///<param name="changeType">变化类型，可空</param>
        /// <param name="changeReason">变化原因，可空，并且不接受类似于 ’00'、'01' 等编码</param>
       
        /// <returns>按给定的jtables入参返回结果</returns>
        public DataTable SelectForExcelSchoolNodeStatisticByDqdm(string dwdm,string jtables,
                                                                 string zhibiaoMC,                                                                 
                                                                 string changeType,
                                                                 string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue)
        {
            // School export with the same columns as the region export, limited to rows of one
            // school code.
            StringBuilder sqlstr = new StringBuilder();//获取记录集SQL
            
            // School-tree export. The school code is fixed in the base where clause, so later
            // filters always append "and".
            sqlstr.AppendFormat(@"select  
                                        reasontable.jbdm as 基表名称,
                                        reasontable.zbmc as 指标名称, 
                                        case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,
                                        reasontable.changereason as 变化原因,
                                        reasontable.changeexplain as 原因说明,
                                        reasontable.lastvalue 上年数,
                                        reasontable.currentvalue as 本年数,
                                        reasontable.zengjian*0.01 as '增减(%)',
                                        reasontable.dwdm as 单位代码,
                                        s.xxmc as 单位名称,
                                        reasontable.jbdm as jbdm,
                                        reasontable.zbdm as zbdm 
                                        from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSqlValue(dwdm));
             //创建相应的条件，基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Table, index, change type and reason filters all append "and" groups, because
                // the school condition already opened the where.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }
            //创建相应的条件，指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are exact matches on zbmc, ORed together.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }


            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are split on semicolons only.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    // Change type is quoted text here too, unlike the word mapping in
                    // SelectForExcel.
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }

            // Reasons are contains matches, ORed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));

            }
            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The lower bound is inclusive and scaled by 100.
                sqlstr.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is inclusive and scaled by 100.
            if (maxZengJianValue != null)
            {
                sqlstr.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Ordered by region code, with every match included.
            sqlstr.AppendFormat(" order by reasontable.dqdm ");//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm
          
            // The DataTable's headers are the aliases in the select list.
            return SqlHelper.DataBaseHelper.GetDataTable(sqlstr.ToString());
        }

        /// <summary>
        /// 2017-01-13增加，由于现有的方法中不含有所有的数目，所以通过多数据库连接查询的方式来获取准确的总数目，该方法与上一个方法中通过query进行查询获取数据的功能是相同的。
        /// </summary>
        public long GetCountRegionNodeStatisticByDqdm(string jtables,
                                                                 string zhibiaoMC,
                                                                 string dqdm,
                                                                 string xxlbmc,
                                                                 string lsgxmc,
                                                                 string cxflmc,
                                                                 string changeType,
                                                                 string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue,
            string lastYearDataBase)
        {
            // Counts the rows the region-tree list would return across all pages, with the
            // percentage bounds and the optional last-year join that the paged region query lacks.
            var sqlString = new StringBuilder();//获取记录集SQL
            // Only a null or empty name skips the last-year join. The marker string returns 0
            // before any SQL is built.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // Without a last-year database, the base has no where. The filters below add it on
                // first use.
                sqlString.Append(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm ");
            }
            else
            {
                // This marker means there is no last-year database, so the count is 0 without a
                // query.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // Unlike the single-table counts, this join links on s.xxdm. Both forms equal
                // reasontable.dwdm through the first join, so they keep the same rows.
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        join {0}.schoolinfo s1 on s.xxdm=s1.xxdm ", QuoteIdentifier(lastYearDataBase));
            }        
            // Only a single "00" removes the region filter. Otherwise the value is a prefix match.
            if (dqdm != "00")
            {
                // The first where, if any, comes from this prefix. With dqdm 00, the table, index
                // or a later filter opens it instead.
                sqlString.AppendFormat(@" where reasontable.dqdm like '{0}%' ", EscapeSqlValue(dqdm));
            }

            //基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Table names are split on semicolons and matched exactly on jbdm.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // The "and" branch is taken whenever the region prefix was added.
                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    // This branch runs only when dqdm was "00".
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are exact matches on zbmc.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }            
            // Category names are exact matches on xx.xxlbmc.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }            
            
            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted text pieces, ORed together.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            // Reasons are contains matches, ORed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlString.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // With dqdm 00 and no other filter, the min bound opens the where clause.
                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
                else
                {
                    // Example: " where reasontable.ZengJian>=(100*5) " when 5 is the only
                    // condition.
                    sqlString.AppendFormat(@" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
            }
            // The upper bound is inclusive and follows the same where-or-and choice.
            if (maxZengJianValue != null)
            {
                if (sqlString.ToString().Contains("where"))
                {
                    sqlString.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
                else
                {
                    // A max bound alone opens the where.
                    sqlString.AppendFormat(@" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
            }
            // A null or DBNull result counts as 0.
            var scale = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString.ToString());
            // A null or DBNull result returns 0.
            if (scale == null || scale == DBNull.Value)
                return 0;
            // The count is returned as a 64-bit value.
            return Convert.ToInt64(scale);
        }

        //用来得到总的记录数
        public long GetCountSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue,
            string lastYearDataBase)
        {
            // School-tree count with the same filters as SelectAllSchoolNodeStatisticByDqdm. With
            // no last-year database, it equals the number of rows that method returns for the same
            // arguments.
            var sqlString = new StringBuilder();//获取记录集SQL
            // A null or empty database name uses the plain count, with no year-over-year join.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // The school code is required and exact, and it is the first where condition.
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSqlValue(dwdm));
            }
            else
            {
                // This marker means there is no last-year database, so the count is 0.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // The last-year join keeps only schools also present in that database. The school
                // code comes before the identifier in the format arguments.
                sqlString.AppendFormat(@"select count(1) from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm
                                                        join {1}.schoolinfo s1 on s.xxdm=s1.xxdm where reasontable.dwdm='{0}' ", EscapeSqlValue(dwdm), QuoteIdentifier(lastYearDataBase));
            }
            //创建相应的条件，基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Tables are an exact jbdm list, ORed together and joined with "and", since the
                // where is always open.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }
            //创建相应的条件，指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are exact matches on zbmc, ORed together.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }


            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted text pieces.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Reasons are contains matches, ORed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }
                sqlString.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }
            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The lower bound is inclusive and scaled by 100.
                sqlString.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue != null)
            {
                // The upper bound is inclusive and scaled by 100.
                sqlString.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            //获取总记录数参数
            var scale = SqlHelper.DataBaseHelper.ExecuteScalar(sqlString.ToString());
            // A null or DBNull result counts as 0.
            if (scale == null || scale == DBNull.Value)
                return 0;
            // The count is returned as a 64-bit value.
            return Convert.ToInt64(scale);
        }

        /// <summary>
        /// 2017-07-13 增加导出全部的，以下代码即增加的部分
        /// </summary>
        public ObservableCollection<ValidTipModel> SelectAllSchoolNodeStatisticByDqdm(string dwdm,
    string jtables,
                                                                 string zhibiaoMC,
                                                                 string changeType,
                                                                 string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue)
        {
            // Unpaged school-tree list. It returns every matching row for the one school, ordered
            // by region code.
            var listResult = new ObservableCollection<ValidTipModel>();
            // A single builder for the row query. No count query or paging is involved.
            var sqlstr = new StringBuilder();//获取记录集SQL
            // The fixed school condition means every filter below starts with "and". A null dwdm
            // becomes dwdm=''.
            sqlstr.AppendFormat(@"select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSqlValue(dwdm));


            //创建相应的条件，基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Table names are split on semicolons and matched exactly on jbdm.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //创建相应的条件，指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are exact matches on zbmc.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }


            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted text pieces.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            // Reasons are contains matches, ORed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }
                sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // Bounds are inclusive and scaled by 100, as in the counts.
                sqlstr.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue != null)
            {
                // With both bounds equal, only rows with exactly that stored value remain.
                sqlstr.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Order only, with no limit.
            sqlstr.AppendFormat(@" order by reasontable.dqdm ");//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm

            // The reader is disposed when the using block ends, including when a model constructor
            // throws.
            using (var modelJbzyybValidtip = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstr.ToString()))
            {
                while (modelJbzyybValidtip.Read())
                {
                    listResult.Add(new ValidTipModel(modelJbzyybValidtip));
                }
            }
            // An empty collection when nothing matches.
            return listResult;
        }

        /// <summary>
        /// 2017-07-13 增加导出全部的，以下代码即增加的部分
        /// </summary>
        public ObservableCollection<ValidTipModel> SelectAllRegionNodeStatisticByDqdm(string jtables,
                                                                    string zhibiaoMC,
                                                                    string dqdm,
                                                                    string xxlbmc,
                                                                    string lsgxmc,
                                                                    string cxflmc,
                                                                    string changeType,
                                                                    string changeReason,
            double? minZengJianValue,
            double? maxZengJianValue)
        {
            // Unpaged region-tree list with the same filters as the paged version, plus the
            // percentage bounds.
            var list = new ObservableCollection<ValidTipModel>();
            // Row query builder. The base select has no where clause.
            var sqlstr = new StringBuilder();//获取记录集SQL
            // The select list matches the paged region query, so the models carry the same
            // columns.
            sqlstr.Append(@"select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable 
                                                        join schoolinfo s on reasontable.dwdm=s.xxdm 
                                                        join regioninfo re on reasontable.dqdm=re.dqdm
                                                        join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm
                                                        join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm
                                                        join cxfldminfo cx on cx.cxfldm=s.cxfldm ");

            // "00" alone selects all regions. Any other value is one prefix.
            if (dqdm != "00")
            {
                // Prefix match: "33" also selects every code beginning with 33.
                sqlstr.AppendFormat(@" where reasontable.dqdm like '{0}%' ", EscapeSqlValue(dqdm));
            }

            //基表名称可多表，对于单表，形如 @"reasontable.jbdm='BJB05-01'"
            if (!string.IsNullOrEmpty(jtables))
            {
                // Table names are split on semicolons and matched exactly on jbdm.
                var tempArray = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.jbdm='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                // The "and" branch is taken whenever the region prefix was added.
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    // This branch runs only when dqdm was "00".
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //指标名称可多个指标查询，对于单指标，形如 @"reasontable.zbmc='学校数'"
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Index names are exact matches on zbmc.
                var tempArray = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = "reasontable.zbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }
            // Category names are exact matches, with the same where-or-and choice.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                var tempArray = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"xx.xxlbmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                var tempArray = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"ls.lsgxmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                var tempArray = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"cx.cxflmc='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //变化类型有编辑或是清空后则只会是两个值，增加1或减少2
            if (!string.IsNullOrEmpty(changeType))
            {
                // Change types are quoted text pieces.
                var tempArray = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeType='" + EscapeSqlValue(tempArray[i].Trim()) + "'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            // Reasons are contains matches, ORed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                var tempArray = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = @"reasontable.ChangeReason like '%" + EscapeSqlValue(tempArray[i].Trim()) + "%'";
                }

                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and ({0})", string.Join(" or ", tempArray));
                }
                else
                {
                    sqlstr.AppendFormat(@" where ({0})", string.Join(" or ", tempArray));
                }
            }

            //数值百分比变化处理，2015-10-29 增加

            if (minZengJianValue != null)
            {
                // The percentage bound chooses where or and, since no earlier condition may exist.
                if (sqlstr.ToString().Contains("where"))
                {
                    // Example: minZengJianValue 5 appends " and reasontable.ZengJian>=(100*5) ".
                    sqlstr.AppendFormat(@" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
                else
                {
                    sqlstr.AppendFormat(@" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
            }
            if (maxZengJianValue != null)
            {
                if (sqlstr.ToString().Contains("where"))
                {
                    sqlstr.AppendFormat(@" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
                else
                {
                    // A max bound alone opens the where.
                    sqlstr.AppendFormat(@" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
            }

            // No limit, so every match is read.
            sqlstr.AppendFormat(@" order by reasontable.dqdm ");//排序方式也可为 按照学校中的自然顺序即 reasontable.dwdm

            // The reader is disposed when the using block ends.
            using (var modelJbzyybValidtip = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstr.ToString()))
            {
                while (modelJbzyybValidtip.Read())
                {
                    list.Add(new ValidTipModel(modelJbzyybValidtip));
                }
            }
            // Every match is returned in one collection, in region-code order.
            return list;
        }

        /// <summary>
        /// 转义拼接到SQL字符串常量中的值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // MySqlHelper.EscapeString escapes quotes and backslashes for use inside a quoted
            // literal. A null input passes through as null. LIKE wildcards % and _ are not
            // escaped, so they still act as wildcards in prefix and substring matches.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 将数据库名称作为标识符引用
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in backticks and doubles any backtick inside it: a`b becomes `a``b`.
            // A null name throws, which is why callers use it only after checking for null or
            // empty.
            return "`" + name.Replace("`", "``") + "`";
        }
    }
}
