/*
 * Builds one summed report for a selection of regions, units, affiliations and school categories,
 * and returns it shaped like a single unit's data. The constructor stores the selection arrays.
 * Achieve turns them into filters for one summing SELECT per table in reporterConfig, runs all the
 * SELECTs as a single batch, then renames the result tables and overwrites each row's identity
 * fields with the selection. The GJCF methods supply labels built from the selected names, and the
 * writing members of IDataAchieve throw NotSupportedException.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Configuration;
using IxvoLia.Unity;
using static Beldevo.DataAccess.SqlHelper;
using Beldevo.Model.Enums;
using Beldevo.Common;

namespace Beldevo.Module2015.jbdj
{
    public class JBDJJTableDataAchieve : IDataAchieve
    {
        private UserTypeDetailEnum userType = UserTypeDetailEnum.其它;
        private ModelReporter reporterConfig = null;
        /// <summary>
        /// Only the code arrays (dqdms, xxdms, lsgxdms, xxlbdms) reach the SQL in Achieve, and a
        /// null or empty one adds no filter for its field. The name arrays dqmcs and lsgxmcs are
        /// read only by the label methods.
        /// </summary>
        private string[] dqdms = null;
        private string[] dqmcs = null;
        private string[] xxdms = null;
        private string[] xxmcs = null;
        private short[] lsgxdms = null;
        private string[] lsgxmcs = null;
        private short[] xxlbdms = null;
        private string[] xxlbmcs = null;
        private bool wanzhongleiContains = false;
        /// <summary>
        /// The arrays are kept by reference, so a caller that changes one before Achieve runs
        /// changes the query.
        /// </summary>
        public JBDJJTableDataAchieve(UserTypeDetailEnum userType, ModelReporter reporterConfig, string[] dqdms, string[] dqmcs, string[] xxdms, string[] xxmcs, short[] lsgxdms, string[] lsgxmcs, short[] xxlbdms, string[] xxlbmcs, bool wanzhongleiContains)
        {
            this.userType = userType;
            this.reporterConfig = reporterConfig;
            this.dqdms = dqdms;
            this.dqmcs = dqmcs;
            this.xxdms = xxdms;
            this.xxmcs = xxmcs;
            this.lsgxdms = lsgxdms;
            this.lsgxmcs = lsgxmcs;
            this.xxlbdms = xxlbdms;
            this.xxlbmcs = xxlbmcs;
            this.wanzhongleiContains = wanzhongleiContains;
        }

        /// <summary>
        /// Doubling quotes turns O'Neil into O''Neil. A null value stays null, and string.Format
        /// then renders it as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region IDataAchieve 成员

        /// <summary>
        /// No per-unit state exists for summed data, so this returns null.
        /// </summary>
        public IxvoLia.Model.ModelJTableDataState AchieveDataState(string dwdm)
        {
            return null;
        }

        /// <summary>
        /// The tables to query come from reporterConfig.Tables, and the filters come from the
        /// fields set in the constructor.
        /// </summary>
        public DataSet Achieve(string[] dataTableNames, string dwdm)
        {
            var reporterItems = reporterConfig.Tables;
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < reporterItems.Count; i++)
            {
                var item = reporterItems[i];
                // The alias "j" passed here must match the j. prefix used by the join and by every
                // filter built below.
                var sqlMap = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, item.Sign);
                sb.Append(ReporterConfigratrue.CreateSelectSql(sqlMap, "sum", "j"));
                // Joining jtable_data_state keeps only units that have a state row.
                sb.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                // Each entry is one parenthesised condition, and the entries are ANDed together.
                // For example, dqdms {4101,4102} with lsgxdms {1,2} and no categories gives
                // ((j.dqdm like '4101%') or (j.dqdm like '4102%')) and j.lsgxdm in (1,2) and the
                // default split-category test.
                List<string> where = new List<string>();
                if (dqdms != null && dqdms.Length > 0)
                {
                    if (dqdms != null && dqdms.Length > 0)
                    {
                        // Region code 00 disables the region filter, so every region is included.
                        // Any other code matches itself and all codes it prefixes, for example
                        // 4101 matches 410102.
                        if (!dqdms.Contains("00"))
                        {
                            List<string> dqdmStrings = new List<string>();
                            foreach (var s in dqdms)
                            {
                                // Single quotes are doubled because the values are inlined into
                                // the SQL text.
                                dqdmStrings.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSqlValue(s)));
                            }
                            where.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmStrings)));
                        }
                    }
                }

                // Unit codes must match exactly, unlike the prefix match used for regions.
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> xxdmStrings = new List<string>();
                    foreach (var s in xxdms)
                    {
                        xxdmStrings.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSqlValue(s)));
                    }
                    where.Add(string.Format(" ({0}) ", string.Join(" or ", xxdmStrings)));
                }
                // Affiliation codes are shorts, so they are listed without quotes. For example,
                // {1,2} becomes j.lsgxdm in (1,2).
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    where.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> xxlbStrings = new List<string>();
                    foreach (var s in xxlbdms)
                    {
                        switch (s)
                        {
                            // For categories 411, 413 and 61, wanzhongleiContains also counts
                            // units whose zxxcfxxlb equals the category. Other categories only
                            // count units with no split category (zxxcfxxlb 0) or a split category
                            // equal to their own xxlbdm.
                            case 411:
                            case 413:
                            case 61:
                                if (wanzhongleiContains)
                                {
                                    xxlbStrings.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", s));
                                }
                                else
                                {
                                    xxlbStrings.Add(string.Format(" (j.xxlbdm={0} )", s)); 
                                }
                                break;
                            default:
                                xxlbStrings.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", s));
                                break;
                        }
                    }
                    where.Add(string.Format("({0})", string.Join(" or ", xxlbStrings)));
                }
                else
                {
                    where.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }
                // Both branches of the category test add a clause, so this condition is true for
                // every table.
                if (where.Count > 0)
                {
                    sb.AppendFormat(" where {0}", string.Join(" and ", where));
                }
                // All table queries go into one batch. Result table i matches reporterItems[i],
                // which the renaming below relies on.
                sb.Append(";");
            }

            // The whole batch runs in one call, and its result tables come back in the order of
            // the statements.
            var ds = DataBaseHelper.GetDataSet(sb.ToString());

            // A null DataSet, or one with no tables, is returned as it is with no renaming.
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    // The rows are sums, so their identity columns are overwritten: dwdm and dqdm
                    // become comma-joined lists of the selection, and the coded fields are reset
                    // to 0 or empty.
                    ds.Tables[i].TableName = reporterItems[i].DataTableName;
                    foreach (DataRow dr in ds.Tables[i].Rows)
                    {
                        if (xxdms != null && xxdms.Length > 0)
                        {
                            // For example, xxdms {"1010","1020"} writes "1010,1020" into every
                            // summed row.
                            dr["dwdm"] = string.Join(",", xxdms);
                        }
                        else
                        {
                            dr["dwdm"] = string.Empty;
                        }
                        // Like dwdm, this falls back to an empty string when dqdms is null.
                        dr["dqdm"] = dqdms != null ? string.Join(",", dqdms) : string.Empty;
                        dr.Set("gjcf", (short)0);
                        dr.Set("zxxcfxxlb", (short)0);
                        dr.Set("reserved", (short)0);
                        dr.Set("zxxcfmode", (short)0);
                        dr.Set("zxxcfextend", string.Empty);
                        dr.Set("lsgxdm", (short)0);
                        dr.Set("xxlbdm", (short)0);
                        dr.Set("cxfldm", (short)0);
                        dr.Set("sourcedqdm", string.Empty);
                        dr.Set("sourcelsgxdm", (short)0);
                        dr.Set("tbr", string.Empty);
                        dr.Set("fzr", string.Empty);
                        dr.Set("lxfs", string.Empty);
                        // The fill date is the date of the export, formatted for example as
                        // 2016-03-01, not a date stored with the data.
                        dr.Set("tbrq", DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// The dqdm argument plays no part in the result: every call returns all selected region
        /// names joined by commas, such as "A,B". An empty string comes back when no names were
        /// given.
        /// </summary>
        public string GJCFDQMC(string dqdm)
        {
            if (dqmcs != null && dqmcs.Length > 0)
            {
                return string.Join(",", dqmcs);
            }
            return string.Empty;
        }

        /// <summary>
        /// Like GJCFDQMC, this returns the full comma-joined list of affiliation names whatever
        /// lsgxdm is passed.
        /// </summary>
        public string GJCFLSGX(short lsgxdm)
        {
            if (lsgxmcs != null && lsgxmcs.Length > 0)
            {
                return string.Join(",", lsgxmcs);
            }
            return string.Empty;
        }

        // The summed data of a registration export is read only: the writing members of
        // IDataAchieve are not supported, as in the IxvoLia edition's JBDJJTableDataAchieve.
        public bool Save(IxvoLia.Model.ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset)
        {
            // Callers must not route saves through this class, because every call throws.
            throw new NotSupportedException();
        }

        public bool DeleteValidtip(string dwdm)
        {
            // Deleting validation tips is not supported either, and every call throws.
            throw new NotSupportedException();
        }

        public bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm)
        {
            throw new NotSupportedException();
        }

        public bool DeleteDatatables(string[] dataTableNames, string dwdm)
        {
            // Deleting tables throws as well, so only the reading members of this class can be
            // used.
            throw new NotSupportedException();
        }
        #endregion
    }
}
