/*
 * Carries one region's code, name, database name and level as a single unit of work. The
 * constructor sets all four values, and the fields stay public and writable afterwards.
 */
using System.Windows;
using System.Windows.Controls;

using Beldevo.Common;
using Beldevo.Common.Validation;
using Beldevo.Model._2015;
using GalaSoft.MvvmLight.Command;

using Beldevo.DataAccess;
using Beldevo.Module;

using Beldevo.DataAccess.Region;
using Beldevo.Formula;
using Beldevo.ExcelSpliter;

using SelectedRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
    
using IxvoLia.Unity;

namespace Beldevo.Module2015.buildforms
{
    public class TaskWork
    {
        public string DQDM;
        public string DQMC;
        public string DBName;
        public int LevelNum;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="dbname">数据库名称</param>
        /// <param name="levelnum">地区级别</param>
        public TaskWork(string dqdm, string dqmc, string dbname,  int levelnum)
        {
            DQDM = dqdm;
            DQMC = dqmc;
            DBName = dbname;
            LevelNum = levelnum;
        }
    }
}
