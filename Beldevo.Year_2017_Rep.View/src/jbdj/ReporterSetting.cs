/*
 * Bundles one report's setting, template model, DataSet and a list of IJTableBase objects, so they
 * can be released together. Dispose drops the setting and template references, disposes the
 * DataSet and every listed table, then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity.Model;
namespace Beldevo.Year_2017_Rep.View.jbdj
{

    /// <summary>
    /// 报表设置类
    /// </summary>
    /// <remarks>包含有报表设置, 报表模板, 以及当前报表数据集(DataSet)</remarks>
    public class ReporterSetting : IDisposable
    {
        private JTableSetting _setting;
        private ModelReporter _reportConfig;
        private System.Data.DataSet _data;
        /// <summary>
        /// 报表设置
        /// </summary>
        public JTableSetting Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        /// <summary>
        /// 报表模板实体类
        /// </summary>
        public ModelReporter ReportConfig
        {
            get { return _reportConfig; }
            set { _reportConfig = value; }
        }

        /// <summary>
        /// datatable数据集
        /// </summary>
        public System.Data.DataSet Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public List<IJTableBase> JTableList
        {
            get { return _jTableList; }
            set { _jTableList = value; }
        }

        /// <summary>
        /// Initialised inline, so JTableList is non-null unless a caller assigns null, and Dispose
        /// can loop over it at once.
        /// </summary>
        private List<IJTableBase> _jTableList = new List<IJTableBase>();

        /// <summary>
        /// 初始化报表设置类
        /// </summary>
        /// <param name="setting">报表设置</param>
        /// <param name="reportConfig">报表模板实体类</param>
        /// <param name="data">datatable数据集</param>
        public ReporterSetting(JTableSetting setting, ModelReporter reportConfig, System.Data.DataSet data)
        {
            _setting = setting;
            _reportConfig = reportConfig;
            _data = data;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Setting = null;
            ReportConfig = null;
            // _data is nulled after disposal, so a second Dispose call skips it.
            if (_data != null)
            {
                _data.Dispose();
                _data = null;
            }

            for (int i = 0; i < _jTableList.Count; i++)
            {
                IJTableBase jTableBase = _jTableList[i];
                jTableBase.Dispose();
                jTableBase = null;
            }

            // Clearing after the loop means a repeated Dispose finds an empty list and does not
            // dispose the tables again.
            _jTableList.Clear();
        }
    }
}
