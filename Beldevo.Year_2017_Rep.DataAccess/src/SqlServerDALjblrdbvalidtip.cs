/*
 * Gives SQL Server its own paged query over jblrdbvalidtip, hiding the base MySQL version with
 * new. A select numbers rows with ROW_NUMBER in the requested order and joins schoolinfo on DWDM =
 * XXDM. It then gets WHERE conditions and is wrapped in a CTE that keeps one window of row
 * numbers. CheckSortColumn vets the sort column and the table name before they are spliced into
 * the text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    public class SqlServerDALjblrdbvalidtip : MySqlDALjblrdbvalidtip, IDAL.Ijblrdbvalidtip
    {
        /// <summary>
        /// 检查排序列名只由字母、数字、下划线和点组成
        /// </summary>
        private static string CheckSortColumn(string name)
        {
            // Any letter (including non-ASCII), digit, underscore or dot is accepted, so "j.dqdm"
            // passes while "dqdm desc" fails on the space; an empty string passes unchanged.
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    // The parameter name reported is sortColumnName even when the table name is
                    // the one being checked.
                    throw new ArgumentException("排序列名无效", "sortColumnName");
                }
            }
            return name;
        }
        /// <summary>
        /// 查询基本办学数据校验提示表数据，可以指定条件进行过滤、排序，支持进行分页查询
        /// </summary>
        /// <param name="dqdm">地区代码（支持模糊查询）</param>
        /// <param name="sortColumnName">排序列名（为空时按地区代码排序）</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="limitIndex">记录偏移量</param>
        /// <param name="limitLength">记录提取长度</param>
        /// <param name="jbdm">基本代码</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="zbdm">指标代码</param>
        /// <param name="changeReason">变化原因</param>
        /// <param name="commentType">评论类型</param>
        /// <param name="table">表名</param>
        /// <returns>基本办学数据校验提示表集合</returns>
        public new ObservableCollection<jblrdbvalidtip> Selectjblrdbvalidtip(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null, string table = "jblrdbvalidtip")
        {
            ObservableCollection<jblrdbvalidtip> datas = new ObservableCollection<jblrdbvalidtip>();
            StringBuilder strSql = new StringBuilder();
            List<string> conditions = new List<string>();
            // ComboConditions turns the optional filters into conditions first; the area-code
            // condition is appended after them.
            ComboConditions(conditions, jbdm, dwdm, zbdm, changeReason, commentType);
            StringBuilder sqlWhere = new StringBuilder();

            if (string.IsNullOrEmpty(sortColumnName))
            {
                sortColumnName = "dqdm";//默认按地区代码DQDM排序
            }
            sortColumnName = CheckSortColumn(sortColumnName);
            // The row number follows the requested sort and is what the paging window filters on
            // later.
            sqlWhere.AppendFormat(@"select ROW_NUMBER() OVER(ORDER BY j.{0} {1}) AS num,s.XXMC,s.LSGXDM,s.XXLBDM,j.* FROM {2} j JOIN schoolinfo s ON j.DWDM=s.XXDM", sortColumnName, isAsc ? "asc" : "desc", CheckSortColumn(table));
            // These columns come from schoolinfo, so the j. prefix is swapped for s.; for example
            // "DWMC" turns "ORDER BY j.DWMC" into "ORDER BY s.XXMC".
            if (sortColumnName.Contains("DWMC") || sortColumnName.Contains("LSGXDM") || sortColumnName.Contains("XXLBDM"))
            {
                string strToReplace = string.Empty;
                strToReplace = string.Format(@"ORDER BY j.{0}", sortColumnName);
               
                if (sortColumnName.Contains("DWMC"))
                {
                    sortColumnName = "XXMC";
                }
                string strReplace = string.Format(@"ORDER BY s.{0}", sortColumnName);
                sqlWhere.Replace(strToReplace, strReplace);
            }
           

            // A dqdm of "00" means every area, so no filter is added; "32" instead gives j.DQDM
            // LIKE '32%'.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                conditions.Add(string.Format(" j.DQDM LIKE '{0}%' ", EscapeSql(dqdm)));
            }
            if (conditions.Count > 0)
            {
                sqlWhere.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            strSql.Append(sqlWhere.ToString());
            // 分页信息
            StringBuilder strLimit = new StringBuilder();
            // A zero, negative or int.MaxValue length skips paging. With limitIndex 20 and
            // limitLength 10, the window is num >= 21 and num < 31, which is rows 21 to 30.
            if (limitLength > 0 && limitLength != int.MaxValue)
            {
                strLimit.AppendFormat(@"with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", strSql.ToString(), limitIndex + 1, limitIndex + 1 + limitLength);
                strSql = strLimit;
            }

            // The using block disposes the reader, and each row is mapped by the jblrdbvalidtip
            // constructor that takes the reader.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    datas.Add(new jblrdbvalidtip(reader));
                }
            }

            // An empty collection is returned when no rows match.
            return datas;
        }
    }
}
