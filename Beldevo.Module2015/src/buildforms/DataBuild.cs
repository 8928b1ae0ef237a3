/*
 * Abstract base for data generators. It keeps the region code, the progress counters and the
 * callback that reports them, plus a static flag that subclasses read to stop a run. The base
 * BuildData and DeleteData do nothing, so a subclass supplies both.
 */
using Beldevo.DataAccess;
using Beldevo.ExcelSpliter.Model;
using System;
using System.Collections.Generic;
using Beldevo.ExcelSpliter;
using Beldevo.Model._2015;
using System.Windows.Controls;
using Beldevo.Common;
using Beldevo.Module2015.SingleTableReport;
using log4net;
using Beldevo.Module2015.FxbAnalysis;
using Beldevo.DataAccess.Fxbinfor;


namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 数据生成基类
    /// </summary>
    public abstract class DataBuild
    {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DataBuild));
        public static readonly double DEF_DATA = 0d;
        /// <summary>
        /// The flag is static, so clearing it affects every builder at its next check.
        /// </summary>
        public static bool CanGenerateData = true;
        protected string RegionCode = string.Empty;
        public List<string> buildSuccessTableNames;

        protected int AllTaskNum;
        protected int NowTaskNum;
        protected double provalue;
        protected string procontent = string.Empty;
        /// <summary>
        /// Receives the progress text, the fraction done, and the current and total task counts.
        /// </summary>
        public Action<string, double, double, double> updatepro;
        /// <summary>
        /// Level handed to task building; SetGLLevel has to be called before BuildData to change
        /// it.
        /// </summary>
        protected string GLlevel = "2";

        public DataBuild() { }

        //生成数据

        public virtual bool BuildData(string Dqdm, List<string> TableName = null)
        {
            return true;
        }

        /// <summary>
        /// 删除原有数据
        /// </summary>
        /// <param name="TableName">表名TableName，可被多次调用，如第一张，第三张表；TableName可为空，从FXBInfor表，查询删除文本内的表名数据</param>
        protected virtual void DeleteData(List<string> TableName = null)
        {
           
        }
        public void SetGLLevel(string level)
        {
            GLlevel = level;
        }
    }
}
