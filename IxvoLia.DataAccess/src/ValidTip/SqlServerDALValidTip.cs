/*
 * Runs SQL Server queries for the validtip table and its validtiptemp work copy. SelectDQ merges
 * school-level and region-level tip rows into one sortable, pageable result. CreateVaildTipTemp
 * makes sure the temp table exists and empties it, and CopyTipContentToTemp then carries existing
 * tip text from validtip into it on a five-column key. The SQL is built as text, and every string
 * value passes through EscapeSqlValue before it is inserted.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using IxvoLia.Model;
using static IxvoLia.DataAccess.SqlHelper;
namespace IxvoLia.DataAccess.ValidTip
{
    /// <summary>
    /// Overrides the MySQL versions of these queries with T-SQL forms, such as ROW_NUMBER paging,
    /// SELECT INTO and TRUNCATE.
    /// </summary>
    public class SqlServerDALValidTip : MySqlDALValidTip
    {
        /// <summary>
        /// Reads tips whose DQDM starts with dqdm, plus any conditions ComboConditions adds. Each
        /// row is joined to school or region names depending on DWOption, sorted by sortColumnName,
        /// and optionally cut to one page.
        /// </summary>
        public override ObservableCollection<Model.ModelValidtip> SelectDQ(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength,
          string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool? tipType = null,string table="validtip")
        {
            // The sort column is placed into ORDER BY as raw text, so only letters, digits,
            // underscores, whitespace and dots pass; anything else, or an empty value, falls back
            // to sorting by dqdm.
            if (string.IsNullOrEmpty(sortColumnName) || !Regex.IsMatch(sortColumnName, @"^[\w\s\.]+$"))
            {
                sortColumnName = " dqdm ";
            }
            ObservableCollection<Model.ModelValidtip> result = new ObservableCollection<Model.ModelValidtip>();
            StringBuilder sb=new StringBuilder();

            //组装约束条件
            List<string> cdtArr = new List<string>();
            // ComboConditions gets the filter arguments and the list; whatever it adds is joined
            // with " and " into the inner WHERE below.
            ComboConditions(cdtArr, jbdms, FormulaID, dwdm, ftype, tipType);
            
            StringBuilder sqlBase = new StringBuilder();
            // The inner query reads from the table named by the table argument and numbers its
            // rows by dqdm,dwdm; both union branches wrap this same text.
            sqlBase.AppendFormat("select ROW_NUMBER() OVER(ORDER BY dqdm,dwdm) AS num,* FROM  {0} ", table);
            if (!string.IsNullOrEmpty(dqdm))
            {
                // dqdm is a prefix: "11" matches 11, 1101, 110101 and so on. A null or empty dqdm
                // adds no region filter.
                cdtArr.Add(string.Format(" DQDM LIKE '{0}%' ", EscapeSqlValue(dqdm)));
            }
            if (cdtArr.Count > 0)
            {
                sqlBase.AppendFormat(" WHERE {0}",  string.Join(" and ", cdtArr));
            }
            string sql1 = sqlBase.ToString();
            // A length of zero, a negative length or int.MaxValue all mean "return every row" with
            // no paging.
            bool paged = limitLength > 0 && limitLength != int.MaxValue;
            
            StringBuilder sqlSchool = new StringBuilder();
            // DWOption=0 rows belong to a school, so the unit name and school codes come from
            // schoolinfo through DWDM=XXDM.
            sqlSchool.AppendFormat("SELECT v.*,s.XXMC AS DWMC,r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=0 ", sql1);
            StringBuilder sqlRegion = new StringBuilder();
            // DWOption=1 rows belong to a region, which has no schoolinfo row. The region name
            // serves as DWMC, Reserved is cast to LSGXDM, and zeros fill the school-only columns
            // so both UNION ALL branches have matching column types.
            sqlRegion.AppendFormat("SELECT v.*,r.DQMC AS DWMC,r.DQMC,CAST(v.Reserved as SMALLINT) AS LSGXDM,CAST(0 as SMALLINT) AS XXLBDM,CAST(0 as SMALLINT) AS CXFLDM FROM ({0}) AS v  JOIN regioninfo r ON v.DQDM=r.DQDM WHERE DWOption=1  ", sql1);
            
            StringBuilder sqlOrder = new StringBuilder();
            sqlOrder.AppendFormat(" ORDER BY {0} {1}", sortColumnName, isAsc ? "ASC" : "DESC");
            
            // When paging, the union is numbered by the requested sort order so that page bounds
            // follow that order rather than the inner dqdm,dwdm numbering.
            sb.Append(paged ? "SELECT * FROM (select ROW_NUMBER() OVER(" + sqlOrder.ToString() + ") AS rowNum,* from ( " : "select * from ( ");
            sb.Append(sqlSchool.ToString());
            sb.Append(" UNION ALL ");
            sb.Append(sqlRegion.ToString());
            sb.Append(" ) as t");
            if (paged)
            {
                // Rows are 1-based: limitIndex 20 with limitLength 10 gives rowNum>=21 AND
                // rowNum<31, which is rows 21 to 30.
                sb.AppendFormat(") as dt WHERE dt.rowNum>={0} AND dt.rowNum<{1} ORDER BY dt.rowNum", limitIndex + 1, limitIndex + 1 + limitLength);
            }
            else
            {
                // Without paging, the requested ORDER BY is applied directly to the unioned set.
                sb.Append(sqlOrder.ToString());
            }

            using (DbDataReader dr = DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                while (dr.Read())
                {
                    result.Add(new Model.ModelValidtip(dr));
                }
            }
            return result;
        }
        /// <summary>
        /// Copies non-empty TipContent from validtip rows with FType=2 into validtiptemp rows that
        /// share DWDM, ZXXCFXXLB, GJCF, Reserved and FormulaID. It returns true only when at least
        /// one row was updated.
        /// </summary>
        public override bool CopyTipContentToTemp(string dqdm, string dwdm = "")
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE tv SET tv.TipContent=ov.TipContent from  validtiptemp tv join  validtip ov on tv.DWDM=ov.DWDM AND tv.ZXXCFXXLB=ov.ZXXCFXXLB " +
                " AND tv.GJCF=ov.GJCF AND tv.Reserved=ov.Reserved AND tv.FormulaID=ov.FormulaID WHERE ov.FType=2 AND ov.TipContent<>'' ");
            // An empty dwdm widens the scope to every unit under the dqdm prefix; otherwise only
            // that unit is copied.
            if (string.IsNullOrEmpty(dwdm))
            {
                sb.AppendFormat(" and ov.DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }
            else
            {
                sb.AppendFormat(" and ov.DWDM= '{0}'", EscapeSqlValue(dwdm));
            }
            return DataBaseHelper.ExecuteNonQuery(sb.ToString()) > 0;
        }

        public override bool CreateVaildTipTemp()
        {
            // The table is created only if missing, as an empty structural copy of validtip made
            // by WHERE 1=2, with a primary key on the five matching columns. The GUID with dashes
            // removed gives the key constraint a name that differs on each call. The truncate runs
            // every time, so the table always starts empty.
            string sql = string.Format("if not exists(select * from dbo.SysObjects where type='U' and name='validtiptemp') begin select * into dbo.validtiptemp FROM dbo.validtip WHERE 1=2;alter table dbo.validtiptemp add constraint pk_{0} primary key (DWDM,ZXXCFXXLB,GJCF,Reserved,FormulaID);end truncate table dbo.validtiptemp;",
                System.Guid.NewGuid().ToString().Replace("-", ""));
            return DataBaseHelper.ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// Returns the key columns and tipContent of one unit's tips, keeping only rows whose
        /// tipContent has length above zero.
        /// </summary>
        public override DataTable GetDateHaseTipContentByDWDM(string dwdm)
        {
            string sql = string.Format("SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' and LEN(tipContent)>0", EscapeSqlValue(dwdm));
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its '...' literal. Null stays null, and
        /// string.Format renders it as an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
