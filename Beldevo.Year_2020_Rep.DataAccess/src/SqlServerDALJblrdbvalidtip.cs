/*
 * Supplies SQL Server forms of the validation-tip queries inherited from MySqlDALjblrdbvalidtip.
 * These cover a paged listing built with ROW_NUMBER and bracket quoting, a temp copy of the tip
 * table, a year-over-year value comparison, and an invalid-row count. Selectjblrdbvalidtip gathers
 * filters through ComboxConditionList and joins them with and.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Year_2020_Rep.IDAL;
using IxvoLia.Model;
using Beldevo.Year_2020_Rep.Model;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess
{
    public class SqlServerDALjblrdbvalidtip : MySqlDALjblrdbvalidtip,IValidTipDal
    {
        
        /// <summary>
        /// Appends the dbo schema to the compared database name, so a setting of Y2019 yields
        /// Y2019.dbo.
        /// </summary>
        protected override string GetLastDataBase()
        {
            return UserContext.Instance.ComparSetting.LastDataBase + ".dbo";
        }
        /// <summary>
        /// Example: a]b becomes [a]]b].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Numbers the tip rows joined to schoolinfo on DWDM = XXDM. A null or empty sort column
        /// falls back to dqdm, and a null, empty or 00 region code adds no region filter.
        /// </summary>
        public override System.Collections.ObjectModel.ObservableCollection<ValidTip3> Selectjblrdbvalidtip(string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string jbdm=null, string dwdm=null, string zbdm=null, string changeReason = null,bool? commentType=null,string table="jblrdbvalidtip")
        {
            ObservableCollection<ValidTip3> collection = new ObservableCollection<ValidTip3>();
            StringBuilder strSql = new StringBuilder();
            List<string> conditions = new List<string>();
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                conditions.Add(string.Format(" j.DQDM LIKE '{0}%' ", dqdm.Replace("'", "''")));
            }
            ComboxConditionList(conditions,jbdm, dwdm, zbdm, changeReason,commentType);


            StringBuilder strSelect = new StringBuilder();
            if (string.IsNullOrEmpty(sortColumnName)) sortColumnName = "dqdm";

            strSelect.AppendFormat("select ROW_NUMBER() OVER(ORDER BY j.{0} {1}) AS num,s.XXMC,s.LSGXDM,s.XXLBDM,j.* FROM {2} j JOIN schoolinfo s ON j.DWDM=s.XXDM", QuoteName(sortColumnName), isAsc ? "asc" : "desc", QuoteName(table));
            // Unit-name and school-attribute sorts must use schoolinfo columns, so the ORDER BY
            // text is rebuilt exactly as above and swapped. DWMC maps to XXMC, so ORDER BY
            // j.[DWMC] becomes ORDER BY s.[XXMC]. This is a substring test, so any name containing
            // these words is redirected.
            if (sortColumnName.Contains("DWMC") || sortColumnName.Contains("LSGXDM") || sortColumnName.Contains("XXLBDM"))
            {
                string orderby_cur = string.Format("ORDER BY j.{0}", QuoteName(sortColumnName));
                if (sortColumnName.Contains("DWMC")) sortColumnName = "XXMC";
                string orderby_lst = string.Format("ORDER BY s.{0}", QuoteName(sortColumnName));
                strSelect.Replace(orderby_cur, orderby_lst);
            }
            if (conditions.Count > 0)
            {
                strSelect.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            strSql.Append(strSelect.ToString());
            StringBuilder strLimit = new StringBuilder();

            // Example: limitIndex 20 and limitLength 10 keep num 21 through 30. A length of zero
            // or less, or int.MaxValue, returns every row.
            if (limitLength > 0 && limitLength != int.MaxValue)
            {
                strLimit.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", strSql.ToString(), limitIndex + 1, limitIndex + 1 + limitLength);
                strSql = strLimit;
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    collection.Add(new ValidTip3(dr));
                }
            }
            return collection;
        }
        /// <summary>
        /// Creates jblrdbvalidtiptemp only if it is missing, copying the tip table's columns with
        /// no rows (WHERE 1=2). It adds a primary key named from a fresh hyphen-free GUID. The
        /// TRUNCATE sits after END, so it runs on every call.
        /// </summary>
        public override void CreateJblrdbvalidtipTemp()
        {
            string sql = string.Format("if not exists(select * from dbo.SysObjects where type='U' and name='jblrdbvalidtiptemp') begin select * into dbo.jblrdbvalidtiptemp FROM dbo.jblrdbvalidtip WHERE 1=2;alter table dbo.jblrdbvalidtiptemp add constraint pk_{0} primary key (DWDM,DQDM,JBDM,ZBDM);end truncate table dbo.jblrdbvalidtiptemp;",Guid.NewGuid().ToString().Replace("-",""));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Pairs each unit's current ZBDM value in table JBDM with last year's LastZBDM in
        /// LastJBDM. It keeps schools with JGS=1 that have an empty ZXXXXDM or are their own, and
        /// only pairs whose values differ. For codes not starting with j1 (case-sensitive), the
        /// categories must also line up through xxlbdm and zxxcfxxlb.
        /// </summary>
        public override List<ValidTip3> GetCurrentAndLastYearData(ValidTip3 tipModel,ModelComparedSetting comparedSetting)
        {
            string sql =string.Empty;
            if(tipModel.JBDM.StartsWith("j1"))
            {
                sql=string.Format("select cur.DWDM,cur.DQDM,cur.xxlbdm,'{5}' as JBDM,'{6}' AS ZBDM, cur.{0} as CurrentValue,lst.{1} as LastValue from {2} cur,schoolinfo s,{3}.dbo.{4} lst where cur.dwdm=lst.dwdm and cur.dwdm=s.xxdm and (s.JGS=1 and (LEN(s.ZXXXXDM)=0 or s.xxdm=s.ZXXXXDM)) and cur.{0}<>lst.{1};",tipModel.ZBDM,tipModel.LastZBDM,tipModel.JBDM,comparedSetting.LastDataBase,tipModel.LastJBDM,tipModel.JBDM,tipModel.ZBDM);
            }
            else
            {
                sql = string.Format("select cur.DWDM,cur.DQDM,cur.xxlbdm,'{5}' as JBDM,'{6}' AS ZBDM, cur.{0} as CurrentValue,lst.{1} as LastValue from {2} cur,schoolinfo s,{3}.dbo.{4} lst where cur.dwdm=lst.dwdm and cur.dwdm=s.xxdm and (s.JGS=1 and (LEN(s.ZXXXXDM)=0 or s.xxdm=s.ZXXXXDM)) and cur.{0}<>lst.{1} and ((CASE WHEN (lst.zxxcfxxlb = 0 AND lst.xxlbdm = cur.xxlbdm) THEN 1 END)=1 OR (CASE WHEN (lst.zxxcfxxlb <> 0 AND lst.zxxcfxxlb = cur.xxlbdm and (cur.xxlbdm=cur.zxxcfxxlb or cur.zxxcfxxlb=0)) THEN 1 END)=1);", tipModel.ZBDM, tipModel.LastZBDM, tipModel.JBDM, comparedSetting.LastDataBase, tipModel.LastJBDM, tipModel.JBDM, tipModel.ZBDM);
            }
            List<ValidTip3> collection = new List<ValidTip3>();
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text,sql,null))
            {
                while (dr.Read())
                {
                    collection.Add(new ValidTip3(dr));
                }
            }
            return collection;
        }
        public override void UpdateTempByNormal(string tempTableName, string normalTableName)
        {
            // Copies reason, explanation and state onto temp rows matching on dwdm, jbdm, zbdm and
            // changetype. Unmatched temp rows keep their own values.
            string sql = string.Format("update temp set temp.ChangeReason=normal.ChangeReason,temp.ChangeExplain=normal.ChangeExplain,temp.State=normal.State from {0} temp,{1} normal where temp.dwdm=normal.dwdm and temp.jbdm=normal.jbdm and temp.zbdm=normal.zbdm and temp.changetype=normal.changetype;",tempTableName,normalTableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
            // Runs after the copy so copied reasons are checked too. A NULL explanation keeps its
            // reason, since LEN(NULL)=0 is not true.
            sql = string.Format("update {0} set ChangeReason='' where ChangeReason like '%其他（写明原因）%' and LEN(ChangeExplain)=0;", tempTableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public override void RenameTable(string tableOldName, string tableNewName)
        {
            string sql = string.Format("EXEC sp_rename '{0}','{1}';", tableOldName, tableNewName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text,sql,null);
        }

        /// <summary>
        /// jbdm is a substring match; dwdm, zbdm and changeReason must match exactly. LEN ignores
        /// trailing spaces, so a reason of only spaces counts as empty when filtering on
        /// commentType.
        /// </summary>
        protected override void ComboxConditionList(List<string> conditions, string jbdm = null, string dwdm = null, string zbdm = null, string changeReason = null, bool? commentType = null)
        {
            if(!string.IsNullOrEmpty(jbdm))
            {
                conditions.Add(string.Format(" (j.JBDM like '%{0}%') ", jbdm.Replace("'", "''")));
            }
            if (!string.IsNullOrEmpty(dwdm))
            {
                conditions.Add(string.Format(" j.dwdm='{0}' ", dwdm.Replace("'", "''")));
            }
            if (!string.IsNullOrEmpty(zbdm))
            {
                conditions.Add(string.Format(" j.zbdm='{0}' ", zbdm.Replace("'", "''")));
            }
            if(!string.IsNullOrEmpty(changeReason))
            {
                conditions.Add(string.Format(" j.ChangeReason= '{0}' ", changeReason.Replace("'", "''")));
            }
            if (commentType != null)
            {
                if (commentType.Value)
                {
                    conditions.Add(string.Format(" (LEN(j.ChangeReason)>0) ")); 
                }
                else
                {
                    conditions.Add(string.Format(" (j.ChangeReason IS NULL OR LEN(j.ChangeReason)=0) "));
                }
            }
        }
        /// <summary>
        /// Counts tips with a nonzero state, or state 0 with an empty reason. A state-0 row whose
        /// reason is NULL is not counted.
        /// </summary>
        public override int  CountInvalid()
        {
            string sql = "SELECT COUNT(*) FROM jblrdbvalidtip WHERE State<>0 OR (State=0 AND LEN(ChangeReason)=0);";
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }
    }
}
