/*
 * Builds MySQL query text from caller filters for the change-reason report, runs it through
 * SqlHelper.DataBaseHelper, and returns the result as ModelJbyytj rows, an export DataTable or a
 * count. The methods form three groups: one report table chosen by jbdm, a region node spanning
 * the report tables in jtables under a dqdm prefix, and a single school chosen by dwdm. Paged
 * methods build a row query and a count query side by side, run the count, and only then append
 * the order and limit clause to the row query. Most multi-value filters are split on semicolons,
 * trimmed, escaped and OR-ed inside parentheses. No state is kept between calls, because each call
 * builds and runs its own text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.Jbyytj
{
    /// <summary>
    /// Data access for the year-over-year change-reason report. Every query is built as SQL text
    /// over jblrdbvalidtip joined to the school, region, school-category, affiliation and
    /// urban/rural lookup tables. Because these are inner joins, a reason row whose school or any
    /// lookup code has no match is never listed or counted. Every caller-supplied string value must
    /// go through EscapeSql before it is placed between quotes, and every database name through
    /// EscapeIdentifier before it is placed between backticks.
    /// </summary>
    public class MySqlDALJbyytj : IDALJbyytj
    {
        /// <summary>
        /// Makes a value safe to place inside a single-quoted MySQL string literal. Backslashes are
        /// doubled first because MySQL treats a backslash as an escape character in string
        /// literals; doubling them after the quotes would corrupt the quote escaping. Example: a\'b
        /// becomes a\\''b. A null value is returned as null, and string.Format then inserts it as
        /// empty text, so a null code turns into '' or, inside a like pattern, into '%'.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // The null test has to come before the Replace calls, because calling Replace on a
            // null string reference throws NullReferenceException.
            if (value == null)
            {
                return null;
            }
            // The order of these two Replace calls matters. Doubling quotes first and backslashes
            // second would leave a backslash in front of a doubled quote.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Makes a value safe to place inside a backtick-quoted MySQL identifier by doubling each
        /// backtick. The value must not be null; this method does no null check, and every caller
        /// has already tested for empty.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            // For example, a database named ab`c becomes ab``c, which MySQL reads inside the
            // surrounding backticks as the single name ab`c. A null value throws
            // NullReferenceException at this call.
            return value.Replace("`", "``");
        }

        /// <summary>
        /// Returns one page of reason rows for a single report table, along with the total number
        /// of matching rows. nIndex is a row offset, not a page number. Multi-value filters are
        /// split on ';' and its full-width form, and region codes also split on ',' and its
        /// full-width form. Values inside one filter are OR-ed together, and separate filters are
        /// AND-ed.
        /// </summary>
        public ObservableCollection<ModelJbyytj> Select(string jbdm, string zhibiaoDM, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            int nIndex, int perPageCount, out int totalCount)
        {
            // Row query text. The order and limit clause is appended to it only after the count
            // query has run.
            StringBuilder sb = new StringBuilder();
            // Count query text. It receives every filter the row query receives but never the
            // limit, so it measures all pages and not only the current one.
            StringBuilder sb_Count = new StringBuilder();
            // Stays empty, not null, when no row matches or when nIndex is past the last matching
            // row.
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();

            // The row query and the count query must receive identical filters in the same order,
            // or totalCount will not match the rows that can be paged through.
            sb.AppendFormat("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            // The joins and WHERE text here must match the row query above, because only the
            // select list differs. A join added to one query and not the other would make
            // totalCount disagree with the rows that can be paged.
            sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            // The indicator filter takes one code and compares it exactly. It is not split, so
            // "a;b" is looked up as one literal value.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                // Qualified with reasontable so that the code is read from the reason row, not
                // from a joined lookup table.
                sb.AppendFormat(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
                // The same condition goes into the count text, which keeps both queries filtering
                // the same rows.
                sb_Count.AppendFormat(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }
            // A null or empty region string adds no region condition, so rows from every region
            // are included.
            if (!string.IsNullOrEmpty(dqdm))
            {
                // Empty pieces are dropped, so "3201;;" produces one condition. Each piece is
                // trimmed before it is used.
                string[] dqdms = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // If any entry is "00", the region filter is dropped entirely, even when other
                // codes are also listed. Only the exact text "00" has this effect, because
                // Contains runs on the untrimmed pieces and " 00" does not match.
                if (!dqdms.Contains("00"))
                {
                    // Each piece is rewritten in place, from a code into a complete LIKE
                    // condition, so the array can then be joined directly with or.
                    for (int i = 0; i < dqdms.Length; i++)
                    {
                        // Region codes are matched as prefixes. For example, "32" matches 3201 and
                        // 320102, so a parent code includes all of its sub-regions.
                        dqdms[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSql(dqdms[i].Trim()));
                    }
                    // Example: "32;3301" gives and (reasontable.dqdm like '32%' or
                    // reasontable.dqdm like '3301%'). The parentheses stop the or group from
                    // binding to the earlier and conditions.
                    sb.AppendFormat(" and ({0})", string.Join(" or ", dqdms));
                    // The count query receives the identical group, so totalCount covers the same
                    // regions as the rows.
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", dqdms));
                }
            }
            // School category is filtered by its display name from the xxlbdminfo lookup, not by
            // the category code stored on the school.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                // Only semicolons split this value, so a name containing a comma stays whole.
                // "A；B" with the full-width semicolon splits the same way as "A;B".
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    // This is exact equality after trimming. " A " matches a stored name A, but a
                    // partial name does not.
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                // Several names are OR-ed. For example, "A;B" gives and (xx.xxlbmc='A' or
                // xx.xxlbmc='B').
                sb.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
            }
            // Affiliation is matched by name through ls, which joins on the school's lsgxdm.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    // The name is trimmed, then escaped, so a name containing an apostrophe, such
                    // as a'b, is placed as a''b between the quotes.
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                // Appended to both texts in the same position, which keeps the count and the page
                // in step.
                sb.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
            }
            // Urban/rural category is matched by name through cx, which joins on the school's
            // cxfldm.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    // This is an exact, trimmed match on the category name, OR-ed with any other
                    // names in the list.
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                // The count query receives the same group.
                sb.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
            }
            // Change type is compared here as quoted text. The caller therefore passes stored type
            // values, not the display words that SelectForExcel translates.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    // For example, "1;2" gives and (reasontable.ChangeType='1' or
                    // reasontable.ChangeType='2'), which keeps both increases and decreases.
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // With no reason terms given, no condition is added, so rows are kept whatever their
            // reason text is, including null.
            if (!string.IsNullOrEmpty(changeReason))
            {
                // Terms split on semicolons in either width. Commas stay part of a term.
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    // Reason text is matched as a substring. Several terms match a row when any
                    // one of them occurs. The LIKE wildcards % and _ are not escaped, so they keep
                    // their pattern meaning when they appear in a search term.
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                // For example, "x;y" gives and (reasontable.ChangeReason like '%x%' or
                // reasontable.ChangeReason like '%y%').
                sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // The count runs before the limit clause is appended to the row query, so totalCount
            // covers every matching row rather than just the current page. A null or DBNull result
            // is treated as zero.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // The result is checked before conversion because Convert.ToInt32 throws
            // InvalidCastException on DBNull.Value.
            if (objCount != null && objCount != DBNull.Value)
            {
                // MySQL returns count(1) as BIGINT. Convert.ToInt32 narrows it and throws
                // OverflowException if the count is above Int32.MaxValue.
                totalCount = Convert.ToInt32(objCount);
            }
            else
            {
                // Zero is also the result when nothing matches, so a caller cannot tell an empty
                // match from a missing scalar.
                totalCount = 0;
            }
            // MySQL reads "limit offset,count". For example, nIndex 40 with perPageCount 20
            // returns rows 41 to 60. Ordering by region code keeps the pages stable only as far as
            // dqdm is unique; rows with equal codes have no defined order between them.
            sb.AppendFormat(" order by reasontable.dqdm limit {0},{1}", nIndex, perPageCount);
            // The reader is disposed when this block ends, including when a model constructor
            // throws partway through the rows.
            using (DbDataReader _Reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                // At most perPageCount rows arrive, in dqdm order, starting after the first nIndex
                // matches.
                while (_Reader.Read())
                {
                    // The model is built from the reader while it is positioned on the current
                    // row. The select list supplies reasontable.* plus the five lookup name
                    // columns.
                    ModelJbyytj model = new ModelJbyytj(_Reader);
                    // Rows are added in reader order, so the collection keeps the region-code
                    // ordering of the query.
                    listfull.Add(model);
                }
            }
            // The models are returned after the reader has been disposed, so they must not rely on
            // it staying open.
            return listfull;
        }

        /// <summary>
        /// Returns all matching rows for one report table, with no paging. It filters by school
        /// codes rather than region prefixes. Each school code is matched exactly against s.xxdm,
        /// and several codes are OR-ed.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectAllStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue)
        {
            // Filled from the reader below. It is empty when nothing matches.
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            StringBuilder sb = new StringBuilder();
            // This uses the same row shape as Select, so the same ModelJbyytj constructor can read
            // it. There is no count query, because nothing is paged.
            sb.AppendFormat("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            // The indicator code is matched exactly and is not split, as in Select.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sb.AppendFormat(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }
            // School codes take the place of Select's region filter. A null or empty value keeps
            // every school.
            if (!string.IsNullOrEmpty(dwdm))
            {
                // School codes split on commas as well as semicolons, in both widths, so "A01,A02"
                // and "A01；A02" both give the same two codes. Empty pieces are dropped.
                string[] dwdms = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (dwdms != null)
                {
                    // Each code is trimmed before it is escaped, so " A01 " matches A01.
                    for (int i = 0; i < dwdms.Length; i++)
                    {
                        // This is an exact match on the school code, unlike the prefix match used
                        // for region codes.
                        dwdms[i] = string.Format("s.xxdm= '{0}'", EscapeSql(dwdms[i].Trim()));
                    }
                    // Example: "A01;A02" gives and (s.xxdm= 'A01' or s.xxdm= 'A02'). Unlike the
                    // region filter, there is no "00" value that selects all schools.
                    sb.AppendFormat(" and ({0})", string.Join(" or ", dwdms));
                }
            }

            // The category filter works as in Select: split on semicolons, trimmed, matched
            // exactly, and OR-ed within the filter.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                // The OR group is wrapped in parentheses so that it ANDs with the school-code
                // group as one unit.
                sb.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
            }
            // Affiliation names are filtered the same way as in Select.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
            }
            // Urban/rural names are filtered the same way as in Select.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
            }
            // Change type is compared as quoted stored values, as in Select.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // ZengJian is stored as the percentage times 100, which is why the export divides it
            // by 100 with *0.01. The bounds are given in percent and scaled to match. For example,
            // min 5 and max 12.5 become ZengJian>=(100*5) and ZengJian<=(100*12.5), so stored
            // values from 500 to 1250 are kept. Both bounds are inclusive.
            if (minZengJianValue.HasValue)
            {
                // HasValue has been checked, so the nullable prints as its double value. A minimum
                // of 0 still adds ZengJian>=(100*0), which keeps only changes that are zero or
                // positive.
                sb.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                // A maximum below the minimum leaves no row that satisfies both bounds. For
                // example, min 10 and max 5 give >=1000 and <=500, so the result is empty rather
                // than an error.
                sb.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // No limit is appended, so the whole filtered set is read into the collection.
            sb.Append(" order by reasontable.dqdm ");
            // The reader is disposed when the block ends, as in Select.
            using (DbDataReader _Reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (_Reader.Read())
                {
                    // Each row is mapped by the same constructor as the paged form, so both
                    // methods return the same columns.
                    ModelJbyytj model = new ModelJbyytj(_Reader);
                    listfull.Add(model);
                }
            }
            // The collection is empty when nothing matched.
            return listfull;
        }

        /// <summary>
        /// Counts reason rows for a report table under the region-prefix filters and percentage
        /// bounds. When lastYearDataBase names a database, only rows whose school code also exists
        /// in that database's schoolinfo are counted.
        /// </summary>
        public long GetCountRegionNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue,
            string lastYearDataBase)
        {
            // Only a count query is built. Nothing is paged or ordered, because neither affects a
            // count.
            StringBuilder sb_Count = new StringBuilder();
            // With no last-year database named, the count covers all rows, with no check against
            // the prior year.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // These are the same joins and jbdm test as Select's count, so for the same
                // filters, and with no bounds, the two methods count the same rows.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            }
            else
            {
                // This exact marker string means that no prior-year database exists. The method
                // then returns 0 without running any query, rather than treating the marker as a
                // database name.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // The inner join to `db`.schoolinfo keeps only schools present in the prior year.
                // If a school code appears more than once in that table, the matching rows are
                // counted once per duplicate. The database name is backtick-quoted, so it is
                // escaped as an identifier and not as a string.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join `{1}`.schoolinfo s1 on reasontable.dwdm=s1.xxdm where jbdm='{0}' ", EscapeSql(jbdm), EscapeIdentifier(lastYearDataBase));
            }
            // The indicator code is matched exactly and is not split.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sb_Count.AppendFormat(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }
            // Region handling matches Select. Prefixes are OR-ed, and an exact "00" entry removes
            // the region condition.
            if (!string.IsNullOrEmpty(dqdm))
            {
                // Region codes split on commas and semicolons in both widths. Empty pieces are
                // dropped.
                string[] dqdms = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // This is a whole-entry test on the untrimmed pieces, as in Select.
                if (!dqdms.Contains("00"))
                {
                    for (int i = 0; i < dqdms.Length; i++)
                    {
                        // For example, "3201" becomes reasontable.dqdm like '3201%', which also
                        // matches longer codes that start with 3201.
                        dqdms[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSql(dqdms[i].Trim()));
                    }
                    // Region conditions are OR-ed inside one group, which is ANDed with the jbdm
                    // test.
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", dqdms));
                }
            }
            // Category names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
            }
            // Affiliation names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
            }
            // Urban/rural names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // The bounds are in percent and scaled by 100, as in the unpaged select, so a range of
            // 5 to 10 counts stored values from 500 through 1000.
            if (minZengJianValue.HasValue)
            {
                sb_Count.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is inclusive, like the lower one.
            if (maxZengJianValue.HasValue)
            {
                sb_Count.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // A null or DBNull result is returned as 0. Otherwise the count is widened to long.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // The result is checked first because Convert.ToInt64 throws InvalidCastException on
            // DBNull.Value.
            if (objCount == null || objCount == DBNull.Value)
            {
                return 0;
            }
            // Convert.ToInt64 keeps the full BIGINT range, unlike the int totals of the paged
            // selects.
            return Convert.ToInt64(objCount);
        }

        /// <summary>
        /// This is the school-node form of the count. It uses exact school codes in place of region
        /// prefixes, and follows the same rules for the prior-year database and its marker value.
        /// </summary>
        public long GetCountSchoolNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue,
            string lastYearDataBase)
        {
            // Only a count query is built, with the same filters as SelectAllStatisticByIndex.
            StringBuilder sb_Count = new StringBuilder();
            // A null or empty database name means the count runs without any prior-year join.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // With the same filters, this counts exactly the rows that
                // SelectAllStatisticByIndex returns, because both use the same joins and
                // conditions.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            }
            else
            {
                // This is the same no-prior-year marker. The method returns 0 without querying.
                if (lastYearDataBase == "无上年账套")
                {
                    // The marker is caught before EscapeIdentifier, so it never reaches the SQL
                    // text.
                    return 0;
                }
                // The prior-year join matches on reasontable.dwdm, the same school code used by
                // the first join. A school missing from that database removes its rows from the
                // count.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join `{1}`.schoolinfo s1 on reasontable.dwdm=s1.xxdm where jbdm='{0}' ", EscapeSql(jbdm), EscapeIdentifier(lastYearDataBase));
            }
            // The indicator code is matched exactly and is not split.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sb_Count.AppendFormat(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }
            // School codes are matched exactly, with the same separators as
            // SelectAllStatisticByIndex. A null or empty value keeps every school.
            if (!string.IsNullOrEmpty(dwdm))
            {
                // Commas and semicolons in both widths separate the codes. Empty pieces are
                // dropped.
                string[] dwdms = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (dwdms != null)
                {
                    for (int i = 0; i < dwdms.Length; i++)
                    {
                        // This is an exact match on the trimmed, escaped code against s.xxdm.
                        dwdms[i] = string.Format("s.xxdm= '{0}'", EscapeSql(dwdms[i].Trim()));
                    }
                    // Several codes are OR-ed inside one parenthesised group.
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", dwdms));
                }
            }

            // Category names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
            }
            // Affiliation names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
            }
            // Urban/rural names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // For example, a minimum of 2.5 gives ZengJian>=(100*2.5), which keeps stored values
            // of 250 and above.
            if (minZengJianValue.HasValue)
            {
                sb_Count.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The maximum is inclusive and is scaled the same way.
            if (maxZengJianValue.HasValue)
            {
                sb_Count.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // The count runs once, with every condition already appended.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // A null or DBNull result is reported as 0.
            if (objCount == null || objCount == DBNull.Value)
            {
                return 0;
            }
            // The count is widened to long.
            return Convert.ToInt64(objCount);
        }

        /// <summary>
        /// Builds the export table for one report table. The column aliases become the sheet
        /// headers, so renaming an alias changes the exported header text. The jbdm and zbdm
        /// columns are kept under code names, after the display columns.
        /// </summary>
        public DataTable SelectForExcel(string jbdm, string zhibiaoDM, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            StringBuilder sb = new StringBuilder();
            // Change type 1 is shown as an increase and 2 as a decrease. Any other stored value
            // shows as NULL. zengjian*0.01 turns the stored value back into percent; for example,
            // 1250 exports as 12.50.
            sb.AppendFormat("select zbmc as '指标名称', case changetype when 1 then '增加' when 2 then '减少' end as 变化类型,changereason as 变化原因,changeexplain as 原因说明,lastvalue as 上年数,currentvalue as 本年数,zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.dqdm as 地区代码,re.dqmc as 地区名称,ls.lsgxmc as 隶属关系,xx.xxlbmc as 学校类别,cx.cxflmc as 城乡分类,reasontable.JBDM as jbdm,reasontable.ZBDM as zbdm from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where jbdm='{0}' ", EscapeSql(jbdm));
            // The indicator code filter is applied exactly as in the paged select.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sb.AppendFormat(" and reasontable.zbdm='{0}' ", EscapeSql(zhibiaoDM));
            }
            // Region codes are matched by prefix, as in Select, with commas and semicolons as
            // separators.
            if (!string.IsNullOrEmpty(dqdm))
            {
                string[] dqdms = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // An exact "00" entry exports every region.
                if (!dqdms.Contains("00"))
                {
                    for (int i = 0; i < dqdms.Length; i++)
                    {
                        // For example, "32" exports rows whose region code starts with 32.
                        dqdms[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSql(dqdms[i].Trim()));
                    }
                    sb.AppendFormat(" and ({0})", string.Join(" or ", dqdms));
                }
            }
            // Category names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
            }
            // Affiliation names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
            }
            // Urban/rural names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
            }
            // Unlike the other methods, this filter takes the display words and compares numeric
            // codes, not quoted text.
            if (!string.IsNullOrEmpty(changeType))
            {
                // The value splits on semicolons in both widths, and then each word is translated
                // into its numeric code.
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    // A word that is neither the increase nor the decrease label maps to -1, which
                    // matches no stored type. A list made only of unknown words therefore returns
                    // an empty table instead of ignoring the filter.
                    short changeTypeCode = -1;
                    // The word is trimmed first, so spaces around the increase or decrease word do
                    // not turn it into -1.
                    string changeTypestr = zjlxs[i].Trim();
                    // The comparison is exact and ordinal, so only these two display words map to
                    // codes.
                    if (changeTypestr == "增加")
                    {
                        changeTypeCode = 1;
                    }
                    else if (changeTypestr == "减少")
                    {
                        changeTypeCode = 2;
                    }
                    // The code is an integer, so it is placed without quotes. No escaping is
                    // needed here because only -1, 1 or 2 can reach this line.
                    zjlxs[i] = string.Format("reasontable.ChangeType={0}", changeTypeCode);
                }
                // Example: giving both words produces and (reasontable.ChangeType=1 or
                // reasontable.ChangeType=2).
                sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // The lower bound is scaled by 100 to match stored ZengJian, the same value the export
            // shows after multiplying by 0.01.
            if (minZengJianValue.HasValue)
            {
                sb.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is scaled the same way and is inclusive.
            if (maxZengJianValue.HasValue)
            {
                sb.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // The export uses the same region-code order as the on-screen lists.
            sb.Append(" order by reasontable.dqdm ");
            // The full text goes to GetDataTable. The DataTable column names come from the aliases
            // in the select list.
            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }

        /// <summary>
        /// Returns one page for a region node, across one or more report tables given in jtables.
        /// The base query has no WHERE clause, so each filter has to decide whether to start the
        /// clause or extend it.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            int nIndex, int perPageCount, out int totalCount)
        {
            // Filled from the reader after the count has run.
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            // The row query. Filters here choose between where and and by looking at this text.
            StringBuilder sb = new StringBuilder();
            // The count query. It makes the same where-or-and choice on its own text.
            StringBuilder sb_Count = new StringBuilder();
            // There is no WHERE here, unlike the table-level queries, because jbdm is not fixed
            // and the report tables come from jtables.
            sb.Append("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");
            // The count starts from the same joins, so the two texts stay alike as long as every
            // filter below is applied to both.
            sb_Count.Append("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");
            // "00" means all regions, so no region condition is added. A null dqdm is not "00"; it
            // passes through EscapeSql as null and becomes like '%', which matches every non-null
            // code.
            if (dqdm != "00")
            {
                // dqdm is one code here and is not split. "32" gives where reasontable.dqdm like
                // '32%', while "32;33" would be searched as the literal prefix 32;33.
                sb.AppendFormat(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
                // The same region condition opens the count query's WHERE clause.
                sb_Count.AppendFormat(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }
            // An empty jtables adds no table condition, so rows from every report table are
            // included.
            if (!string.IsNullOrEmpty(jtables))
            {
                // Report table codes split on semicolons only, in both widths.
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // For example, "T1;T2" gives reasontable.jbdm='T1' or reasontable.jbdm='T2'
                    // inside the parentheses.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                // The choice between where and and depends on whether the text built so far
                // contains "where". This holds only while neither the base query nor any escaped
                // filter value already added contains that word. A value with "where" in it, added
                // while no WHERE clause exists yet, would make the next filter start with and,
                // which leaves the SQL without a WHERE keyword.
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", jts));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", jts));
                }
                // The count builder makes the same choice on its own text, so its clause structure
                // stays in step with the row query.
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", jts));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", jts));
                }
            }
            // Indicator names may be listed, and each is compared exactly after trimming.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                // Names split on semicolons in both widths. Empty pieces are dropped.
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    // Indicators are matched here by name (zbmc), not by code as in the
                    // table-level methods.
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", zbs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", zbs));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zbs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", zbs));
                }
            }
            // With dqdm "00" and no jtables or indicator, this category filter is the first one
            // and opens the WHERE clause itself.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    // This is an exact, trimmed match on the category name.
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", xxlbs));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", xxlbs));
                }
            }
            // Affiliation names follow the same pattern, with their own where-or-and choice.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    // This is an exact, trimmed match on the affiliation name.
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", lsgxs));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", lsgxs));
                }
            }
            // Urban/rural names follow the same pattern.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    // This is an exact, trimmed match on the urban/rural name.
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", cxfls));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", cxfls));
                }
            }
            // Change type follows the same pattern.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    // The stored type is compared as quoted text, as in the table-level select.
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", zjlxs));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", zjlxs));
                }
            }
            // Reason terms follow the same pattern.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    // Each term becomes a substring match. Several terms are OR-ed.
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", bhyys));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", bhyys));
                }
            }
            // The count runs before limit is appended, so it is the full total for the node. A
            // null or DBNull result becomes 0.
            object objCount = DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // The result is checked before conversion because Convert.ToInt32 throws
            // InvalidCastException on DBNull.Value.
            if (objCount != null && objCount != DBNull.Value)
            {
                // MySQL returns count(1) as BIGINT. Convert.ToInt32 throws OverflowException above
                // Int32.MaxValue.
                totalCount = Convert.ToInt32(objCount);
            }
            else
            {
                // Zero is also the value when nothing matches.
                totalCount = 0;
            }
            // nIndex is a row offset, as in Select.
            sb.AppendFormat(" order by reasontable.dqdm limit {0},{1}", nIndex, perPageCount);
            // DataBaseHelper is reached through the using static import of SqlHelper. It is the
            // same member named SqlHelper.DataBaseHelper in the other methods.
            using (DbDataReader _Reader = DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (_Reader.Read())
                {
                    // Each row is mapped from the current reader position into a model.
                    ModelJbyytj model = new ModelJbyytj(_Reader);
                    listfull.Add(model);
                }
            }
            // At most perPageCount models are returned.
            return listfull;
        }

        /// <summary>
        /// Returns one page of rows for a single school across the selected report tables. There is
        /// no region, category, affiliation or urban/rural filter, because the school fixes all of
        /// those.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC,
            string changeType,
            string changeReason,
            int nIndex, int perPageCount, out int totalCount)
        {
            // Filled from the reader after the count has run.
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            // The row query, with the school code already in its WHERE.
            StringBuilder sb = new StringBuilder();
            // The count query, built from the same base conditions.
            StringBuilder sb_Count = new StringBuilder();
            // This filters on reasontable.dwdm, the reason row's own school code, which the first
            // join also ties to s.xxdm. A null dwdm becomes dwdm='' here.
            sb.AppendFormat("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            // The count uses the same school condition, so every later filter can append and to
            // both texts.
            sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            // An empty jtables keeps the school's rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                // Report table codes split on semicolons only.
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", jts));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", jts));
            }
            // Indicators are matched by name, not by code.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    // This is an exact, trimmed match on zbmc.
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zbs));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zbs));
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // This total ignores paging. A null or DBNull result becomes 0.
            object objCount = DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // A null or DBNull result becomes 0, because Convert.ToInt32 throws on DBNull.Value.
            if (objCount != null && objCount != DBNull.Value)
            {
                totalCount = Convert.ToInt32(objCount);
            }
            else
            {
                totalCount = 0;
            }
            // For example, nIndex 0 with perPageCount 15 returns the school's first 15 matching
            // rows.
            sb.AppendFormat(" order by reasontable.dqdm limit {0},{1}", nIndex, perPageCount);
            // The reader is disposed when the block ends.
            using (DbDataReader _Reader = DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (_Reader.Read())
                {
                    // Each row is mapped from the current reader position into a model.
                    ModelJbyytj model = new ModelJbyytj(_Reader);
                    listfull.Add(model);
                }
            }
            // The collection is empty when the school has no matching rows on this page.
            return listfull;
        }

        /// <summary>
        /// Builds the region-node export. Its columns differ from the table-level export: it adds
        /// the report table code as the first column and leaves out the region, affiliation,
        /// category and urban/rural columns.
        /// </summary>
        public DataTable SelectForExcelRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            // The export text. Its WHERE clause is opened by whichever filter comes first.
            StringBuilder sb = new StringBuilder();
            // There is no "as" before 上年数. MySQL accepts a bare alias, so the column is still
            // named that way.
            sb.Append("select reasontable.jbdm as 基表名称,reasontable.zbmc as 指标名称,case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,reasontable.changereason as 变化原因,reasontable.changeexplain as 原因说明,reasontable.lastvalue 上年数,reasontable.currentvalue as 本年数,reasontable.zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");
            // "00" skips the region condition, as in the paged region query.
            if (dqdm != "00")
            {
                // This is a single-code prefix match, not split, as in the paged region query.
                sb.AppendFormat(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }
            // An empty jtables exports rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                // The WHERE keyword exists only if the region condition or an earlier filter added
                // it.
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", jts));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", jts));
                }
            }
            // Indicators are matched by name.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    // This is an exact, trimmed match on zbmc.
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", zbs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", zbs));
                }
            }
            // Category names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", xxlbs));
                }
            }
            // Affiliation names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", lsgxs));
                }
            }
            // Urban/rural names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", cxfls));
                }
            }
            // Change type is matched on stored values here.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    // The value stays a quoted stored value. It is not translated from the display
                    // words as in SelectForExcel.
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", zjlxs));
                }
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", bhyys));
                }
            }
            // The percentage bounds also use the contains-"where" check, because every earlier
            // filter may have been skipped. With only bounds given, the first bound opens the
            // WHERE clause.
            if (minZengJianValue.HasValue)
            {
                // For example, with dqdm "00" and no other filters, the lower bound gives where
                // reasontable.ZengJian>=(100*5).
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
                else
                {
                    sb.AppendFormat(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
            }
            if (maxZengJianValue.HasValue)
            {
                // When the lower bound has already opened the WHERE, the upper bound extends it
                // with and.
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
                else
                {
                    sb.AppendFormat(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
            }
            // Rows are ordered by region code, with no limit.
            sb.Append(" order by reasontable.dqdm ");
            // The column names of the returned DataTable are the aliases in the select list above.
            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }

        /// <summary>
        /// Builds the single-school export across the selected report tables, with the same columns
        /// as the region-node export.
        /// </summary>
        public DataTable SelectForExcelSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue)
        {
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            // The export text, with the school code already in its WHERE.
            StringBuilder sb = new StringBuilder();
            // The WHERE clause always starts with the school code, so every later filter can
            // append "and" without checking.
            sb.AppendFormat("select reasontable.jbdm as 基表名称,reasontable.zbmc as 指标名称,case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,reasontable.changereason as 变化原因,reasontable.changeexplain as 原因说明,reasontable.lastvalue 上年数,reasontable.currentvalue as 本年数,reasontable.zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            // An empty jtables exports the school's rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", jts));
            }
            // Indicators are matched by name.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zbs));
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            if (minZengJianValue.HasValue)
            {
                // For example, a minimum of -5 gives ZengJian>=(100*-5), which keeps stored values
                // of -500 and above.
                sb.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                // The upper bound is inclusive and is scaled the same way.
                sb.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // There is no limit, so every matching row for the school is exported.
            sb.Append(" order by reasontable.dqdm ");
            // The column names come from the aliases in the select list.
            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }

        /// <summary>
        /// Counts rows for a region node across report tables, optionally limited to schools also
        /// present in the prior-year database. The same marker value returns 0.
        /// </summary>
        public long GetCountRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // Only a count query is built. Each filter opens or extends the WHERE clause on this
            // text.
            StringBuilder sb_Count = new StringBuilder();
            // A null or empty name means the count runs without any prior-year join.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // This has no WHERE, as in the paged region query, so the first applied filter
                // opens it.
                sb_Count.Append("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");
            }
            else
            {
                // The marker is caught before EscapeIdentifier, so it never reaches the SQL text.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // This joins on s.xxdm, which equals reasontable.dwdm through the first join, so
                // the result matches the school-code join used in the table-level counts. No WHERE
                // clause is added here, which leaves the later contains-"where" checks to open it.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join `{0}`.schoolinfo s1 on s.xxdm=s1.xxdm ", EscapeIdentifier(lastYearDataBase));
            }
            // The region condition is added after the joins, so it lands after the optional
            // prior-year join and before every other filter.
            if (dqdm != "00")
            {
                // For example, "3201" gives where reasontable.dqdm like '3201%'. A null dqdm gives
                // like '%'.
                sb_Count.AppendFormat(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }
            // An empty jtables counts rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", jts));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", jts));
                }
            }
            // Indicators are matched by name.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    // This is an exact, trimmed match on zbmc.
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zbs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", zbs));
                }
            }
            // Category names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", xxlbs));
                }
            }
            // Affiliation names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", lsgxs));
                }
            }
            // Urban/rural names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", cxfls));
                }
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", zjlxs));
                }
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                }
                else
                {
                    sb_Count.AppendFormat(" where ({0})", string.Join(" or ", bhyys));
                }
            }
            // With dqdm "00" and only the bounds given, the minimum opens the clause and the
            // maximum extends it, for example where ...>=(100*5) and ...<=(100*9).
            if (minZengJianValue.HasValue)
            {
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
                else
                {
                    sb_Count.AppendFormat(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
            }
            // The upper bound is inclusive and is scaled by 100.
            if (maxZengJianValue.HasValue)
            {
                if (sb_Count.ToString().Contains("where"))
                {
                    sb_Count.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
                else
                {
                    sb_Count.AppendFormat(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
            }
            // A null or DBNull result is returned as 0.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // The result is checked first because Convert.ToInt64 throws InvalidCastException on
            // DBNull.Value.
            if (objCount == null || objCount == DBNull.Value)
            {
                return 0;
            }
            // The count is widened to long.
            return Convert.ToInt64(objCount);
        }

        /// <summary>
        /// Counts one school's rows across report tables, optionally limited to the prior-year
        /// database's schools. The same marker value returns 0 without querying.
        /// </summary>
        public long GetCountSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // Only a count query is built, with the school code at the start of its WHERE clause.
            StringBuilder sb_Count = new StringBuilder();
            // A null or empty name counts without the prior-year join.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                // The school code opens the WHERE clause, so later filters use and without any
                // contains check.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            }
            else
            {
                // The marker is caught before EscapeIdentifier, so it never reaches the SQL text.
                if (lastYearDataBase == "无上年账套")
                    return 0;
                // Here {0} is the escaped school code and {1} is the escaped database name. The
                // argument order is the reverse of their positions in the text.
                sb_Count.AppendFormat("select count(1) from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm join `{1}`.schoolinfo s1 on s.xxdm=s1.xxdm where reasontable.dwdm='{0}' ", EscapeSql(dwdm), EscapeIdentifier(lastYearDataBase));
            }
            // An empty jtables counts the school's rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", jts));
            }
            // Indicators are matched by name.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zbs));
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb_Count.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // The lower bound is scaled by 100 to match stored ZengJian and is inclusive.
            if (minZengJianValue.HasValue)
            {
                sb_Count.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is scaled the same way and is inclusive.
            if (maxZengJianValue.HasValue)
            {
                sb_Count.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // The count runs once, with every condition already appended.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sb_Count.ToString());
            // A null or DBNull result is reported as 0.
            if (objCount == null || objCount == DBNull.Value)
            {
                return 0;
            }
            // The count is widened to long.
            return Convert.ToInt64(objCount);
        }

        /// <summary>
        /// Returns every matching row for one school across report tables, with no paging, with
        /// percentage bounds on the same scale as elsewhere.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectAllSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue)
        {
            // Filled from the reader below. It is empty when nothing matches.
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            StringBuilder sb = new StringBuilder();
            // This uses the same row shape and school condition as the paged school query, so
            // every later filter can append and.
            sb.AppendFormat("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm where reasontable.dwdm='{0}' ", EscapeSql(dwdm));
            // An empty jtables keeps the school's rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", jts));
            }
            // Indicators are matched by name.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zbs));
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
            }
            // This bound is absent from the paged school query, so that query can list rows this
            // method drops.
            if (minZengJianValue.HasValue)
            {
                sb.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // The upper bound is inclusive and is scaled by 100.
            if (maxZengJianValue.HasValue)
            {
                sb.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }
            // There is no limit, so every matching row is read.
            sb.Append(" order by reasontable.dqdm ");
            // The reader is disposed when the block ends.
            using (DbDataReader _Reader = DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (_Reader.Read())
                {
                    // Each row is mapped from the current reader position into a model.
                    ModelJbyytj model = new ModelJbyytj(_Reader);
                    listfull.Add(model);
                }
            }
            // Models are returned in region-code order.
            return listfull;
        }

        /// <summary>
        /// Returns every matching row for a region node across report tables, with no paging. "00"
        /// means all regions. Each filter opens or extends the WHERE clause using the same
        /// contains-"where" check as the paged form.
        /// </summary>
        public ObservableCollection<ModelJbyytj> SelectAllRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm,
            string xxlbmc, string lsgxmc, string cxflmc,
            string changeType,
            string changeReason,
            double? minZengJianValue, double? maxZengJianValue)
        {
            // Filled from the reader below. It is empty when nothing matches.
            ObservableCollection<ModelJbyytj> listfull = new ObservableCollection<ModelJbyytj>();
            // The row query. Each filter opens or extends its WHERE clause.
            StringBuilder sb = new StringBuilder();
            // There is no WHERE here, so the first applied filter has to open it.
            sb.Append("select reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc from jblrdbvalidtip reasontable join schoolinfo s on reasontable.dwdm=s.xxdm join regioninfo re on reasontable.dqdm=re.dqdm join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");
            if (dqdm != "00")
            {
                // This is a single-code prefix match, not split. A null dqdm gives like '%'.
                sb.AppendFormat(" where reasontable.dqdm like '{0}%' ", EscapeSql(dqdm));
            }
            // An empty jtables keeps rows from every report table.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] jts = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jts.Length; i++)
                {
                    // Each code is an exact jbdm match, OR-ed with the others.
                    jts[i] = string.Format("reasontable.jbdm='{0}'", EscapeSql(jts[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", jts));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", jts));
                }
            }
            // Indicators are matched by name.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] zbs = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zbs.Length; i++)
                {
                    // This is an exact, trimmed match on zbmc.
                    zbs[i] = string.Format("reasontable.zbmc='{0}'", EscapeSql(zbs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", zbs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", zbs));
                }
            }
            // Category names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] xxlbs = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbs.Length; i++)
                {
                    xxlbs[i] = string.Format("xx.xxlbmc='{0}'", EscapeSql(xxlbs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", xxlbs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", xxlbs));
                }
            }
            // Affiliation names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] lsgxs = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lsgxs.Length; i++)
                {
                    lsgxs[i] = string.Format("ls.lsgxmc='{0}'", EscapeSql(lsgxs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", lsgxs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", lsgxs));
                }
            }
            // Urban/rural names are matched exactly and OR-ed.
            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] cxfls = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cxfls.Length; i++)
                {
                    cxfls[i] = string.Format("cx.cxflmc='{0}'", EscapeSql(cxfls[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", cxfls));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", cxfls));
                }
            }
            // Change type is compared as quoted stored values.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] zjlxs = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < zjlxs.Length; i++)
                {
                    zjlxs[i] = string.Format("reasontable.ChangeType='{0}'", EscapeSql(zjlxs[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", zjlxs));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", zjlxs));
                }
            }
            // Reason terms are substring matches, OR-ed together.
            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] bhyys = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bhyys.Length; i++)
                {
                    bhyys[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSql(bhyys[i].Trim()));
                }
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and ({0})", string.Join(" or ", bhyys));
                }
                else
                {
                    sb.AppendFormat(" where ({0})", string.Join(" or ", bhyys));
                }
            }
            // The bounds are scaled by 100 to match stored ZengJian. For example, a min of -10
            // becomes ZengJian>=(100*-10), which is -1000.
            if (minZengJianValue.HasValue)
            {
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
                else
                {
                    sb.AppendFormat(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
                }
            }
            // When the lower bound is also given, this extends the WHERE clause with and. Alone,
            // it opens the clause.
            if (maxZengJianValue.HasValue)
            {
                if (sb.ToString().Contains("where"))
                {
                    sb.AppendFormat(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
                else
                {
                    sb.AppendFormat(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
                }
            }
            // There is no limit, so the whole filtered set is read.
            sb.Append(" order by reasontable.dqdm ");
            // The reader is disposed when the block ends.
            using (DbDataReader _Reader = DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (_Reader.Read())
                {
                    // Each row is mapped from the current reader position into a model.
                    ModelJbyytj model = new ModelJbyytj(_Reader);
                    listfull.Add(model);
                }
            }
            // Models are returned in region-code order.
            return listfull;
        }
    }
}
