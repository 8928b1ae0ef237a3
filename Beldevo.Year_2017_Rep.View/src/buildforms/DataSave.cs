/*
 * Base class for the table savers. Derived classes override DataTableSave to buffer tables and
 * finishSave to write them out. Progress text goes out through UpdateMessageHandler, and once the
 * xzhz flag is set it stays set for the instance's lifetime. The defaults here do nothing and
 * report success.
 */
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class DataSave
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(DataSave));

        private Action<string> pn;
        public event Action<string> UpdateMessageHandler
        {
            add { pn += value; }
            remove { pn -= value; }
        }

        protected bool xzhz;

        /// <summary>
        /// Lock that derived savers take in both DataTableSave and finishSave, so buffering and
        /// flushing never run at the same time.
        /// </summary>
        protected object SyncObject;
        #region
        /// <summary>
        /// 更新消息
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateMessage(string msg)
        {
            // When nothing is subscribed, the message is simply dropped.
            if (pn != null)
            {
                pn(msg);
            }
        }
        #endregion

        public IxvoLia.Model.Enums.DataBaseOptions DBOption = IxvoLia.Model.Enums.DataBaseOptions.SqlServer;
        
        public DataSave()
        {
            this.SyncObject = new object();
        }

        public void Setxzhz()
        {
            this.xzhz = true;
        }

        /// <summary>
        /// 数据存储结束操作
        /// </summary>
        /// <returns></returns>
        public virtual bool finishSave()
        {
            return true;
        }

        /// <summary>
        /// 数据表存储
        /// </summary>
        /// <param name="dtdic">待保存的数据表</param>
        /// <returns></returns>
        public virtual bool DataTableSave(Dictionary<string, DataTable> dtdic, int znum, int znumf = 0)
        {
            return true;
        }
    }
}
