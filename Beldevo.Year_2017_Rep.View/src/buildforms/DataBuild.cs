/*
 * Provides the shared base for data-generation classes: progress counters, a progress callback, a
 * region code, a list for tables that were built, and a level string that SetGLLevel overwrites.
 * BuildData reports success and DeleteData does nothing unless a subclass overrides them. The
 * static CanGenerateData flag is one value for all instances, and ZBTaskWorkBuild.BuildWork reads
 * it to stop scheduling further levels once it turns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using IxvoLia.Model;
using IxvoLia.Configuration;
using log4net;
using System.Data.OleDb;
using DevExpress.Xpf.Core;
using System.Windows.Threading;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    /// <summary>
    /// 数据生成父类
    /// </summary>
    public abstract class DataBuild
    {
        #region 字段属性

        protected static ILog log = LogManager.GetLogger(typeof(DataBuild));

        public static readonly double DEF_DATA = 0d;

        protected string DQDM = string.Empty;

        /// <summary>
        /// This class never assigns this list, so it stays null until some other code sets it.
        /// </summary>
        public List<string> buildSuccessTableNames;

        /// <summary>
        /// 工作总数
        /// </summary>
        protected int AllTaskNum;
        /// <summary>
        /// 目前的工作进程号（以总工作量为单位）
        /// </summary>
        protected int NowTaskNum;
        /// <summary>
        /// 当前工作的所占进度条的数值
        /// </summary>
        protected double provalue;
        /// <summary>
        /// 传递proress进度显示的delegate，参数：地区代码；日志显示内容；进度条位置；进度条的值
        /// </summary>
        public Action<string, double, double, double> updatepro;

        protected string procontent=string.Empty;

        /// <summary>
        /// 数据生成是否能继续
        /// </summary>
        public static bool CanGenerateData = true;

        /// <summary>
        /// 数据生成到哪个层次
        /// 默认值为 二级学院/初始化指标/市级/省级
        /// </summary>
        protected string GLlevel = "2";

        #endregion

        #region  构造函数
        public DataBuild()
        {
        }
        #endregion

        #region 数据生成抽象方法

        /// <summary>
        /// Unless overridden, this ignores both arguments and returns true without touching any
        /// data.
        /// </summary>
        public virtual bool BuildData(string Dqdm,List<string> TableName = null)
        {
            return true;
        }

        protected virtual void DeleteData(List<string> TableName = null)
        {
        }
        #endregion

        #region 设置数据库生成级别

        /// <summary>
        /// 设置数据库显示的级别
        /// </summary>
        /// <param name="level"></param>
        public void SetGLLevel(string level)
        {
            //2  二级学院
            //XX 初始化指标
            //1   市级统筹
            //0  省级统筹
            GLlevel = level;
        }

        #endregion
    }
}
