/*
 * Provides the shared base for unit-table statistics: the static Instance property returns a MySQL
 * or SQL Server specific object and rebuilds it whenever the user's database option changes. The
 * base statistics methods return false, and derived classes can override them. The protected
 * helpers turn filter strings and code lists into parenthesised SQL WHERE fragments, with every
 * value passed through EscapeValue. They also build the column list for a table from the year's
 * mapping configuration. Each helper returns its fragments as a list or string and leaves joining
 * them into a statement to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;
using IxvoLia.DataAccess.Controller;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Common;


using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows.Controls;
using System.Windows;
using GalaSoft.MvvmLight.Command;
namespace IxvoLia.View.buildforms
{
    public  class JTableDJProcess
    {
    

        #region 单例模式
        /// <summary>
        /// 单例模式
        /// </summary>
        private static JTableDJProcess _Instance;
        /// <summary>
        /// Lazily creates the instance and replaces it when the cached object's DBOption no longer
        /// matches UserContext's current option, so switching databases yields the matching
        /// subclass on the next access.
        /// </summary>
        public static JTableDJProcess Instance
        {
            get
            {
                if (_Instance == null || (_Instance != null
                    && _Instance.DBOption != UserContext.Instance.DataBaseOption))
                {
                    switch (UserContext.Instance.DataBaseOption)
                    {
                        case DataBaseOptions.MySql:
                       {
                            _Instance = new MySqlJTableDJProcess();
                            break;
                        }
                        case DataBaseOptions.SqlServer:
                        {
                            _Instance = new SqlServerJTableDJProcess();
                            break;
                        }
                        // For any other option nothing is created, so the getter returns the
                        // previously cached instance, or null if none exists yet.
                        default:
                        {
                            break;
                        }
                    }
                }
                return _Instance;
            }      
        
        }
        #endregion

        #region 属性

        /// <summary>
        /// The base reports MySQL, so a subclass that does not override this is treated as MySQL
        /// both by the Instance rebuild check and by EscapeValue's backslash handling.
        /// </summary>
        public virtual DataBaseOptions DBOption { get { return DataBaseOptions.MySql; } }


        private static log4net.ILog log = LogManager.GetLogger(typeof(JTableDJProcess));
        #endregion


        #region 单元表业务逻辑
        /// <summary>
        /// 清空单元表
        /// </summary>
        /// <param name="JBDJName"></param>
        public virtual  void ClearJTableDJ(string JBDJName)
        {
            // Truncates the table named JBDJName in the database named by SqlHelper.DBDataName,
            // emptying it without deleting the table.
            IDALController controller = DALResolver.Instance.Resolve<IDALController>();
            controller.TruncateDatatable(SqlHelper.DBDataName, JBDJName);
        }


        /// <summary>
        /// 四级统计
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public virtual bool GetJTableDJData(bool GenerateLevelNum3,
            string dqdm, string JBDJName,
            List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null,
            string xzqh=null, string jjsx=null, string bjsx=null, string sxmz = null, string gmlq=null, string lptk=null,string dqbs=null,
            string xxbs=null, string jsz=null, string phx=null, string mzxx=null,
            string gxsx = null)
        {
            // The base implementation builds nothing and reports false; the database-specific
            // object returned by Instance can override this.
            return  false;
        }

        /// <summary>
        ///  学校统计
        /// </summary>
        /// <param name="GenerateLevelNum4"></param>      
        /// <returns></returns>
        public virtual bool GetJTableDJSchoolData(bool GenerateLevelNum4,
            string dqdm, string JBDJName,
            List<string> lsgxdms = null, List<string> xxlbdms = null, List<string> xxdms = null,
            string xzqh = null, string jjsx = null, string bjsx = null, string sxmz = null, string gmlq = null, string lptk = null, string dqbs = null,
            string xxbs = null, string jsz = null, string phx = null, string mzxx = null,
            string gxsx = null)
        {
           
            // The base implementation returns false, the same as the four-level statistics method.
            return false;
        }

        #endregion

        #region 组件

        /// <summary>
        /// 转义拼接到SQL字符串中的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected string EscapeValue(string value)
        {
            // Null or empty values are returned unchanged, so a null argument is inserted into a
            // format string as an empty string.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            if (DBOption == DataBaseOptions.MySql)
            {
                // MySQL treats backslash as an escape character inside string literals, so it is
                // doubled only for that option. For example, O'B\x becomes O''B\\x on MySQL and
                // O''B\x otherwise.
                value = value.Replace("\\", "\\\\");
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Each non-empty argument is a semicolon-separated list. Its entries are ORed inside
        /// parentheses and added as one list element, while null or empty arguments add nothing.
        /// </summary>
        protected List<String> JoinRegion(string xzqh,string jjsx,string bjsx,string sxmz,string gmlq,string lptk,string dqbs)
        {
            List<String> l = new List<string>();
            //行政区划、经济属性、办学性质、省属区市属、港澳台外属、民族学校、地区标识
            if (!string.IsNullOrEmpty(xzqh))
            {
                // Only the whole string is trimmed and empty entries are dropped. Individual
                // entries keep their inner spaces, so "11; 12" yields the values '11' and ' 12'.
                string[] conditions = xzqh.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" xzqh='{0}' ", EscapeValue(conditions[i]));
                }
                // For example, xzqh "11;12" becomes "( xzqh='11'  or  xzqh='12' )".
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }

            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] conditions = jjsx.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" jjsx='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] conditions = bjsx.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" bjsx='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] conditions = sxmz.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" sxmz='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] conditions = gmlq.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" gmlq='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] conditions = lptk.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" lptk='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] conditions = dqbs.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    // Unlike the other filters, this one is a substring match. Each entry may
                    // appear in any of the educ, prov, city or coun columns of the table aliased
                    // r.
                    conditions[i] = string.Format(" (r.educ like '%{0}%' or r.prov like '%{0}%' or r.city like '%{0}%' or r.coun like '%{0}%') ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
      
            return l;

        }

        /// <summary>
        /// 学校查询条件拼接
        /// </summary>
        /// <param name="xxbs"></param>
        /// <param name="jsz"></param>
        /// <param name="phx"></param>
        /// <param name="mzxx"></param>
        /// <param name="gxsx"></param>
        /// <returns></returns>
        protected List<string> JoinSchool(string xxbs, string jsz, string phx, string mzxx, string gxsx)
        {
            // Follows the same pattern as JoinRegion: one ORed, parenthesised element for each
            // non-empty semicolon-separated argument.
            List<string> l = new List<string>();

            if (!string.IsNullOrEmpty(xxbs))
            {
                string[] conditions = xxbs.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    // Matches school-level identifiers by substring against the educ, prov, city
                    // and coun columns of the table aliased s.
                    conditions[i] = string.Format(" (s.educ like '%{0}%' or s.prov like '%{0}%' or s.city like '%{0}%' or s.coun like '%{0}%') ", EscapeValue(conditions[i]));
                }

                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }

            if (!string.IsNullOrEmpty(jsz))
            {
                string[] conditions = jsz.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" jsz='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(phx))
            {
                string[] conditions = phx.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" phx='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(mzxx))
            {
                string[] conditions = mzxx.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    conditions[i] = string.Format(" mzxx='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
            if (!string.IsNullOrEmpty(gxsx))
            {
                string[] conditions = gxsx.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < conditions.Length; i++)
                {
                    // The gxsx argument is compared against the column gxsxdm, not a column named
                    // gxsx.
                    conditions[i] = string.Format(" gxsxdm='{0}' ", EscapeValue(conditions[i]));
                }
                l.Add(string.Format("({0})", string.Join(" or ", conditions)));
            }
           
            return l;
        }


        /// <summary>
        /// 三/四级统计查询条件拼接
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="xxdms"></param>
        /// <param name="jtableName"></param>
        /// <returns></returns>
        protected List<string> condition(string dqdm, List<string> lsgxdms, List<string> xxlbdms, List<string> xxdms, string jtableName = null)
        {
            // The region code is matched as a prefix, so "11" selects every code starting with 11.
            // The value "00" adds no region filter at all.
            List<string> l = new List<string>();
            //F表需要返回地方院校数据
            if (!string.IsNullOrEmpty(jtableName) && dqdm != "00" && jtableName.ToLower().Contains("f"))
            {
                // For a table name containing "f" in any case, the prefix is applied to
                // j.sourcedqdm instead of j.dqdm. This branch is taken before the null check on
                // dqdm.
                l.Add(string.Format(" j.sourcedqdm like '{0}%' ", EscapeValue(dqdm)));//同时取出其他地区学校的返回地区数据
            }
            else if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                l.Add(string.Format(" j.dqdm like '{0}%' ", EscapeValue(dqdm)));
            }
            // A null or empty code list adds no element. Otherwise its codes are ORed, for example
            // ["1","2"] gives "( (j.lsgxdm='1' ) or  (j.lsgxdm='2' ))".
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                List<string> ss = new List<string>();
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    ss.Add(string.Format(" (j.lsgxdm='{0}' )", EscapeValue(lsgxdms[i])));
                }
                l.Add(string.Format("({0})", string.Join(" or ", ss)));
            }
            if (xxlbdms != null && xxlbdms.Count > 0)
            {

                List<string> ss = new List<string>();
                for (int i = 0; i < xxlbdms.Count; i++)
                {
                    ss.Add(string.Format(" (j.xxlbdm='{0}' )", EscapeValue(xxlbdms[i])));
                }
                l.Add(string.Format("({0})", string.Join(" or ", ss)));
            }
            if (xxdms != null && xxdms.Count > 0)
            {

                List<string> ss = new List<string>();
                for (int i = 0; i < xxdms.Count; i++)
                {
                    // School codes are compared against the column dwdm.
                    ss.Add(string.Format(" (j.dwdm='{0}' )", EscapeValue(xxdms[i])));
                }
                l.Add(string.Format("({0})", string.Join(" or ", ss)));
            }

            return l;
        }


        /// <summary>
        /// 创建SQL语句(除学校单元表合并列)
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        protected string buildsql1(string tablename, int n)
        {
            // Returns the plain mapped data columns. The n argument does not influence the result.
            return GetColumns(tablename, string.Empty);
        }

        /// <summary>
        /// 创建SQL语句（学校单元表合并列）
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        protected string buildsql2(string tablename, int n)
        {

            // Wraps each column as sum(col) as col, so the aggregated result columns keep their
            // original names.
            return GetColumns(tablename, "sum");
        }

        /// <summary>
        /// Builds a comma-separated column list from the current year's mapping for the table name,
        /// looked up in lower case. It keeps only items marked as data cells, in mapping order.
        /// </summary>
        protected string GetColumns(string tablename, string func)
        {
            List<ModelJTableMappingItem> dataitemlist = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tablename.ToLower()).Items;
           
            List<string> l = new List<string>();
            for (int i = 0; i < dataitemlist.Count; i++)
            {
                ModelJTableMappingItem item = dataitemlist[i];
                if (item.IsDataCell )
                {
                    if (string.IsNullOrEmpty(func))
                    {
                        // With no function, columns are listed bare, so the table's mapping order
                        // decides the column order in the result.
                        l.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                    else
                    {
                        // For example, items A and B with func "sum" give " sum(A) as A , sum(B)
                        // as B ".
                        l.Add(string.Format(" {1}({0}) as {0} ", item.DataColumnName, func));
                    }
                }
            }

            // If no item is a data cell, this returns an empty string.
            return string.Join(",", l);
    
        }

        #endregion
    }
}
