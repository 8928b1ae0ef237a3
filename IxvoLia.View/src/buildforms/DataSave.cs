using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.DataHelper;
using IxvoLia.Common;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.Formula;
using IxvoLia.Model.Enums;
namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// dt保存方法类
    /// </summary>
    public class DataSave
    {
        /// <summary>
        /// Shared by every DataSave instance and subclass, so log lines from the ZB and FXB savers
        /// are all filed under DataSave.
        /// </summary>
        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DataSave));

        /// <summary>
        /// 存储为xzhz
        /// </summary>
        protected bool IsSummary = false; 

        /// <summary>
        /// 锁定对象
        /// </summary>
        protected object SyncObject;

        /// <summary>
        /// 消息内容
        /// </summary>
        public event Action<string> UpdateMessageHandler;

        /// <summary>
        /// 更新消息
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateMessage(string msg)
        {
            // With no subscriber the message is dropped. Savers call this from worker tasks, so a
            // handler that touches UI controls must marshal to the UI thread itself.
            if (UpdateMessageHandler != null)
            {
                UpdateMessageHandler(msg);
            }
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public DataBaseOptions DBOption = DataBaseOptions.SqlServer ;
        public DataSave()
        {
            // Subclasses take this lock for both caching and flushing, so DataTableSave and
            // finishSave never run at the same time on one instance.
            SyncObject = new object();
        }

        /// <summary>
        /// 设置存储为xzhz
        /// </summary>
        public void SetSummary()
        {
            // One-way switch: once set, every later DataTableSave on this instance appends "_xzhz"
            // to table names, and nothing resets it.
            IsSummary = true;
        }

        /// <summary>
        /// 最后存储数据,由于原sync中存放是数据集对象，因此，该方法可如此定义。
        /// </summary>
        /// <returns>
        /// 如果成功返回true,否则返回false
        /// </returns>
        public virtual bool finishSave()
        {
            // Base version caches nothing, so there is nothing to flush and it always reports
            // success.
            return true;
        }

        /// <summary>
        /// datatable存储方法
        /// </summary>
        /// <param name="dtdic">dt集合</param>
        /// <param name="znum">总表号</param>
        /// <returns>
        /// 如果成功返回true,否则返回false
        /// </returns>
        /// <param name="znumf">附表zh</param>
        public virtual bool DataTableSave(Dictionary<string, DataTable> dtdic, int znum, int znumf = 0)
        {
            // Base version discards the tables and reports success; the subclasses cache them to
            // files.
            return true;
        }
    }
}
