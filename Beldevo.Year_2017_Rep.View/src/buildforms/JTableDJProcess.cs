/*
 * Chooses a database-specific instance of this class from the configured database option and
 * supplies the SQL pieces used to fill intermediate tables. The static Instance property caches
 * one object and replaces it with a MySQL or SQL Server subclass whenever the cached DBOption
 * differs from the current option in UserContext. The base data-fetch methods return false. The
 * protected helpers turn semicolon-separated filter strings and code lists into parenthesised
 * OR-groups with each value quote-escaped, and build select column lists from the year's report
 * mapping. The helpers return lists of fragments and leave joining them into a WHERE clause to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Beldevo.Year_2017_Rep.DataAccess.Controller;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.View;
using IxvoLia.Model.Enums;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class JTableDJProcess
    {
        private static ILog log = LogManager.GetLogger(typeof(JTableDJProcess));

        /// <summary>
        /// Shared by every caller of Instance. Because it is static, a change of database option
        /// seen by one caller replaces the object for all of them.
        /// </summary>
        private static JTableDJProcess _Instance;

        /// <summary>
        /// The instance is rebuilt whenever the configured database type no longer matches the
        /// cached one. For a database type other than MySQL or SQL Server, the old instance, or
        /// null, is returned unchanged.
        /// </summary>
        public static JTableDJProcess Instance
        {
            get
            {
                // DBOption is read through the virtual property, so the comparison uses the cached
                // subclass's own value. For example, with a cached MySQL instance and the option
                // switched to SqlServer, the values differ and a SqlServerJTableDJProcess is built
                // on this access.
                if (_Instance == null || (_Instance != null && _Instance.DBOption != UserContext.Instance.DataBaseOption))
                {
                    switch (UserContext.Instance.DataBaseOption)
                    {
                        case DataBaseOptions.MySql:
                            _Instance = new MySqlJTableDJProcess();
                            break;
                        case DataBaseOptions.SqlServer:
                            _Instance = new SqlServerJTableDJProcess();
                            break;
                    }
                }
                return _Instance;
            }
        }

        public virtual DataBaseOptions DBOption
        {
            // The base class reports MySQL. A subclass that does not override DBOption will
            // therefore be recreated on each access while SQL Server is selected.
            get { return DataBaseOptions.MySql; }
        }


        /// <summary>
        /// 清空中间表
        /// </summary>
        /// <param name="JBDJName"></param>
        public virtual void ClearJTableDJ(string JBDJName)
        {
            // The controller is resolved on every call rather than kept in a field. JBDJName is
            // passed straight through as the table name, inside the database named by
            // SqlHelper.DBDataName.
            IDALController dalController = DALResolver.Instance.Resolve<IDALController>();
            dalController.TruncateDatatable(SqlHelper.DBDataName, JBDJName);
        }
        /// <summary>
        /// 得到单个表的JBDJName数据
        /// </summary>
        /// <param name="GenerateLevelNum3"></param>
        /// <param name="dqname"></param>
        /// <param name="JBDJName"></param>
        /// <returns></returns>
        public virtual bool GetJTableDJData(bool GenerateLevelNum3, bool isXzhz, string dqdm, string JBDJName, List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null,
            string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null, string xxbs = null,
             string jsz = null, string phx = null, string mzxx = null, string gxsx = null, string zhlg = null, List<string> cxfldms = null
            )
        {

            // The base version reads none of its arguments and reports false. Callers get data
            // only through an instance whose class replaces this method.
            return false;
        }

        /// <summary>
        /// 得到单个表的JBDJName数据
        /// </summary>
        /// <param name="GenerateLevelNum3"></param>
        /// <param name="dqname"></param>
        /// <param name="JBDJName"></param>
        /// <returns></returns>
        public virtual bool GetJTableDJSchoolData(bool GenerateLevelNum4, bool isXzhz, string dqdm, string JBDJName, List<string>
             lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null,
            string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null, string xxbs = null,
             string jsz = null, string phx = null, string mzxx = null, string gxsx = null, string zhlg = null, List<string> cxfldms = null)
        {

            // As with GetJTableDJData, the base class returns false without reading any argument.
            return false;
        }

        /// <summary>
        /// 若指标中维度含有区划，地州属性之前需要使用
        /// 合计直属乡，街道在表首添加的页
        /// </summary>
        /// <returns></returns>
        protected List<string> JoinRegion(string xzqh, string jjsx, string bjsx, string sxmz, string gmlq, string lptk, string dqbs)
        {
            // Each non-empty filter adds one group, in the fixed order xzqh, jjsx, bjsx, sxmz,
            // gmlq, lptk, dqbs. Null or empty filters add nothing, so all-empty input gives an
            // empty list.
            List<string> li = new List<string>();
            if (!string.IsNullOrEmpty(xzqh))
            {
                // Only the whole string is trimmed, not each piece, and empty pieces between
                // semicolons are dropped. For example, "11; 12" splits into "11" and " 12", giving
                // ( xzqh='11'  or  xzqh=' 12' ), where the second value keeps its leading space.
                var strs = xzqh.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    // Values are compared for exact equality after single quotes are doubled, so
                    // a'b becomes the literal 'a''b'.
                    strs[i] = string.Format(" xzqh='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(jjsx))
            {
                // Same split, escape and OR pattern as xzqh. Only the column name changes for
                // jjsx, bjsx, sxmz, gmlq and lptk.
                var strs = jjsx.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" jjsx='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(bjsx))
            {
                var strs = bjsx.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" bjsx='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(sxmz))
            {
                var strs = sxmz.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" sxmz='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(gmlq))
            {
                var strs = gmlq.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" gmlq='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(lptk))
            {
                var strs = lptk.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" lptk='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(dqbs))
            {
                var strs = dqbs.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    // dqbs is a substring match across the four r.* name columns, not an exact
                    // code match.
                    strs[i] = string.Format(" (r.educ like '%{0}%' or r.prov like '%{0}%' or r.city like '%{0}%' or r.coun like '%{0}%') ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }
            return li;
        }

        /// <summary>
        /// 若指标中维度含有学校需要使用
        /// 
        /// </summary>
        /// <returns></returns>
        protected List<string> JoinSchool(string xxbs, string jsz, string phx, string mzxx, string gxsx, string zhlg)
        {
            // Same pattern as JoinRegion, for school dimensions. Groups appear in the order xxbs,
            // jsz, phx, mzxx, gxsx, zhlg, and each non-empty filter adds exactly one group.
            List<string> li = new List<string>();
            if (!string.IsNullOrEmpty(xxbs))
            {
                var strs = xxbs.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    // xxbs applies the same substring match as dqbs, but to the school alias s.
                    strs[i] = string.Format(" (s.educ like '%{0}%' or s.prov like '%{0}%' or s.city like '%{0}%' or s.coun like '%{0}%') ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(jsz))
            {
                // Each semicolon-separated jsz value becomes one exact-match term. Several values
                // are ORed, so a row matching any one of them passes.
                var strs = jsz.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" jsz='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(phx))
            {
                var strs = phx.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" phx='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(mzxx))
            {
                var strs = mzxx.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" mzxx='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(gxsx))
            {
                var strs = gxsx.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    // Parameter names differ from the column names here: gxsx filters gxsxdm and
                    // zhlg filters xxjgxzlbmmc.
                    strs[i] = string.Format(" gxsxdm='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }

            if (!string.IsNullOrEmpty(zhlg))
            {
                var strs = zhlg.Trim().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strs.Length; i++)
                {
                    strs[i] = string.Format(" xxjgxzlbmmc='{0}' ", EscapeSqlValue(strs[i]));
                }
                li.Add(string.Format("({0})", string.Join(" or ", strs)));
            }
            return li;
        }


        /// <summary>
        /// 生产数据条件
        /// </summary>
        /// <param name="GenerateLevelNum3"></param>
        /// <param name="dqname"></param>
        /// <returns></returns>
        protected List<string> condition(string djTableNameXzhz, string dqdm, List<string> lsgxdms, List<string> xxlbdms, List<string> xxdms, List<string> cxfldms,
            string jtableName = null)
        {
            // Fragments come out in the order region, lsgxdm, xxlbdm, dwdm, cxfldm. Each list adds
            // a single OR-group only when it has at least one entry.
            List<string> li = new List<string>();
            // The code "00" adds no region term at all, so it means no region restriction. The
            // source column is used only when a table name is given and IsFeiTongJiTable accepts
            // it. Otherwise the ordinary j.dqdm prefix is used.
            if (!string.IsNullOrEmpty(jtableName) && dqdm!="00" && IsFeiTongJiTable(jtableName))
            {
                // A prefix match lets a higher-level code select all of its subordinate units. For
                // example, "11" matches "1101".
                li.Add(string.Format(" j.sourcedqdm like '{0}%' ", EscapeSqlValue(dqdm)));
            }
            else if (!string.IsNullOrEmpty(dqdm) && dqdm!="00")
            {
                // Same prefix match as above but on j.dqdm. For example, "4101" selects both
                // "410102" and "4101" itself.
                li.Add(string.Format(" j.dqdm like '{0}%' ", EscapeSqlValue(dqdm)));
            }
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string jtablename;
                // This choice tests djTableNameXzhz, a different argument from the jtableName used
                // for the region term. The region term and the lsgxdm term can therefore switch to
                // their source columns independently.
                bool b = IsFeiTongJiTable(djTableNameXzhz);
                if (b)
                {
                    jtablename = "j.sourcelsgxdm";
                }
                else
                {
                    jtablename = "j.lsgxdm";
                }
                List<string> llist = new List<string>();
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    // lsgxdm, xxlbdm and cxfldm values are inserted as quoted literals; the
                    // database converts them when these columns are numeric.
                    llist.Add(string.Format(" ({0}='{1}' )", jtablename, EscapeSqlValue(lsgxdms[i])));
                }
                li.Add(string.Format("({0})", string.Join(" or ", llist)));
            }

            if (xxlbdms != null && xxlbdms.Count > 0)
            {
                List<string> llist = new List<string>();
                for (int i = 0; i < xxlbdms.Count; i++)
                {
                    // xxlbdm, dwdm and cxfldm always use the plain j.* columns, whatever the
                    // table.
                    llist.Add(string.Format(" (j.xxlbdm='{0}' )", EscapeSqlValue(xxlbdms[i])));
                }
                li.Add(string.Format("({0})", string.Join(" or ", llist)));
            }
            if (xxdms != null && xxdms.Count > 0)
            {
                List<string> llist = new List<string>();
                for (int i = 0; i < xxdms.Count; i++)
                {
                    // School codes from xxdms are matched against j.dwdm, one exact term per code.
                    llist.Add(string.Format(" (j.dwdm='{0}' )", EscapeSqlValue(xxdms[i])));
                }
                li.Add(string.Format("({0})", string.Join(" or ", llist)));
            }
            if (cxfldms != null && cxfldms.Count > 0)
            {
                List<string> llist = new List<string>();
                for (int i = 0; i < cxfldms.Count; i++)
                {
                    llist.Add(string.Format(" (j.cxfldm='{0}' )", EscapeSqlValue(cxfldms[i])));
                }
                li.Add(string.Format("({0})",string.Join(" or ", llist)));
            }

            return li;
        }

        /// <summary>
        /// Doubles single quotes so that a value stays inside its quoted SQL literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null passes through unchanged. Inside string.Format, a null argument prints as
            // nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        private bool IsFeiTongJiTable(string jTableName)
        {
            // Lower-casing makes the test case-insensitive, and Contains matches anywhere in the
            // name. For example, "J2_2F_X" lowers to "j2_2f_x", which contains "j2_2f", so the
            // result is true. Null or empty names return false.
            bool b = false;
            if (!string.IsNullOrEmpty(jTableName))
            {
                string jtableName = jTableName.ToLower();
                if (jtableName.Contains("j1_2f2")
                    || jtableName.Contains("j1_3f2")
                    || jtableName.Contains("j2_2f")
                    || jtableName.Contains("j2_3f"))
                {
                    b = true;
                }
            }
            return b;
        }



        /// <summary>
        /// The n parameter is not read.
        /// </summary>
        protected string buildsql1(string tablename, int n = 0)
        {
            // With an empty func, GetColumns returns the bare data column names with no wrapping
            // or alias.
            return GetColumns(tablename, string.Empty);
        }

        protected string buildsql2(string tablename, int n = 0)
        {
            // Passes "sum", so each data column is summed under its own name, for example "
            // sum(c2) as c2 ".
            return GetColumns(tablename, "sum");
        }

        /// <summary>
        /// Only mapping items marked IsDataCell become columns, in mapping order. If func is given,
        /// each column is wrapped and aliased back to its own name, for example " sum(c1) as c1 ".
        /// An empty mapping gives an empty string.
        /// </summary>
        protected string GetColumns(string tablename, string func)
        {
            // The mapping is looked up for the current year with a lowercased table name, so
            // callers may pass any letter case.
            ModelJTableMapping map = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tablename.ToLower());
            List<ModelJTableMappingItem> li = map.Items;
            List<string> columns = new List<string>();
            for (int i = 0; i < li.Count; i++)
            {
                var model = li[i];
                // Mapping items that are not data cells are skipped entirely, so they never appear
                // in either the plain or the summed list.
                if (model.IsDataCell)
                {
                    if (string.IsNullOrEmpty(func))
                    {
                        columns.Add(string.Format(" {0} ", model.DataColumnName));
                    }
                    else
                    {
                        columns.Add(string.Format(" {1}({0}) as {0} ", model.DataColumnName, func));
                    }
                }
            }
            // Two data cells c1 and c2 give " c1 , c2 ", with a space on each side of every name.
            return string.Join(",", columns);
        }

    }

}
