/*
 * Holds shared report state in one lazily created instance: the year that selects configuration
 * paths, the active reporter setting, and the data derived from that setting. Assigning
 * ReporterSetting extends a table-to-column index of which cells feed copy, calculate and trigger
 * rules. It also loads each table's mapping, a DataTable built from that mapping, and the template
 * file bytes into TempFile. Year must be set before ReporterSetting, because the template paths
 * are built under the year's folder. Three events let views announce reporter-info and
 * cell-selection changes through the Raise methods, and a counter hands out increasing file IDs.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Beldevo.JTableLib.Common
{
    public class JTableContext
    {
        private static JTableContext _Instance;
        public event EventHandler<ReporterInfoChangeEventArgs> OnReporterInfoChangedHandler;
        public event EventHandler<ReporterInfoChangeEventArgs> OnReporterInfoWillChangeHandler;
        public event EventHandler<CellEventArgs> OnCellSelectedHandler;

        /// <summary>
        /// Created on first access and reused afterwards; the constructor is private, so this
        /// property is the only way to obtain an instance.
        /// </summary>
        public static JTableContext Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new JTableContext();
                }
                return _Instance;
            }
        }
        /// <summary>
        /// Starts at 1, so without a call to SetMaxGJCFID the first IncreaseMaxGJCFID returns 2. It
        /// is read and written only through Interlocked calls.
        /// </summary>
        long MaxGJCFID = 1;
        JTableContext()
        {
            JTableCellMonitorDic = new Dictionary<string, Dictionary<string, string>>();
        }

        private int _Year;
        /// <summary>
        /// 年份
        /// </summary>
        public int Year
        {
            get { return _Year; }
            set
            {
                _Year = value;
            }
        }
        /// <summary>
        /// 配置文件位置
        /// </summary>
        /// <returns></returns>
        public string JTableReprotXMLPath()
        {
            return ReporterConfigratrue.GetReprotXMLPath(Year);
        }
        public string JTableXMLFolder()
        {
            return ReporterConfigratrue.GetReprotXMLFolder(Year);
        }
        /// <summary>
        /// Joins a file name onto the year's folder, such as a table sign plus ".xml" or a
        /// mapping's template path; Path.Combine returns the second argument unchanged when it is
        /// already rooted.
        /// </summary>
        public string JTableSSXMLPath(string ssxxl_xml)
        {
            return Path.Combine(ReporterConfigratrue.GetReprotXMLFolder(Year), ssxxl_xml);
        }

        private JTableSetting _Setting;
        /// <summary>
        /// 公共属性
        /// </summary>
        public JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }
        private IDataAchieve _DataAchieve;
        /// <summary>
        /// 读取数据
        /// </summary>
        public IDataAchieve DataAchieve
        {
            get { return _DataAchieve; }
            set { _DataAchieve = value; }
        }
        private IxvoLia.Model.ModelJTableDataState _DataState;
        /// <summary>
        ///获得表样状态
        /// </summary>
        public IxvoLia.Model.ModelJTableDataState DataState
        {
            get { return _DataState; }
            set { _DataState = value; }
        }
        private ModelReporter _ReporterSetting;
        public ModelReporter ReporterSetting
        {
            get { return _ReporterSetting; }
            // Order matters here: the monitor index is extended first, then TempFile is rebuilt.
            // Both read the new value, and SetTempFile resolves its files under the folder for the
            // current Year.
            set
            {
                _ReporterSetting = value;
                SetJTableCellMonitorDic(value);
                SetTempFile(value);
            }
        }
        /// <summary>
        /// 数据源表名称、列名称、动作类型集合
        /// </summary>
        /// <param name="dataTableName"></param>
        /// <param name="dataColumnName"></param>
        /// <param name="actiontype">动作类型：1复制 2计算 3触发</param>
        private void AddJTableCellMonitorDic(string dataTableName, string dataColumnName, string actiontype)
        {
            if (JTableCellMonitorDic.ContainsKey(dataTableName))
            {
                if (JTableCellMonitorDic[dataTableName].ContainsKey(dataColumnName))
                {
                    JTableCellMonitorDic[dataTableName][dataColumnName] += actiontype;
                }
                else
                {
                    JTableCellMonitorDic[dataTableName].Add(dataColumnName, actiontype);
                }
            }
            else
            {
                Dictionary<string, string> dic_column = new Dictionary<string, string>();
                dic_column.Add(dataColumnName, actiontype);
                JTableCellMonitorDic.Add(dataTableName, dic_column);
            }
        }
        /// <summary>
        /// Walks copies (code 1), then calculation rule parameters (code 2), then trigger rule
        /// parameters (code 3), so the codes for a cell appear in that order. Copys is read without
        /// a null check, while a null Calculates or Triggers is skipped. Entries are added to what
        /// the dictionary already holds; call Reset first to start from empty.
        /// </summary>
        private void SetJTableCellMonitorDic(ModelReporter reporterSetting)
        {
            List<ModelCopy> ls_copy = reporterSetting.Copys;
            for (int i = 0; i < ls_copy.Count; i++)
            {
                ModelCopy item = ls_copy[i];
                AddJTableCellMonitorDic(item.FromTable, item.FromCell, "1");
            }
            List<ModelCalculate> ls_calculate = reporterSetting.Calculates;
            if (ls_calculate != null)
            {
                ModelCalculate calculate = null;
                for (int i = 0; i < ls_calculate.Count; i++)
                {
                    calculate = ls_calculate[i];
                    for (int j = 0; j < calculate.Rule.Parameters.Count; j++)
                    {
                        ModelRuleParameter item = calculate.Rule.Parameters[j];
                        AddJTableCellMonitorDic(item.Table, item.Cell, "2");
                    }
                }
            }
            List<ModelTrigger> ls_Trigger = reporterSetting.Triggers;
            if (ls_Trigger != null)
            {
                ModelTrigger trigger = null;
                for (int i = 0; i < ls_Trigger.Count; i++)
                {
                    trigger = ls_Trigger[i];
                    for (int j = 0; j < trigger.Rule.Parameters.Count; j++)
                    {
                        ModelRuleParameter item = trigger.Rule.Parameters[j];
                        AddJTableCellMonitorDic(item.Table, item.Cell, "3");
                    }
                }
            }
        }
        /// <summary>
        /// The outer key is the source table name, the inner key is the cell name, and the value is
        /// the concatenated action codes.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _JTableCellMonitorDic;

        public Dictionary<string, Dictionary<string, string>> JTableCellMonitorDic
        {
            get { return _JTableCellMonitorDic; }
            private set { _JTableCellMonitorDic = value; }
        }
        /// <summary>
        /// 编制信息触发器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="fzr"></param>
        /// <param name="tbr"></param>
        /// <param name="lxfs"></param>
        /// <param name="tbrq"></param>
        public void RaiseReporterInfoChanged(object sender, string fzr, string tbr, string lxfs, DateTime tbrq)
        {
            if (OnReporterInfoChangedHandler != null)
            {
                OnReporterInfoChangedHandler(sender, new ReporterInfoChangeEventArgs() { fzr = fzr, tbr = tbr, lxfs = lxfs, tbrq = tbrq });
            }
        }

        /// <summary>
        /// Passes the caller's arguments object through as is, so any property a subscriber sets on
        /// it is visible to the caller afterwards.
        /// </summary>
        public void RaiseReporterInfoWillChange(object sender, ReporterInfoChangeEventArgs arg)
        {
            if (this.OnReporterInfoWillChangeHandler != null)
            {
                this.OnReporterInfoWillChangeHandler(sender, arg);
            }
        }

        public void RaiseCellClick(object sender, CellEventArgs arg)
        {
            if (OnCellSelectedHandler != null)
            {
                OnCellSelectedHandler(sender, arg);
            }
        }
        /// <summary>
        /// 数据映射缓存
        /// </summary>
        public Dictionary<string, GenericKV<ModelJTableMapping, DataTable, byte[]>> TempFile { get; set; }
        /// <summary>
        /// 缓存文件
        /// </summary>
        /// <param name="reporterSetting"></param>
        public void SetTempFile(ModelReporter reporterSetting)
        {
            TempFile = new Dictionary<string, GenericKV<ModelJTableMapping, DataTable, byte[]>>();
            List<ModelReporterItem> ls_Table = reporterSetting.Tables;
            for (int i = 0; i < ls_Table.Count; i++)
            {
                ModelReporterItem item = ls_Table[i];
                ModelJTableMapping mapping = ReporterConfigratrue.ReadMapping(JTableSSXMLPath(item.Sign + ".xml"));
                DataTable table = ReporterConfigratrue.MappingToDatatable(mapping);
                string tempPath = JTableSSXMLPath(mapping.TemplatePath);
                byte[] content = null;
                using (FileStream fs = new FileStream(tempPath, FileMode.Open))
                {
                    content = new byte[fs.Length];
                    fs.Read(content, 0, content.Length);
                }
                TempFile.Add(item.Sign, new GenericKV<ModelJTableMapping, DataTable, byte[]>(mapping, table, content));
            }
        }
        /// <summary>
        /// 重置数据
        /// </summary>
        public void Reset()
        {
            JTableCellMonitorDic.Clear();
        }
        /// <summary>
        /// 设置今创房文件ID最大值
        /// </summary>
        /// <param name="maxGJCFID"></param>
        /// <returns></returns>
        public long SetMaxGJCFID(long maxGJCFID)
        {
            // Only ever raises the stored value: passing 5 while it holds 9 keeps 9 and returns 9.
            // The compare and the exchange are retried together, so a larger value written by
            // another thread in between is never overwritten by a smaller one.
            long current;
            do
            {
                current = System.Threading.Interlocked.Read(ref MaxGJCFID);
                if (maxGJCFID <= current)
                {
                    return current;
                }
            }
            while (System.Threading.Interlocked.CompareExchange(ref MaxGJCFID, maxGJCFID, current) != current);
            return maxGJCFID;
        }
        /// <summary>
        /// 今创房文件ID递增1
        /// </summary>
        /// <returns></returns>
        public long IncreaseMaxGJCFID()
        {
            // Returns the value produced by this increment, so each caller gets its own value.
            return System.Threading.Interlocked.Increment(ref MaxGJCFID);
        }
    }

    /// <summary>
    /// Carries the four values passed to RaiseReporterInfoChanged, or the values a caller fills in
    /// for RaiseReporterInfoWillChange.
    /// </summary>
    public class ReporterInfoChangeEventArgs : EventArgs
    {
        private string _fzr;
        private string _tbr;
        private string _lxfs;
        private DateTime _tbrq;

        public string fzr
        {
            get { return _fzr; }
            set { _fzr = value; }
        }

        public string tbr
        {
            get { return _tbr; }
            set { _tbr = value; }
        }

        public string lxfs
        {
            get { return _lxfs; }
            set { _lxfs = value; }
        }

        public DateTime tbrq
        {
            get { return _tbrq; }
            set { _tbrq = value; }
        }
    }
}
