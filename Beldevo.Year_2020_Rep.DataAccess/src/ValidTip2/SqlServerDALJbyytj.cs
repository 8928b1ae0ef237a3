/*
 * Queries SQL Server for rows of the jblrdbvalidtip change-reason table, joined to schoolinfo,
 * regioninfo and three lookup tables, and returns them as ValidTipModel collections, as DataTables
 * for export, or as row counts. Each public method builds a base select or count statement and
 * then appends optional filters. Each filter string is split on ASCII and fullwidth semicolons
 * (and on commas for region and unit codes), turned into OR-joined comparisons in parentheses, and
 * ANDed onto the query. Text values go through EscapeSqlText, change types through
 * ToSqlChangeType, and a prior-year database name through QuoteSqlName before being spliced into
 * the SQL. Paged methods first count over the same from/where body to fill totalCount, then wrap
 * the select in a row_number CTE to cut out one page.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using ValidTipModel = Beldevo.Year_2017_Rep.Model.ModelJbyytj;
using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.JTableLibUnity;
using System.Linq;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.ValidTip2
{
    /// <summary>
    /// Implements IJbyytjDataAccess with no instance fields; every method builds its SQL from its
    /// own arguments and runs it through SqlHelper.DataBaseHelper, so no call depends on an earlier
    /// call having been made.
    /// </summary>
    public class SqlServerDALJbyytj : IJbyytjDataAccess
    {

        /// <summary>
        ///  基表记录数是指查询后生成的记录条数
        ///  变化原因统计模块综合统计，按模板分语句查询，每次返回25609条记录用时63秒，每次返回24790条记录用时 52秒，由此推算，每次返回20000条记录用时约45秒。
        /// </summary>
        /// <param name="jbdm">基本代码,为空查所有</param>
        /// <param name="zhibiaoDM">指标代码,为空查所有</param>
        /// <param name="dqdm">地区代码,为空查所有</param>
        /// <param name="lsgxmc">隶属关系名称,为空查所有</param>
        /// <param name="xxlbmc">学校类别名称,为空查所有</param>
        /// <param name="cxflmc">城乡分类名称,为空查所有</param>
        /// <param name="totalCount">输出：结果集总条数</param>
        /// <param name="nIndex">查询记录起始索引号</param>
        /// <param name="perPageCount">每页记录数</param>
        ///  <param name="changeType">输入：变化类型</param>
        ///  <param name="changeReason">输入：变化原因</param> 
        /// <returns></returns>
        public ObservableCollection<ValidTipModel> Select(string jbdm, string zhibiaoDM, string dqdm,string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount)
        {
            // Filled row by row from the reader at the end; when no row passes the filters it is
            // returned empty.
            var resCollection = new ObservableCollection<ValidTipModel>();
            string sqlStrSelectHeader = string.Empty;
            string sqlStrCountHeader = string.Empty;
            string sqlStrBody = string.Empty;

            // num numbers the filtered rows 1, 2, 3 and so on in dqdm order; the paging wrapper
            // below selects on num, so this column must stay in the select list, and the over
            // clause decides which rows fall on which page.
            sqlStrSelectHeader = string.Format("select row_number() over(order by reasontable.dqdm) as num, " +

              "reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc  ");

            // Pairs with sqlStrBody exactly as the select header does, so the count and the page
            // are drawn from the same joined and filtered set; totalCount therefore reports all
            // matching rows, not the page size.
            sqlStrCountHeader = "select count(1)  ";
            // The joins are inner joins, so a change row appears only when its unit, its region
            // and the unit's category, affiliation and urban-rural codes all resolve in their
            // tables. Here jbdm is always compared; unlike SelectAllStatisticByIndex, an empty
            // jbdm is not turned into 1=1.
            sqlStrBody = string.Format("from jblrdbvalidtip " +
             "reasontable join schoolinfo s " +
             "on reasontable.dwdm=s.xxdm " +
             "join regioninfo re " +
             "on reasontable.dqdm=re.dqdm " +
             "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
             "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
             "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
             "where jbdm='{0}' ", EscapeSqlText(jbdm));

            // The indicator code is a single exact value and is not split, unlike the list filters
            // that follow.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sqlStrBody += string.Format(" and reasontable.zbdm='{0}' ", EscapeSqlText(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dqdm))
            {
                // Region codes may be separated by ASCII or fullwidth semicolons or commas;
                // RemoveEmptyEntries drops gaps, so "11;;12" yields two codes.
                string[] temp = dqdm.Split(new char[]{';','；',',','，'},StringSplitOptions.RemoveEmptyEntries);
                // When any entry is exactly "00" the region filter is left out entirely, so rows
                // from every region pass. The test looks at the untrimmed entries.
                if (!temp.Contains("00"))
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Each code becomes a prefix match: the code 12 matches dqdm values 12,
                        // 1201 and 120105, so a parent code also pulls in every code that begins
                        // with it.
                        temp[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSqlText(temp[i].Trim()));
                    }
                    // The alternatives are ORed inside parentheses so that they group before being
                    // ANDed with the earlier conditions: "11;12" appends and (reasontable.dqdm
                    // like '11%' or reasontable.dqdm like '12%').
                    sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
                }
            }

            // The category, affiliation and urban-rural filters split only on semicolons, so a
            // comma inside a name does not break it into two entries.
            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Matched by exact name against the joined lookup table's name column, not by
                    // the code stored in schoolinfo.
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                // Several affiliation names widen the result: "A;B" keeps units whose affiliation
                // name is either A or B.
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The change-type filter arrives as text and is converted to numbers entry by entry
            // before being compared with the ChangeType column.
            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // ToSqlChangeType keeps values that parse as a short, so "1;2" gives
                    // ChangeType=1 or ChangeType=2. A non-numeric entry becomes ChangeType=-1.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Substring match: each reason is wrapped in % on both sides, so an entry
                    // matches any ChangeReason that contains it anywhere. Several entries are
                    // ORed, so "A;B" keeps reasons containing either A or B.
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The count runs before the page query, so the caller gets the total even when the
            // requested page is past the end and comes back empty.
            string sqlCount = sqlStrCountHeader + sqlStrBody;
            // ExecuteScalar returns the single count value; the null and DBNull checks fall back
            // to 0, so the out parameter is assigned on both paths, as C# requires.
            object objRows = SqlHelper.DataBaseHelper.ExecuteScalar(sqlCount);
            if (objRows != null && objRows != DBNull.Value)
            {
                totalCount = Convert.ToInt32(objRows);
            }
            else
            {
                totalCount = 0;
            }

            // Without paging this is the full numbered select, ordered only through the row_number
            // over clause.
            string sql = sqlStrSelectHeader + sqlStrBody;
            // Paging applies only when the page size is positive and is not int.MaxValue; zero, a
            // negative size or int.MaxValue returns every filtered row.
            if (perPageCount > 0 && perPageCount != int.MaxValue)
            {
                // nIndex is a zero-based offset and num is one-based: nIndex 20 with perPageCount
                // 10 gives num>=21 and num<31, which is rows 21 to 30. The CTE is needed because
                // SQL Server does not allow a window-function alias in the where clause of the
                // same select.
                sql = string.Format("with dt as ({0}) select * from dt where dt.num>={1} and dt.num<{2}",
                    sql, nIndex + 1, nIndex + 1 + perPageCount);               
            }

            // CommandType.Text with null parameters, because every value is already written into
            // sql. The using block disposes the reader even if a model constructor throws partway
            // through.
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {              
                while (reader.Read())
                {                   
                    // Each model is built from the reader positioned on the current row. The
                    // columns available are num, reasontable.*, xxmc, dqmc, xxlbmc, lsgxmc and
                    // cxflmc.
                    resCollection.Add(new ValidTipModel(reader));
                }
            }
            return resCollection;//此处务必返回集合不能为null
        }

        /// <summary>
        /// 名称：变化原因统计-导入Excel
        /// 日期：2017/6/15
        /// 创增：导出所有满足条件的记录，输出查询总记录数，导出变化原因统计返回0总条数，资金统计返回总条数，学生统计返回总条数
        /// </summary>
        /// <param name="jbdm">基本代码,为空查所有</param>
        /// <param name="zhibiaoDM">指标代码,为空查所有</param>
        /// <param name="dwdm">地区代码,为空查所有</param>
        /// <param name="lsgxmc">隶属关系名称,为空查所有</param> 
        /// <param name="xxlbmc">学校类别名称,为空查所有</param>
        /// <param name="cxflmc">城乡分类名称,为空查所有</param>
        /// <param name="changeType">输入：变化类型</param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <returns>数据集合</returns>
        public ObservableCollection<ValidTipModel> SelectAllStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason,double ? minZengJianValue,double ? maxZengJianValue)
        {
            // Holds every matching row at once; there is no paging or count in this method.
            var resCollection = new ObservableCollection<ValidTipModel>();
            //生成sql语句 
            string sql = string.Empty;
           // An empty jbdm is replaced by the always-true 1=1. This keeps the where clause valid,
           // so every later filter can still start with and, and it returns rows for all base
           // tables. No num column is produced because nothing is paged.
           sql = string.Format("select  " +
             "reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc  " +
             "from jblrdbvalidtip " +
             "reasontable join schoolinfo s " +
             "on reasontable.dwdm=s.xxdm " +
             "join regioninfo re " +
             "on reasontable.dqdm=re.dqdm " +
             "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
             "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
             "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
             "where {0}  ", string.IsNullOrEmpty(jbdm) ? "1=1" : "jbdm='" + EscapeSqlText(jbdm) + "'");

            // The indicator code is compared exactly against reasontable.zbdm, the same as in
            // Select.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSqlText(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dwdm))
            {
                // The codes here are unit (school) codes. They accept the same four separators as
                // the region codes in Select.
                string[] temp = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (temp != null)
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Unlike the region filters, each code is matched exactly against s.xxdm,
                        // with no prefix match and no "00" shortcut: "A01,B02" gives and (s.xxdm=
                        // 'A01' or s.xxdm= 'B02').
                        temp[i] = string.Format("s.xxdm= '{0}'", EscapeSqlText(temp[i].Trim()));
                    }
                    sql += string.Format(" and ({0})", string.Join(" or ", temp));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                // The name filters follow the same pattern as in Select: semicolon-separated,
                // trimmed, exact matches, ORed within one filter and ANDed with the others.
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // The change type is parsed numerically through ToSqlChangeType, as in Select;
                    // the text form is handled only in SelectForExcel.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Each reason entry is a substring test, so a short entry can match many
                    // different reasons.
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The bound is multiplied by 100 inside the SQL before it is compared with ZengJian. A
            // minimum of 5 produces ZengJian>=(100*5), which keeps rows whose ZengJian is 500 or
            // more. The export queries show the same column multiplied by 0.01.
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            // Both bounds are inclusive. Supplying only one leaves the other side open, and
            // supplying neither adds no range condition.
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Rows come back in region-code order, the same order the paged methods use to number
            // rows.
            sql = sql + " order by reasontable.dqdm ";

            // The reader is disposed at the end of the using block. Models are created one per
            // row, so memory grows with the size of the result.
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
               
                while (reader.Read())
                {
                    resCollection.Add(new ValidTipModel(reader));
                }
            }
            return resCollection;
        }

        #region 地区节点变化原因统计

        /// <summary>
        /// 地区节点指标变化原因统计，获得记录条数
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dqdm"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeType"></param>
        /// <param name="changeReason"></param>
        /// <returns></returns>
        public long GetCountRegionNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double ? minZengJianValue, double? maxZengJianValue, string lastYearDataBase)
        {
            // Returns a count only; no rows are read.
            string sql = string.Empty;
                       
            // lastYearDataBase leads to three outcomes. Null or empty counts in the current
            // database only. The literal "无上年账套" returns 0 at once. Any other value is taken as a
            // database name whose dbo.schoolinfo the unit must also appear in.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                sql = string.Format("select count(1) " +
                "from jblrdbvalidtip " +
                "reasontable join schoolinfo s " +
                "on reasontable.dwdm=s.xxdm " +
                "join regioninfo re " +
                "on reasontable.dqdm=re.dqdm " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
                 "where jbdm='{0}' ", EscapeSqlText(jbdm));
            }
            else
            {
                //当前年数据期要加基表，实际值不为0，基表附加年份。上年数据期也加基表
                if (lastYearDataBase == "无上年账套")
                {
                    // Returns before any SQL is built or run, so the filter arguments are not
                    // examined in this case.
                    return 0;
                }
                else
                {
                    // The extra inner join keeps only rows whose dwdm also exists as xxdm in the
                    // named database's schoolinfo; a unit missing there drops out of the count.
                    // QuoteSqlName brackets the name, so LastYearDb becomes [LastYearDb]. count(1)
                    // counts joined rows.
                    sql = string.Format("select count(1) " +
               "from jblrdbvalidtip " +
               "reasontable join schoolinfo s " +
               "on reasontable.dwdm=s.xxdm " +
               "join regioninfo re " +
               "on reasontable.dqdm=re.dqdm " +
               "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
               "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
               "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
               "join {1}.dbo.schoolinfo s1  on reasontable.dwdm=s1.xxdm " +
               "where jbdm='{0}' ", EscapeSqlText(jbdm), QuoteSqlName(lastYearDataBase));
                }
            }
            
            // From this point the filters are the same in both branches; each starts with and
            // because both base statements already contain where jbdm=.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSqlText(zhibiaoDM));
            }
            if (!string.IsNullOrEmpty(dqdm))
            {
                string[] temp = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                // A "00" entry again disables the region filter, so every region is counted.
                if (!temp.Contains("00"))
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Prefix match, as in Select: the code 32 counts rows whose dqdm begins
                        // with 32.
                        temp[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSqlText(temp[i].Trim()));
                    }
                    sql += string.Format(" and ({0})", string.Join(" or ", temp));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Change types go through ToSqlChangeType, so only numeric entries can match
                    // real values.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The ZengJian bounds use the same times-100 comparison as SelectAllStatisticByIndex;
            // for example, a maximum of 12.5 becomes ZengJian<=(100*12.5).
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Convert.ToInt64 widens the scalar to the long return type; a null or DBNull result
            // gives 0 rather than an exception.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (objCount != null && objCount != DBNull.Value)
            {
                return Convert.ToInt64(objCount);
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region 学校节点变化原因统计

        /// <summary>
        /// 学校节点变化原因统计，获得记录条数
        /// </summary>
        /// <param name="jbdm"></param>
        /// <param name="zhibiaoDM"></param>
        /// <param name="dwdm"></param>
        /// <param name="xxlbmc"></param>
        /// <param name="lsgxmc"></param>
        /// <param name="cxflmc"></param>
        /// <param name="changeType"></param>
        /// <param name="changeReason"></param>
        /// <returns></returns>
        public long GetCountSchoolNodeStatisticByIndex(string jbdm, string zhibiaoDM, string dwdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue,string lastYearDataBase)
        {
            // Same three-way structure as the region count above, but the unit list is matched
            // exactly against school codes instead of by region prefix.
            string sql = string.Empty;

            // Null or empty lastYearDataBase means the count uses the current database only.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                sql = string.Format("select count(1) " +
                "from jblrdbvalidtip " +
                "reasontable join schoolinfo s " +
                "on reasontable.dwdm=s.xxdm " +
                "join regioninfo re " +
                "on reasontable.dqdm=re.dqdm " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
                "where jbdm='{0}' ", EscapeSqlText(jbdm));
            }
            else
            {
                //当前年数据期要加基表，实际值不为0，基表附加年份。上年数据期也加基表
                if (lastYearDataBase == "无上年账套")
                {
                    // The "无上年账套" marker short-circuits to zero without querying.
                    return 0;
                }
                else
                {
                    // The unit must also exist in the named database's schoolinfo, joined on
                    // reasontable.dwdm; the bracketed name comes from QuoteSqlName.
                    sql = string.Format("select count(1) " +
              "from jblrdbvalidtip " +
              "reasontable join schoolinfo s " +
              "on reasontable.dwdm=s.xxdm " +
              "join regioninfo re " +
              "on reasontable.dqdm=re.dqdm " +
              "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
              "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
              "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
              "join {1}.dbo.schoolinfo s1  on reasontable.dwdm=s1.xxdm " +
              "where jbdm='{0}' ", EscapeSqlText(jbdm), QuoteSqlName(lastYearDataBase));
                }
            }

            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSqlText(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dwdm))
            {
                // Unit codes accept semicolons and commas in both widths; there is no "00"
                // shortcut for units.
                string[] temp = dwdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (temp != null)
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Exact equality per unit code: "A01;A02" counts rows whose school code is
                        // A01 or A02.
                        temp[i] = string.Format("s.xxdm= '{0}'", EscapeSqlText(temp[i].Trim()));
                    }
                    sql += string.Format(" and ({0})", string.Join(" or ", temp));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // The numeric change-type mapping is the same one used by the paged selects.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The ZengJian range is applied here as in the index-based selects, so counts with
            // bounds agree with SelectAllStatisticByIndex only when the other filters also match.
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // ExecuteScalar returns the single count(1) value; the fallback to 0 covers a null or
            // DBNull result.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (objCount != null && objCount != DBNull.Value)
            {
                return Convert.ToInt64(objCount);
            }
            else
            {
                return 0;
            }

        }

        #endregion

        #region 返回Datatable格式变化原因统计

        /// <summary>
        /// 变化原因统计-导入Excel
        ///  变化原因统计导入Excel，单组，29759条记录用时44秒，40条记录用时1秒（导出变化原因统计返回0总条数，资金统计返回总条数，学生统计返回总条数）
        /// </summary>
        /// <param name="jbdm">基本代码,为空查所有</param>
        /// <param name="zhibiaoDM">指标代码,为空查所有</param>
        /// <param name="dqdm">地区代码,为空查所有</param>
        /// <param name="lsgxmc">隶属关系名称,为空查所有</param> 
        /// <param name="xxlbmc">学校类别名称,为空查所有</param>
        /// <param name="cxflmc">城乡分类名称,为空查所有</param>
        /// <param name="changeType">输入：变化类型</param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <returns>数据集合</returns>
        public DataTable SelectForExcel(string jbdm, string zhibiaoDM, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            //生成sql语句 
            string sql = string.Empty;
            // The column aliases are the export headings. changetype 1 and 2 are shown as 增加 and
            // 减少, and any other value leaves that cell null. zengjian*0.01 reverses the times-100
            // used in the range filters, so a stored 1250 is shown as 12.5. jbdm and zbdm follow
            // the display columns under their own names.
            sql = string.Format("select  " +
                "zbmc as '指标名称',  " +
                "case changetype when 1 then '增加' when 2 then '减少' end as 变化类型,  " +
                "changereason as 变化原因,  " +
                "changeexplain as 原因说明,  " +
                "lastvalue as 上年数,  " +
                "currentvalue as 本年数,  " +
                "zengjian*0.01 as '增减(%)',  " +
                "reasontable.dwdm as 单位代码,  " +
                "s.xxmc as 单位名称,  " +
                "reasontable.dqdm as 地区代码,  " +
                "re.dqmc as 地区名称,  " +
                "ls.lsgxmc as 隶属关系,  " +
                "xx.xxlbmc as 学校类别,  " +
                "cx.cxflmc as 城乡分类,  " +
                "reasontable.jbdm as jbdm,  " +
                "reasontable.zbdm as zbdm  " +
                "from jblrdbvalidtip reasontable join schoolinfo s  " +
                "on reasontable.dwdm=s.xxdm join regioninfo re  " +
                "on reasontable.dqdm=re.dqdm  " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm  " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm  " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
                "where jbdm='{0}' ", EscapeSqlText(jbdm));

            // The indicator filter is an exact code match, the same as in Select.
            if (!string.IsNullOrEmpty(zhibiaoDM))
            {
                sql += string.Format(" and reasontable.zbdm='{0}' ", EscapeSqlText(zhibiaoDM));
            }

            if (!string.IsNullOrEmpty(dqdm))
            {
                // Region codes are split on the four separators and matched by prefix below, with
                // "00" meaning no region filter.
                string[] temp = dqdm.Split(new char[] { ';', '；', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                if (!temp.Contains("00"))
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Prefix match: a parent region code exports the rows of all its
                        // subregions as well.
                        temp[i] = string.Format("reasontable.dqdm like '{0}%'", EscapeSqlText(temp[i].Trim()));
                    }
                    sql += string.Format(" and ({0})", string.Join(" or ", temp));
                }
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                // This method reads the change type as text and maps it to a number itself,
                // instead of calling ToSqlChangeType.
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // -1 is the default for any entry that is neither 增加 nor 减少, so the text "1"
                    // maps to ChangeType=-1 here, while ToSqlChangeType would map it to 1.
                    short changeTypeInt = -1;
                    string changeTypeStr = temp[i].Trim();
                    if (changeTypeStr == "增加")
                    {
                        changeTypeInt = 1;
                    }
                    else if (changeTypeStr == "减少")
                    {
                        changeTypeInt = 2;
                    }
                    // "增加;减少" produces (reasontable.ChangeType=1 or reasontable.ChangeType=2).
                    temp[i] = string.Format("reasontable.ChangeType={0}", changeTypeInt);
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The same inclusive times-100 range as the collection queries; a minimum of 10 keeps
            // rows whose ZengJian is at least 1000, which show as 10 or more in the 增减(%) column.
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The export is sorted by region code so rows of the same region sit together.
            sql = sql + " order by reasontable.dqdm ";

            // GetDataTable loads the whole result in one call; there is no paging, so the table
            // holds every matching row.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);            
        }

        /// <summary>
        /// 地区节点指标变化原因统计导入Excel，8774条记录用时1秒
        /// </summary>
        /// <param name="jtables">输入：基表名,为空查所有</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有</param>
        /// <param name="dqdm">输入：地区代码不能为null,"00"查所有</param>
        /// <param name="xxlbmc">输入：学校类别名称,为空查所有</param>
        /// <param name="lsgxmc">输入：隶属关系名称,为空查所有</param>
        /// <param name="cxflmc">输入：城乡分类名称,为空查所有</param>
        /// <param name="changeType">输入：变化类型</param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <param name="minZengJianValue">输入：ZengJian增减字段最小值 </param>
        /// <param name="maxZengJianValue">输入：ZengJian增减字段最大值 </param>
        /// <returns></returns>
        public DataTable SelectForExcelRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            //生成sql语句 
            string sql = string.Empty;

            // The statement starts without a where clause; each filter below adds where if none is
            // there yet and and otherwise. jbdm is emitted twice, once under the 基表名称 heading and
            // again as jbdm.
            sql = string.Format("select " +
               "reasontable.jbdm as 基表名称,reasontable.zbmc as 指标名称,case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,reasontable.changereason as 变化原因,reasontable.changeexplain as 原因说明,reasontable.lastvalue 上年数,reasontable.currentvalue as 本年数,reasontable.zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm   " +
               "from jblrdbvalidtip " +
               "reasontable join schoolinfo s " +
               "on reasontable.dwdm=s.xxdm " +
               "join regioninfo re " +
               "on reasontable.dqdm=re.dqdm " +
               "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
               "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
               "join cxfldminfo cx on cx.cxfldm=s.cxfldm ");

            #region 检索条件

            // Any value other than "00" adds the first where, with a prefix match on region code.
            // With "00", the first filter that fires below supplies the where.
            if (dqdm != "00")
            {
                sql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSqlText(dqdm));
            }           

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // The base-table list is matched exactly against reasontable.jbdm; several
                    // codes are ORed.
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                // Whether to write where or and depends on a search for "where" in the SQL built
                // so far. With dqdm "00" and jtables "J1;J2" this appends where
                // (reasontable.jbdm='J1' or reasontable.jbdm='J2'), and every later filter appends
                // and.
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Indicators are matched here by name (zbmc), not by code (zbdm) as in Select
                    // and SelectForExcel.
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Numeric change-type parsing, unlike the text mapping in SelectForExcel.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (minZengJianValue.HasValue)
            {
                // When no earlier filter has added a where, the ZengJian bound opens the clause
                // itself; otherwise it is ANDed on. Either way it is compared as 100 times the
                // bound.
                sql += sql.Contains("where") ? string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue) : string.Format(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += sql.Contains("where") ? string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue) : string.Format(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            #endregion

            // The order by is added last so it follows whatever where and and clauses were added.
            sql = sql + " order by reasontable.dqdm ";

            // Returns all matching rows as one DataTable for export.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 学校节点指标变化原因统计导入Excel，7888条记录用时1秒
        /// </summary>
        /// <param name="dwdm">输入：单位代码 </param>
        /// <param name="jtables">输入：基表代码,为空查所有基表</param>
        /// <param name="zhibiaoMC">输入：指标名称,为空查所有指标</param>
        /// <param name="changeType">输入：变化类型 </param>
        /// <param name="changeReason">输入：变化原因 </param>
        /// <param name="minZengJianValue">输入：ZengJian增减字段最小值 </param>
        /// <param name="maxZengJianValue">输入：ZengJian增减字段最大值 </param>
        /// <returns>数据表</returns>
        public DataTable SelectForExcelSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            //生成sql语句 
            string sql = string.Empty;

            // Limited to one unit by an exact dwdm in the base where clause, so every later filter
            // can start with and. There are no region or lookup-name filters, but the inner joins
            // still drop rows whose lookups do not resolve.
            sql = string.Format("select  reasontable.jbdm as 基表名称,reasontable.zbmc as 指标名称,case reasontable.changetype when 1 then '增加' when 2 then '减少' end as 变化类型,reasontable.changereason as 变化原因,reasontable.changeexplain as 原因说明,reasontable.lastvalue 上年数,reasontable.currentvalue as 本年数,reasontable.zengjian*0.01 as '增减(%)',reasontable.dwdm as 单位代码,s.xxmc as 单位名称,reasontable.jbdm as jbdm,reasontable.zbdm as zbdm   " +
              "from jblrdbvalidtip " +
              "reasontable join schoolinfo s " +
              "on reasontable.dwdm=s.xxdm " +
              "join regioninfo re " +
              "on reasontable.dqdm=re.dqdm " +
              "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
              "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
              "join cxfldminfo cx on cx.cxfldm=s.cxfldm " +
              "where reasontable.dwdm='{0}' ", EscapeSqlText(dwdm));

            #region 检索条件

            if (!string.IsNullOrEmpty(jtables))
            {
                // Base-table codes split on semicolons only; each is an exact jbdm match.
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Indicator names are compared exactly against reasontable.zbmc.
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Change types are parsed as numbers through ToSqlChangeType.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // Inclusive ZengJian range, multiplied by 100 in SQL.
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            #endregion
            
            // Every row here has the same dwdm, so ordering by dqdm leaves the order among them to
            // the database.
            sql = sql + " order by reasontable.dqdm ";

            // The whole filtered set is returned in one DataTable.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }
        #endregion

        #region 地区节点变化原因统计view界面数据

        /// <summary>
        /// 地区节点变化原因统计
        /// </summary>
        /// <param name="jtables">输入：基表名,为空查所有</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有</param>
        /// <param name="dqdm">输入：地区代码不能为null,"00"查所有</param>
        /// <param name="xxlbmc">输入：学校类别名称,为空查所有</param>
        /// <param name="lsgxmc">输入：隶属关系名称,为空查所有</param>
        /// <param name="cxflmc">输入：城乡分类名称,为空查所有</param>
        /// <param name="changeType">输入：变化类型</param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <param name="nIndex">分页查询，查询记录起始索引号</param>
        /// <param name="perPageCount">每页记录数</param>
        /// <param name="totalCount">输出：页面查询条数</param>
        /// <returns></returns>
        public ObservableCollection<ValidTipModel> SelectRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount)
        {
            // Receives the requested page only, while totalCount receives the size of the full
            // filtered set.
            var resCollection = new ObservableCollection<ValidTipModel>();
            string sqlStrSelectHeader = string.Empty;
            string sqlStrCountHeader = string.Empty;
            string sqlStrBody = string.Empty;

            // Numbers rows in region-code order for the page cut below; the count header is paired
            // with the same body.
            sqlStrSelectHeader = "select row_number() over(order by reasontable.dqdm) as num, " +
                  "reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc  ";

            sqlStrCountHeader = "select count(1)  ";
            // The body starts without where; the dqdm test and the filters decide how the clause
            // begins, using the same where/and rule as the region export.
            sqlStrBody = string.Format("from jblrdbvalidtip " +
                "reasontable join schoolinfo s " +
                "on reasontable.dwdm=s.xxdm " +
                "join regioninfo re " +
                "on reasontable.dqdm=re.dqdm " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm ");

            // "00" means every region; any other code limits rows to that prefix and opens the
            // where clause.
            if (dqdm != "00")
            {
                sqlStrBody += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSqlText(dqdm));
            }
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                // The count and the select both reuse this body, so they see the same where/and
                // decisions.
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Indicators are filtered by name here, matching the region export.
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Numeric change types only; a non-numeric entry produces ChangeType=-1.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Substring reason match, ORed across entries.
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += sqlStrBody.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            // The count runs on the final body, after all filters have been added, so totalCount
            // matches the rows that can be paged.
            string sqlCount = sqlStrCountHeader + sqlStrBody;
            // A null or DBNull scalar leaves totalCount at 0.
            object objRows = SqlHelper.DataBaseHelper.ExecuteScalar(sqlCount);
            if (objRows != null && objRows != DBNull.Value)
            {
                totalCount = Convert.ToInt32(objRows);
            }
            else
            {
                totalCount = 0;
            }

            string sql = sqlStrSelectHeader + sqlStrBody;
            // A positive page size other than int.MaxValue triggers paging; otherwise every row is
            // returned.
            if (perPageCount > 0 && perPageCount != int.MaxValue)
            {
                // With nIndex 0 and perPageCount 50 the page is num>=1 and num<51, so the first 50
                // rows.
                sql = string.Format("with dt as ({0}) select * from dt where dt.num>={1} and dt.num<{2}",
                    sql, nIndex + 1, nIndex + 1 + perPageCount);
            } 
          
            // The page is read row by row into models; the reader is disposed when the using block
            // ends.
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {         
                while (reader.Read())
                {                  
                    resCollection.Add(new ValidTipModel(reader));
                }
            }
            return resCollection;
        }
        #endregion

        #region 学校节点变化原因统计view界面数据绑定

        /// <summary>
        /// 学校节点变化原因统计
        /// </summary>
        /// <param name="dwdm">输入：单位代码 </param>
        /// <param name="jtables">输入：基表代码,为空查所有基表</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有指标</param>
        /// <param name="changeType">输入：变化类型 </param>
        /// <param name="changeReason">输入：变化原因 </param>
        /// <param name="nIndex">分页查询，查询记录起始索引号</param>
        /// <param name="perPageCount">每页记录数</param>
        /// <param name="totalCount">输出：页面查询条数</param>
        /// <returns></returns>
        public ObservableCollection<ValidTipModel> SelectSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, int nIndex, int perPageCount, out int totalCount)
        {
            // A paged list for one unit, with totalCount set from the same filters.
            var resCollection = new ObservableCollection<ValidTipModel>();
            string sqlStrSelectHeader = string.Empty;
            string sqlStrCountHeader = string.Empty;
            string sqlStrBody = string.Empty;

            // num again orders by dqdm; since all rows share one dwdm, the row_number over clause
            // is what fixes their page positions.
            sqlStrSelectHeader = "select row_number() over(order by reasontable.dqdm) as num, " +
                  "reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc  ";

            sqlStrCountHeader = "select count(1)  ";

            // The base where fixes the unit by exact code, so the filters below always append with
            // and.
            sqlStrBody = string.Format("from jblrdbvalidtip " +
                "reasontable join schoolinfo s " +
                "on reasontable.dwdm=s.xxdm " +
                "join regioninfo re " +
                "on reasontable.dqdm=re.dqdm " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm " +
                "where reasontable.dwdm='{0}' ", EscapeSqlText(dwdm));           

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Exact base-table code match, ORed across entries.
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Indicator names are matched exactly against reasontable.zbmc.
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sqlStrBody += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The count covers the unit's filtered rows, not only the page.
            string sqlCount = sqlStrCountHeader + sqlStrBody;
            object objRows = SqlHelper.DataBaseHelper.ExecuteScalar(sqlCount);
            if (objRows != null && objRows != DBNull.Value)
            {
                totalCount = Convert.ToInt32(objRows);
            }
            else
            {
                totalCount = 0;
            }

            string sql = sqlStrSelectHeader + sqlStrBody;
            if (perPageCount > 0 && perPageCount != int.MaxValue)
            {
                // nIndex 100 with perPageCount 25 selects num 101 to 125.
                sql = string.Format("with dt as ({0}) select * from dt where dt.num>={1} and dt.num<{2}",
                    sql, nIndex + 1, nIndex + 1 + perPageCount);                
            }          

            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {           
                while (reader.Read())
                {                 
                    // One model per row of the page.
                    resCollection.Add(new ValidTipModel(reader));
                }
            }
            return resCollection;
        }
       
        #endregion

        #region 查询统计记录数

        /// <summary>
        /// 地区节点变化原因统计，用于判断分页查询总条数
        /// </summary>
        /// <param name="jtables">输入：基表名,为空查所有基表</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有指标</param>
        /// <param name="dqdm">输入：地区代码不能为null,具体代码以此地区及下级地区的Dqdm需要以此Dqdm为开头</param>
        /// <param name="xxlbmc">输入：学校类别名称,为空查所有</param>
        /// <param name="lsgxmc">输入：隶属关系名称,为空查所有</param>
        /// <param name="cxflmc">输入：城乡分类名称,为空查所有</param>
        /// <param name="changeType">输入：变化类型</param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <returns></returns>
        public long GetCountRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue,string lastYearDataBase)
        {            
            // This count has no where clause at first, because the region filter is optional.
            string sql = string.Empty;

            // Without a prior-year database the count uses the current tables only.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                sql = "select count(1) " +
                "from jblrdbvalidtip " +
                "reasontable join schoolinfo s " +
                "on reasontable.dwdm=s.xxdm " +
                "join regioninfo re " +
                "on reasontable.dqdm=re.dqdm " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm  ";
            }
            else
            {
                //当前年数据期要加基表，实际值不为0，基表附加年份。上年数据期也加基表
                if (lastYearDataBase == "无上年账套")
                {
                    // The "无上年账套" marker returns 0 without querying.
                    return 0;
                }
                else
                {
                    // The join is on s.xxdm=s1.xxdm. Since s.xxdm already equals reasontable.dwdm,
                    // this keeps the same rows as joining on dwdm would, limited to units present
                    // in the named database.
                    sql = string.Format("select count(1) " +
              "from jblrdbvalidtip " +
              "reasontable join schoolinfo s " +
              "on reasontable.dwdm=s.xxdm " +
              "join regioninfo re " +
              "on reasontable.dqdm=re.dqdm " +
              "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
              "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
              "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
              "join {0}.dbo.schoolinfo s1  on s.xxdm=s1.xxdm ", QuoteSqlName(lastYearDataBase));
                }
            }
            
            // With "00", no where is added yet; the first filter that fires must open the clause,
            // and the Contains test below handles that.
            if (dqdm != "00")
            {
                sql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSqlText(dqdm));
            }

            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                // The same where/and decision as in the region selects, applied to the count text.
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Indicators are compared by name, consistent with the region export and paged
                    // list.
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Change types pass through ToSqlChangeType, so only numeric entries match 1
                    // or 2.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (minZengJianValue.HasValue)
            {
                // If every earlier filter was absent and dqdm was "00", this bound opens the where
                // clause itself.
                sql += sql.Contains("where") ? string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue) : string.Format(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += sql.Contains("where") ? string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue) : string.Format(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Returns the count as a long, or 0 when the scalar comes back null or DBNull.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (objCount != null && objCount != DBNull.Value)
            {
                return Convert.ToInt64(objCount);
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 学校节点变化原因统计，用于判断分页查询总条数
        /// </summary>
        /// <param name="dwdm">输入：单位代码 </param>
        /// <param name="jtables">输入：基表代码,为空查所有基表</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有指标</param>
        /// <param name="changeType">输入：变化类型 </param>
        /// <param name="changeReason">输入：变化原因  </param>
        /// <returns></returns>
        public long GetCountSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue,string lastYearDataBase)
        {           
            // Starts with where reasontable.dwdm in both branches, so every filter below appends
            // with and.
            string sql = string.Empty;
            // Null or empty lastYearDataBase counts against the current database only.
            if (string.IsNullOrEmpty(lastYearDataBase))
            {
                sql = string.Format("select count(1) " +
                 "from jblrdbvalidtip " +
                 "reasontable join schoolinfo s " +
                 "on reasontable.dwdm=s.xxdm " +
                 "join regioninfo re " +
                 "on reasontable.dqdm=re.dqdm " +
                 "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                 "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                 "join cxfldminfo cx on cx.cxfldm=s.cxfldm " +
                 "where reasontable.dwdm='{0}' ",
                   EscapeSqlText(dwdm));
            }
            else
            {
                //当前年数据期要加基表，实际值不为0，基表附加年份。上年数据期也加基表
                if (lastYearDataBase == "无上年账套")
                {
                    // Zero is returned without querying when the marker says there is no
                    // prior-year set.
                    return 0;
                }
                else
                {
                    // The unit must also appear in the named database's schoolinfo; the dwdm
                    // argument goes into placeholder 0 and the bracketed name into placeholder 1.
                    sql = string.Format("select count(1) " +
                 "from jblrdbvalidtip " +
                 "reasontable join schoolinfo s " +
                 "on reasontable.dwdm=s.xxdm " +
                 "join regioninfo re " +
                 "on reasontable.dqdm=re.dqdm " +
                 "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                 "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                 "join cxfldminfo cx on cx.cxfldm=s.cxfldm " +
                 "join {1}.dbo.schoolinfo s1  on s.xxdm=s1.xxdm " +
                 "where reasontable.dwdm='{0}' ",
                   EscapeSqlText(dwdm), QuoteSqlName(lastYearDataBase));
                }
            }            

            // Base-table codes are exact matches, ORed together.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // Indicator names are compared exactly, the same as in the paged school list.
            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The inclusive range is compared against ZengJian as 100 times the bound.
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The result is widened to long; a null or DBNull result gives 0.
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (objCount != null && objCount != DBNull.Value)
            {
                return Convert.ToInt64(objCount);
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 查询变化原因统计集合

        /// <summary>
        /// 超大数据集没有Paging参数，查询学校节点变化原因统计变化原因统计集合，2391条记录用时23秒
        /// </summary>
        /// <param name="dwdm">输入：单位代码 </param>
        /// <param name="jtables">输入：基表代码,为空查所有基表</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有指标</param>
        /// <param name="changeType">输入：变化类型 </param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <param name="minZengJianValue">输入：ZengJian增减字段最小值 </param>
        /// <param name="maxZengJianValue">输入：ZengJian增减字段最大值 </param>
        /// <returns></returns>
        public ObservableCollection<ValidTipModel> SelectAllSchoolNodeStatisticByDqdm(string dwdm, string jtables, string zhibiaoMC, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            // Returns every matching row for one unit as models, with no paging.
            var resCollection = new ObservableCollection<ValidTipModel>();
            //生成sql语句 
            string sql = string.Empty;

            // The unit is fixed by exact dwdm in the base where clause; there is no num column
            // because there is no paging.
            sql = string.Format("select  " +
              "reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc  " +
              "from jblrdbvalidtip " +
              "reasontable join schoolinfo s " +
              "on reasontable.dwdm=s.xxdm " +
              "join regioninfo re " +
              "on reasontable.dqdm=re.dqdm " +
              "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
              "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
              "join cxfldminfo cx on cx.cxfldm=s.cxfldm  " +
              "where reasontable.dwdm='{0}' ", EscapeSqlText(dwdm));

            // Exact base-table code match; several codes are ORed.
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Numeric change-type conversion, the same as in the paged list.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += string.Format(" and ({0})", string.Join(" or ", temp));
            }

            // The ZengJian bounds are multiplied by 100 and inclusive, as in the other unbounded
            // queries.
            if (minZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // The order by is added after all filters.
            sql = sql + " order by reasontable.dqdm ";

            // All rows are read into memory as models; the reader is disposed when the block ends.
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    resCollection.Add(new ValidTipModel(reader));
                }
            }
            return resCollection;
        }

        /// <summary>
        /// 超大数据集没有Paging参数，查询地区节点指标变化原因统计变化原因统计集合
        /// </summary>
        /// <param name="jtables">输入：基表名,为空查所有</param>
        /// <param name="zhibiaoMC">输入：指标名,为空查所有</param>
        /// <param name="dqdm">输入：地区代码不能为null,"00"查所有</param>
        /// <param name="xxlbmc">输入：学校类别名称,为空查所有</param>
        /// <param name="lsgxmc">输入：隶属关系名称,为空查所有</param>
        /// <param name="cxflmc">输入：城乡分类名称,为空查所有</param>
        /// <param name="changeType">输入：变化类型</param>
        /// <param name="changeReason">输入：变化原因</param>
        /// <param name="minZengJianValue">输入：ZengJian增减字段最小值 </param>
        /// <param name="maxZengJianValue">输入：ZengJian增减字段最大值 </param>
        /// <returns></returns>
        public ObservableCollection<ValidTipModel> SelectAllRegionNodeStatisticByDqdm(string jtables, string zhibiaoMC, string dqdm, string xxlbmc, string lsgxmc, string cxflmc, string changeType, string changeReason, double? minZengJianValue, double? maxZengJianValue)
        {
            // Returns every matching row for a region prefix, or for all regions with "00", as
            // models with no paging.
            var resCollection = new ObservableCollection<ValidTipModel>();
            //生成sql语句 
            string sql = string.Empty;

            // Starts without where; the dqdm test or the first active filter opens the clause.
            sql = string.Format("select  " +
                "reasontable.*,s.xxmc,re.dqmc,xx.xxlbmc,ls.lsgxmc,cx.cxflmc  " +
                "from jblrdbvalidtip " +
                "reasontable join schoolinfo s " +
                "on reasontable.dwdm=s.xxdm " +
                "join regioninfo re " +
                "on reasontable.dqdm=re.dqdm " +
                "join xxlbdminfo xx on s.xxlbdm=xx.xxlbdm " +
                "join lsgxdminfo ls on s.lsgxdm=ls.lsgxdm " +
                "join cxfldminfo cx on cx.cxfldm=s.cxfldm  ");

            // Any value other than "00" limits rows by region prefix; for example, 32 keeps every
            // dqdm that begins with 32.
            if (dqdm != "00")
            {
                sql += string.Format(" where reasontable.dqdm like '{0}%' ", EscapeSqlText(dqdm));
            }
            
            if (!string.IsNullOrEmpty(jtables))
            {
                string[] temp = jtables.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.jbdm='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                // The where/and choice searches the SQL text built so far, so the order of these
                // blocks does not affect how the clause is formed.
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(zhibiaoMC))
            {
                string[] temp = zhibiaoMC.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.zbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(xxlbmc))
            {
                string[] temp = xxlbmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("xx.xxlbmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(lsgxmc))
            {
                string[] temp = lsgxmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("ls.lsgxmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(cxflmc))
            {
                string[] temp = cxflmc.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("cx.cxflmc='{0}'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeType))
            {
                string[] temp = changeType.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    // Numeric change types only; text such as 增加 becomes ChangeType=-1 here.
                    temp[i] = string.Format("reasontable.ChangeType={0}", ToSqlChangeType(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                string[] temp = changeReason.Split(new char[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = string.Format("reasontable.ChangeReason like '%{0}%'", EscapeSqlText(temp[i].Trim()));
                }
                sql += sql.Contains("where") ? string.Format(" and ({0})", string.Join(" or ", temp)) : string.Format(" where ({0})", string.Join(" or ", temp));
            }

            // The ZengJian bounds open the where clause when nothing else has.
            if (minZengJianValue.HasValue)
            {
                sql += sql.Contains("where") ? string.Format(" and reasontable.ZengJian>=(100*{0}) ", minZengJianValue) : string.Format(" where reasontable.ZengJian>=(100*{0}) ", minZengJianValue);
            }
            if (maxZengJianValue.HasValue)
            {
                sql += sql.Contains("where") ? string.Format(" and reasontable.ZengJian<=(100*{0}) ", maxZengJianValue) : string.Format(" where reasontable.ZengJian<=(100*{0}) ", maxZengJianValue);
            }

            // Sorted by region code after all filters.
            sql = sql + " order by reasontable.dqdm ";

            // Reads every row into the collection; the result can be large because nothing limits
            // the row count.
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    resCollection.Add(new ValidTipModel(reader));
                }
            }
            return resCollection;
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal: it's becomes
            // it''s, which SQL Server reads back as it's. A null value is passed through, and
            // string.Format then writes nothing in its place.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 变化类型转为数值，非数值时返回-1
        /// </summary>
        private static string ToSqlChangeType(string value)
        {
            short changeTypeValue;
            // TryParse accepts an optional sign and surrounding whitespace. "2" yields "2", while
            // "abc" or 70000 (outside the short range) yields "-1". The result is always the text
            // of a parsed short or "-1", and it is written into the SQL without quotes.
            return short.TryParse(value, out changeTypeValue) ? changeTypeValue.ToString() : "-1";
        }

        /// <summary>
        /// 数据库名加方括号
        /// </summary>
        private static string QuoteSqlName(string value)
        {
            // Closing brackets are doubled so the value stays within one bracketed identifier: a]b
            // becomes [a]]b]. Unlike EscapeSqlText, a null value would throw here, but every
            // caller reaches it only after an IsNullOrEmpty check on the same argument.
            return "[" + value.Replace("]", "]]") + "]";
        }

    }

}
