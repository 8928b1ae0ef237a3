/*
 * Builds the same comprehensive tables as ZBDataBuild, but clears tables whose names carry an
 * _xzhz suffix and passes filter values set on this builder to preprocessing. Its BuildData copies
 * those values onto ZBDataPreProcess, puts the shared saver into summary mode and then runs the
 * same level batches through the inherited zbGenerator. Old data is cleared only when
 * CanClearTable is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.Module2015.Indicators;
using log4net;

namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 行政核准生成综表数据Build
    /// </summary>
    public class ZbDataBuildXzhz:ZBDataBuild
    {
        /// <summary>
        /// Kept separate from the base's private logger. Only the exceptions caught in this class's
        /// BuildData log under this type, while zbGenerator still logs under ZBDataBuild.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(ZbDataBuildXzhz));
        /// <summary>
        /// Set before BuildData runs. BuildData copies it, together with the other string filters
        /// below, onto the preprocessing object unchanged.
        /// </summary>
        private string _xzqh;
        public string XZQH
        {
            set { this._xzqh = value; }
            get { return _xzqh; }
        }

        private string _jjsx;
        public string JJSX
        {
            set { this._jjsx = value; }
            get { return _jjsx; }
        }

        private string _lptk;
        public string LPTK
        {
            set { this._lptk = value; }
            get { return _lptk; }
        }

        private string _sxmz;
        public string SXMZ
        {
            set { this._sxmz = value; }
            get { return _sxmz; }
        }

        private string _gmlq;
        public string GMLQ
        {
            set { this._gmlq = value; }
            get { return _gmlq; }
        }

        private string _bjsx;
        public string BJSX
        {
            set { this._bjsx = value; }
            get { return _bjsx; }
        }

        /// <summary>
        /// Like the string filters, the three lists reach ZBDataPreProcess only through BuildData,
        /// and they are passed as they are, including null.
        /// </summary>
        private List<string> _lsgxdmListXzhz;
        public List<string> LsgxdmsXZHZ
        {
            get { return _lsgxdmListXzhz; }
            set { _lsgxdmListXzhz = value; }
        }
        private List<string> _xxlbdmListXzhz;
        public List<string> XxlbdmsXzhz
        {
            get { return _xxlbdmListXzhz; }
            set { _xxlbdmListXzhz = value; }
        }
        private List<string> _xxdmListXzhz;
        public List<string> XxdmsXzhz
        {
            get { return _xxdmListXzhz; }
            set { _xxdmListXzhz = value; }
        }
        /// <summary>
        /// Defaults to false, in which case BuildData leaves existing _xzhz data in place.
        /// </summary>
        private bool _CanClearTable;
        public bool CanClearTable
        {
            get { return _CanClearTable; }
            set { _CanClearTable = value; }
        }
        public ZbDataBuildXzhz()
            : base()
        {
        }

        /// <summary>
        /// 在生成综表的数据前进行操作（删除已有的综表数据等操作）
        /// </summary>
        /// <param name="TableName"></param>
        protected override void DeleteData(List<string> TableName = null)
        {
            // Reads the same list of tables as the base class but deletes each one with an _xzhz
            // suffix. For example, row z4 clears z4_xzhz.
            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            DataTable dt = dalZb.SelectDelete();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (TableName == null)
                {
                    // Unlike the base class, neither branch checks CanGenerateData, so a stop
                    // request takes effect only after all deletions.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dalZb.DeleteData(dt.Rows[i]["TableName"].ToString() + "_xzhz");
                    }
                }
                else
                {
                    foreach (var tableName in TableName)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            var str = dt.Rows[i]["TableName"].ToString().ToLower();
                            // Same case-insensitive match as the base. Filter z4 clears z4_xzhz
                            // and z4f_xzhz, named from the lowercased row value.
                            if (str == tableName.ToLower() || str == tableName.ToLower() + "f")
                            {
                                dalZb.DeleteData(str + "_xzhz");
                            }
                        }
                    }
                }

            }
        }

        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }

                // Unlike the base class, a stop request is checked before deletion as well.
                if (!CanGenerateData)
                {
                    return false;
                }

                if (CanClearTable)
                {
                    DeleteData(TableName);
                }

                if (!CanGenerateData)
                {
                    return false;
                }
                // Set once per build, before any batch runs, so every row this build hands to the
                // saver goes through it in summary mode.
                dataSaver.SetSummaryMode();

                /*不能把下面两行换位置*/
                RegionCode = Dqdm;
                buildSuccessTableNames = new List<string>();
                //获取任务进度
                AllTaskNum = 0;
                NowTaskNum = 0;

                //获取数据
                if (!DJBDataColumnMapping.GetDJBDataColumnName())
                {
                    return false;
                }

                ZBDataPreProcess zbDataProcess = new ZBDataPreProcess();
                zbDataProcess.GenerateLevelNum3 = this.GenerateLevelNum3;

                // All nine filter values are copied onto the preprocessing object before
                // DataProcess is called with the region and the table filter.
                zbDataProcess.GMLQ = this.GMLQ;
                zbDataProcess.XZQH = this.XZQH;
                zbDataProcess.SXMZ = this.SXMZ;
                zbDataProcess.BJSX = this.BJSX;
                zbDataProcess.LPTK = this.LPTK;
                zbDataProcess.JJSX = this.JJSX;
                zbDataProcess.XxdmsXzhz = this.XxdmsXzhz;
                zbDataProcess.XxlbdmsXzhz = this.XxlbdmsXzhz;
                zbDataProcess.LsgxdmsXZHZ = this.LsgxdmsXZHZ;
                if (!CanGenerateData)
                {
                    return false;
                }

                if (!zbDataProcess.DataProcess(RegionCode, TableName))//综表数据预处理
                {
                    return false;
                }
                //试试任务化
                ZBTaskWorkBuild taskBuilder = new ZBTaskWorkBuild();
                taskBuilder.SetDQDM(RegionCode,GenerateLevelNum3);
                // Unlike the base class, the stop check here comes after SetWork and before
                // BuildWork.
                taskBuilder.SetWork(TableName);

                if (!CanGenerateData)
                {
                    return false;
                }

                if (!taskBuilder.BuildWork())
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }


                AllTaskNum = taskBuilder.GetTaskNumber();
                //获取综合表
                WorkManage work = new ZBWorkManage();
                // Workers call the inherited zbGenerator, so the table classes, progress text and
                // success list behave as in the base build.
                work.SetWorkstart(zbGenerator);
                //第三层 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList3first()))
                {
                    // Batches run in the base class's level order: 3, 2, 1, 0, then -1, each first
                    // list before its end list, with finishSave after each.
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList3end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //第二层 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList2first()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList2end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //第一层 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList1first()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList1end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //总计 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList0first()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList0end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //自动 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskListneg1first()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskListneg1end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }
                // True means every batch was run or skipped as empty and every write succeeded.
                return true;
            }
            catch (Exception e)
            {
                log.Error("error", e);
                return false;
            }
            finally
            {
                // Clears the shared table state on every exit, as the base class does.
                ZBBase.Clear();
            }
        }
    }
}
