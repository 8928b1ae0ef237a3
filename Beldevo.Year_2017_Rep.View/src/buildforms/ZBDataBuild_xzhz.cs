/*
 * Regenerates indicator data into tables whose names end in "_xzhz" for one region code. If asked,
 * it first deletes old rows, then switches the saver to that mode, runs a preprocessor with this
 * builder's settings and builds task lists by level. It then runs each list through a work
 * manager, flushing the saver after each one. The static DataBuild.CanGenerateData flag is checked
 * between stages, and task or save failures clear it. Static ZBBase settings are set before the
 * tasks run and are reset in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLib;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.Controller;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.View;
using Beldevo.Year_2017_Rep.View.buildforms;
using Beldevo.Year_2017_Rep.View.zbsc;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    /// <summary>
    /// 生产指标数据
    /// </summary>
    public class ZBDataBuild_xzhz : ZBDataBuild
    {
        /// <summary>
        /// Defaults to false, so BuildData skips DeleteData unless a caller sets CanClearTable
        /// first.
        /// </summary>
        private bool _CanClearTable = false;
        /// <summary>
        /// 清空生产的表，是否要全部清空
        /// </summary>
        public bool CanClearTable
        {
            get { return _CanClearTable; }
            set { _CanClearTable = value; }
        }

        public ZBDataBuild_xzhz()
        {
        }

        /// <summary>
        /// 重写方法：删除指标库生产数据
        /// <para>说明：删除新增汇总表的数据</para>
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            // Gets the candidate table names from SelectDelete; each row's "TableName" column plus
            // the "_xzhz" suffix names the table whose data is deleted. With no rows the method
            // returns and nothing is deleted.
            IDALZb idalZhibiao = DataAccess.DALResolver.Instance.Resolve<IDALZb>();
            DataTable _DataTable = idalZhibiao.SelectDelete();
            if (_DataTable == null || _DataTable.Rows.Count == 0)
            {
                return;
            }
            int i;
            // A null list means every table gets cleared, while an empty list deletes nothing
            // because the foreach has no iterations.
            if (null == TableName)
            {
                for (i = 0; i < _DataTable.Rows.Count; i++)
                {
                    // The name keeps the case from the query here, unlike the filtered branch
                    // below, which lowercases it.
                    idalZhibiao.DeleteData(_DataTable.Rows[i]["TableName"].ToString() + "_xzhz");
                }

            }
            else
            {
                string _TableName;
                foreach (string tb in TableName)
                {
                    for (i = 0; i < _DataTable.Rows.Count; i++)
                    {
                        // Lowercasing both sides makes the filter case-insensitive, and the
                        // lowercased name is also the one passed to DeleteData.
                        _TableName = _DataTable.Rows[i]["TableName"].ToString().ToLower();
                        // Substring match, not equality: filter "xs" matches "T_XS_JB" and deletes
                        // "t_xs_jb_xzhz". A table matched by two filters is deleted twice.
                        if (_TableName.Contains(tb.ToLower()))
                        {
                            idalZhibiao.DeleteData(_TableName + "_xzhz");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 生产指标数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // Null, empty and whitespace-only codes are rejected before any state or data is
                // touched.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }
                // CanGenerateData is a static flag shared across builds; it is rechecked after
                // each slow stage, so a cleared flag stops the run at the next checkpoint.
                if (!DataBuild.CanGenerateData)
                {
                    return false;
                }
                //单个表生产的时候会清空
                //单表生产地市单位表，其中存在多表关联的情形，大部分情况不需要全部生产，为了提高结果生成速度，所以添加删除可选择的功能。
                if (CanClearTable)
                {
                    // Deletion runs before the saver is switched and before preprocessing, so the
                    // old rows are gone before any new rows are written.
                    DeleteData(TableName);
                }
                if (!DataBuild.CanGenerateData)
                {
                    return false;
                }
                // The saver must be in this mode before any task runs, because every finishSave
                // call below uses the same saver.
                this.dataSaver.Setxzhz();
                this.DQDM = Dqdm;
                // Per-run progress state is reset so counts and successful table names from an
                // earlier run do not carry over.
                buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;


                // If the column mapping cannot be loaded, the build stops without clearing
                // CanGenerateData.
                if (!DJBDataColumnMapping.GetDJBDataColumnName())
                {
                    return false;
                }

                // The preprocessor gets its own copy of this builder's filter and level settings,
                // with IsXzhz forced to true.
                ZBDataPreProcess dataprocess = new ZBDataPreProcess();
                dataprocess.GenerateLevelNum3 = GenerateLevelNum3;
                dataprocess.GenerateLevelNum4 = GenerateLevelNum4;
                dataprocess.IsXzhz = true;
                dataprocess.GMLQ = GMLQ;
                dataprocess.XZQH = XZQH;
                dataprocess.SXMZ = SXMZ;
                dataprocess.BJSX = BJSX;
                dataprocess.LPTK = LPTK;
                dataprocess.JJSX = JJSX;
                dataprocess.XxdmsXzhz = XxdmsXzhz;
                dataprocess.XxlbdmsXzhz = XxlbdmsXzhz;
                dataprocess.LsgxdmsXZHZ = LsgxdmsXZHZ;
                dataprocess.CxfldmsXZHZ = CxfldmsXZHZ;

                dataprocess.DQBS = DQBS;
                dataprocess.XXBS = XXBS;
                dataprocess.JSZ = JSZ;
                dataprocess.PHX = PHX;
                dataprocess.MZXX = MZXX;
                dataprocess.GXSX = GXSX;
                dataprocess.ZHLG = ZHLG;

                if (!DataBuild.CanGenerateData)
                {
                    return false;
                }
                // A preprocessing failure returns false but leaves CanGenerateData unchanged,
                // unlike the task and save failures further down.
                if (!dataprocess.DataProcess(DQDM, TableName))
                {
                    return false;
                }

                // Region codes are set with the level-3 flag and unit codes with the level-4 flag;
                // SetWork then builds the lists for the requested tables.
                ZBTaskWorkBuild workbuild = new ZBTaskWorkBuild();
                workbuild.SetDQDM(DQDM, GenerateLevelNum3);
                workbuild.SetDWDM(DQDM, GenerateLevelNum4);
                //设置二级单位，地区
                workbuild.SetWork(TableName);
                if (!DataBuild.CanGenerateData)
                {
                    return false;
                }
                // The second BuildWork argument is true when either level 3 or level 4 generation
                // is enabled; both branches clear the shared flag on failure.
                if (GenerateLevelNum3 || GenerateLevelNum4)
                {
                    if (!workbuild.BuildWork(GLlevel, true, XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXZHZ, CxfldmsXZHZ))
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                else
                {
                    if (!workbuild.BuildWork(GLlevel, false, XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXZHZ, CxfldmsXZHZ))
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }

                // These static ZBBase values are presumably read by the generator callbacks during
                // the tasks, and they are reset in finally.
                ZBBase.GuoLulevel = GLlevel;
                if (GenerateLevelNum4)
                {
                    // Level 4 takes precedence, so with both flags true the value is "4".
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "4";//国录学校
                }
                else if (GenerateLevelNum3)
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "3";//国录乡级
                }
                else
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = string.Empty;
                }

                // AllTaskNum is set from the built task lists, while NowTaskNum stays at the zero
                // set above.
                AllTaskNum = workbuild.GetTaskNumber();
                //监听之后做什么事
                WorkManage workmanger = new ZBWorkManage();
                if (GenerateLevelNum4)
                {
                    // The school callback is registered only for level-4 generation; the general
                    // callback below is always registered.
                    workmanger.SetXuexiaoWorkstart(new Func<string, string, string, int, ConnectionBase, string, bool>(zbXuexiaoGenerator));
                }
                ///监听之后要做什么逻辑
                workmanger.SetWorkstart(new Func<string, string, string, int, ConnectionBase, bool>(zbGenerator));
                //监听事件先后做事情顺序依次向下
                // 学校任务先做，单体学校对应数据库链接。


                if (workmanger.SetTaskWorkList(workbuild.getTaskList4first()))
                {
                    // Lists run in a fixed order from 4first and 4end down to neg1first and
                    // neg1end, each first list before its end list. A false from SetTaskWorkList
                    // skips that list entirely.
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    // Saved data is flushed after each list, so a later list starts only after the
                    // earlier results have been written.
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                // Same pattern as above: any dowork or finishSave failure clears CanGenerateData
                // and aborts every remaining list.
                if (workmanger.SetTaskWorkList(workbuild.getTaskList4end()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                // Level 3 lists run only after both level 4 lists have completed or been skipped.
                if (workmanger.SetTaskWorkList(workbuild.getTaskList3first()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                if (workmanger.SetTaskWorkList(workbuild.getTaskList3end()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                // Level 2 lists follow level 3.
                if (workmanger.SetTaskWorkList(workbuild.getTaskList2first()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                if (workmanger.SetTaskWorkList(workbuild.getTaskList2end()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                // Level 1 lists follow level 2.
                if (workmanger.SetTaskWorkList(workbuild.getTaskList1first()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                if (workmanger.SetTaskWorkList(workbuild.getTaskList1end()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                // Level 0 lists follow level 1.
                if (workmanger.SetTaskWorkList(workbuild.getTaskList0first()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                if (workmanger.SetTaskWorkList(workbuild.getTaskList0end()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                // The neg1 lists run last.
                if (workmanger.SetTaskWorkList(workbuild.getTaskListneg1first()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                if (workmanger.SetTaskWorkList(workbuild.getTaskListneg1end()))
                {
                    if (!workmanger.dowork())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (!dataSaver.finishSave())
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }

                // True only when every list was either skipped or completed with its save.
                return true;

            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false; CanGenerateData is not cleared on
                // this path.
                log.Error("error", ex);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns that happen before ZBBase was
                // set, so static state never carries over to the next build.
                ZBBase.Clear();
            }
        }
    }
}
