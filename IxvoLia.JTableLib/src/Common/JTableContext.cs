/*
 * Holds process-wide reporting state as a lazily created singleton: the year, the model setting,
 * the reporter configuration and the data helpers the rest of the library reads. Assigning
 * ReporterSetting drops the cached mapping list and adds the configuration's copy, check and
 * trigger cells to JTableCellMonitorDic. It also reloads every table's mapping, DataTable and
 * template bytes into TempFile, all resolved through Year, so Year must be set first.
 * GetAllMapping builds its list lazily from the same configuration. The class also relays
 * reporter-info and cell-selection events, and hands out ids through an atomic counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using System.IO;
namespace IxvoLia.JTableLib.Common
{
    public class JTableContext
    {
        private static JTableContext _Instance;
        /// <summary>
        /// 用来获取集团调剂法最大的ID值
        /// </summary>
        private long MaxGJCFID = 1;
        /// <summary>
        /// The instance is created on first read and reused afterwards; the private constructor
        /// keeps this the only way to obtain one.
        /// </summary>
        public static JTableContext Instance { get { if (_Instance == null) { _Instance = new JTableContext(); } return _Instance; } }

        private JTableContext() 
        {
            // The monitor dictionary exists from construction, so Reset and the ReporterSetting
            // setter can use it without a null check.
            JTableCellMonitorDic = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// 打开单位时要先显示的基表（表标识 Sign）
        /// </summary>
        public string LastSelectedTableName { get; set; }

        /// <summary>
        /// 设置、获取年份
        /// </summary>
        private int _Year;
        public int Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
            }
        }

        /// <summary>
        /// 根据年份和汇总会计期间配置文件的位置
        /// </summary>
        /// <returns></returns>
        public string JTableReprotXMLPath()
        {
            // Both path helpers use the current Year, so changing Year changes the files they
            // point at.
            return ReporterConfigratrue.GetReprotXMLPath(Year);
        }

        /// <summary>
        /// 根据年份映射JTable xml映射XXL报表配置文件的位置
        /// </summary>
        /// <returns></returns>
        public string JTableXMLFolder()
        {
            return ReporterConfigratrue.GetReprotXMLFolder(Year);
        }

        public string JTableSSXMLPath(string ssxxl_xml)
        {
            // Combines the year's folder with a file name relative to it, such as a table sign
            // plus ".xml" when SetTempFile loads a mapping.
            return System.IO.Path.Combine(ReporterConfigratrue.GetReprotXMLFolder(Year), ssxxl_xml);

        }

        /// <summary>
        /// 设置、获取Model setting信息
        /// </summary>
        private JTableSetting _Setting;
        public JTableSetting Setting 
        {
            get
            {
                return _Setting;
            }
            set
            {
                _Setting = value;
                // Clears the cached mapping list so the next GetAllMapping call rebuilds it.
                _AllMapping = null;
            }
        }

        /// <summary>
        /// 设置、获取 数据填报报表工具类
        /// </summary>
        private IDataAchieve _DataAchieve;
        public IDataAchieve DataAchieve
        {
            get
            {
                return _DataAchieve;
            }
            set
            {
                _DataAchieve = value;
            }
        }

        private Model.ModelJTableDataState _DataState;
        public Model.ModelJTableDataState DataState
        {
            get 
            {
                return _DataState;
            }
            set
            {
                _DataState = value;
            }
        }

        /// <summary>
        /// 设置、获取汇总会计期间配置文件信息
        /// </summary>
        private ModelReporter _ReporterSetting;
        public ModelReporter ReporterSetting
        {
            get
            {
                return _ReporterSetting;
            }
            set
            {
                _ReporterSetting = value;
                // The field is assigned before the helpers run, and they take value directly; it
                // must not be null, because they read its Copys and Tables collections.
                _AllMapping = null;
                // Entries are added to the existing dictionary rather than replacing it, so codes
                // from an earlier configuration remain until Reset clears them.
                SetJTableCellMonitorDic(value);
                // Reads every mapping and template file from disk; a missing file throws and
                // leaves TempFile holding only the tables loaded before it.
                SetTempFile(value);
            }
        }

        /// <summary>
        /// 创建所有的Mapping
        /// </summary>
        /// <returns></returns>
        private List<ModelJTableMapping> _AllMapping;
        public List<ModelJTableMapping> GetAllMapping()
        {
            // Returns null while ReporterSetting is null and nothing is cached. Once built, the
            // list is kept until Setting or ReporterSetting is assigned again; changing Year alone
            // does not rebuild it.
            if (ReporterSetting!=null && _AllMapping == null)
            {
                _AllMapping = new List<ModelJTableMapping>();
                List<string> totalSigns = new List<string>();
                for (int i = 0; i < ReporterSetting.Tables.Count; i++)
                {
                    totalSigns.Add(ReporterSetting.Tables[i].Sign);
                }
                // Mappings are added in the order of ReporterSetting.Tables, one per table sign,
                // each loaded for the current Year.
                for (int i = 0; i < totalSigns.Count; i++)
                {
                    _AllMapping.Add(ReporterConfigratrue.GetMapping(Year, totalSigns[i]));
                }
            }
            return _AllMapping;
        }

        /// <summary>
        /// Records which action codes touch a table column: the outer key is the table name, the
        /// inner key the column, and the value the codes concatenated in arrival order.
        /// </summary>
        private void AddJTableCellMonitorDic(string dataTableName, string dataColumnName, string actiontype)
        {
            if (JTableCellMonitorDic.ContainsKey(dataTableName))
            {
                if (JTableCellMonitorDic[dataTableName].ContainsKey(dataColumnName))
                {
                    // Appending keeps every code: a cell that is both a copy source and a check
                    // parameter ends as "12", and one listed twice as a copy source ends as "11".
                    JTableCellMonitorDic[dataTableName][dataColumnName] += actiontype;//如复制、校验之类
                }
                else
                {
                    JTableCellMonitorDic[dataTableName].Add(dataColumnName, actiontype);
                }
            }
            else
            {
                Dictionary<string, string> itemscell2Type = new Dictionary<string, string>();
                itemscell2Type.Add(dataColumnName, actiontype);
                JTableCellMonitorDic.Add(dataTableName, itemscell2Type);
            }
        }

        /// <summary>
        /// 初始化JTableCellMonitorDic类
        /// </summary>
        /// <param name="reporterSetting"></param>
        private void SetJTableCellMonitorDic(ModelReporter reporterSetting)
        {
            #region 添加汇总配置文件中设置的"复制项"，ActionType为1
            // Only the FromTable and FromCell side of each copy item is recorded; within one call,
            // codes are appended in the order 1, 2, 3.
            var copys = reporterSetting.Copys;
            for (int i = 0; i < copys.Count; i++)
            {
                var itor = copys[i];
                AddJTableCellMonitorDic(itor.FromTable, itor.FromCell, "1");
            }
            #endregion


            #region 添加汇总配置文件中设置的“校验项”，ActionType为2
            var calculates = reporterSetting.Calculates;
            // Calculates and Triggers are skipped when null; otherwise every rule parameter's
            // table and cell is recorded with the section's code.
            if (calculates != null)
            {
                ModelCalculate itor = null;
                ModelRuleParameter param = null;
                for (int i = 0; i < calculates.Count; i++)
                {
                    itor = calculates[i];
                    for (int j = 0; j < itor.Rule.Parameters.Count; j++)
                    {
                        param = itor.Rule.Parameters[j];
                        AddJTableCellMonitorDic(param.Table, param.Cell, "2");
                    }
                }
            }
            #endregion


            #region 添加汇总配置文件中设置的"触发项"，ActionType为3
            //触发没有举反例 -- 表格设计系统不会保存没规则触发项
            var triggers = reporterSetting.Triggers;
            if (triggers != null)
            {
                ModelTrigger itor = null;
                ModelRuleParameter param = null;
                for (int i = 0; i < triggers.Count; i++)
                {
                    itor = triggers[i];
                    for (int j = 0; j < itor.Rule.Parameters.Count; j++)
                    {
                        param = itor.Rule.Parameters[j];
                        AddJTableCellMonitorDic(param.Table, param.Cell, "3");
                    }
                }
            }
            #endregion

        }

        private Dictionary<string, Dictionary<string, string>> _JTableCellMonitorDic;
        /// <summary>
        /// 用于页面各报表进行监控，点击单元格，可以弹出与此单元格的 套餐设置、复制规则设置、触发器设置、计算规则 提示
        /// key: 数据表名、 Value: 数据列名
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> JTableCellMonitorDic
        {
            get
            {
                return _JTableCellMonitorDic;
            }
            private set
            {
                _JTableCellMonitorDic = value;
            }
        }

        #region 填报人详细信息变化
        public event EventHandler<ReporterInfoChangeEventArgs> OnReporterInfoChangedHandler;
        /// <summary>
        /// Packs the four details into new event args; nothing happens when there are no
        /// subscribers.
        /// </summary>
        public void RaiseReporterInfoChanged(object sender,string fzr,string tbr,string lxfs,DateTime tbrq)
        {
            if (OnReporterInfoChangedHandler != null)
            {
                OnReporterInfoChangedHandler(sender, new ReporterInfoChangeEventArgs { fzr = fzr, tbr = tbr, lxfs = lxfs, tbrq = tbrq });
            }
        }

        public event EventHandler<ReporterInfoChangeEventArgs> OnReporterInfoWillChangeHandler;
        /// <summary>
        /// Passes the caller's args object through unchanged, so handlers read and may change the
        /// same instance the caller holds.
        /// </summary>
        public void RaiseReporterInfoWillChange(object sender,ReporterInfoChangeEventArgs arg)
        {
            if (OnReporterInfoWillChangeHandler != null)
            {
                OnReporterInfoWillChangeHandler(sender,arg);
            }
        }
        #endregion


        #region 填报界面单元格点击，通知给对象，对象通知给填报界面单元格对应的 套餐设置、复制规则设置、触发器设置、计算规则

        /// <summary>
        /// 通知单元格对象
        /// </summary>
        public event EventHandler<CellEventArgs> OnCellSelectedHandler;

        /// <summary>
        /// Forwards the args to subscribers, if any, with the sender passed as given.
        /// </summary>
        public void RaiseCellSelected(object sender,CellEventArgs arg)
        {
            if (OnCellSelectedHandler != null)
            {
                OnCellSelectedHandler(sender, arg);
            }
        }


        #endregion

        /// <summary>
        /// 表模板
        /// </summary>
        private Dictionary<string, GenericKV<ModelJTableMapping, DataTable, byte[]>> _TempFile;
        public Dictionary<string, GenericKV<ModelJTableMapping, DataTable, byte[]>> TempFile
        {
            get
            {
                return _TempFile;
            }
            set
            {
                _TempFile = value;
            }
        }

        /// <summary>
        /// Replaces TempFile with a new dictionary keyed by table Sign. Each entry holds the
        /// table's mapping, a DataTable built from that mapping and the raw bytes of its template
        /// file.
        /// </summary>
        public void SetTempFile(ModelReporter reporterSetting)
        {
            TempFile = new Dictionary<string, GenericKV<ModelJTableMapping, DataTable, byte[]>>();

            var items = reporterSetting.Tables;
            for (int i = 0; i < items.Count; i++)
            {
                var itor = items[i];

                #region 加载映射文件
                // The mapping file is expected in the year's folder as Sign.xml, and its
                // TemplatePath is resolved relative to the same folder.
                ModelJTableMapping JTableMapping = ReporterConfigratrue.ReadMapping(JTableSSXMLPath(itor.Sign + ".xml"));
                #endregion

                #region 加载数据表
                System.Data.DataTable dt = ReporterConfigratrue.MappingToDatatable(JTableMapping);
                #endregion

                #region 加载模板文件
                string templateFile = JTableSSXMLPath(JTableMapping.TemplatePath);
                byte[] bytes = null;
                    // FileMode.Open requires the template file to exist; the whole file is read
                    // into one array sized to the stream length.
                    using (var fstream = new FileStream(templateFile, FileMode.Open, FileAccess.Read))
                    {
                        bytes = new byte[fstream.Length];
                        fstream.Read(bytes, 0, bytes.Length);
                    }
                #endregion

                // Add throws if two tables share a Sign, so signs must be unique within a
                // configuration.
                TempFile.Add(itor.Sign, new GenericKV<ModelJTableMapping, DataTable, byte[]>(JTableMapping, dt, bytes));
            }
        }

        public void Reset()
        {
            // Only the monitor dictionary is emptied; the settings, TempFile, the mapping cache
            // and the id counter are kept.
            JTableCellMonitorDic.Clear();
        }

        /// <summary>
        /// Raises the counter to maxGJCFID only if that is larger, and returns the resulting
        /// maximum. With the counter at 10, passing 7 returns 10 unchanged, while passing 15 stores
        /// and returns 15. If another thread changes the value between the read and
        /// CompareExchange, the exchange fails and the loop reads again, so a higher value is never
        /// lowered.
        /// </summary>
        public long SetMaxGJCFID(long maxGJCFID)
        {
            long current;
            do
            {
                current = System.Threading.Interlocked.Read(ref this.MaxGJCFID);
                if (maxGJCFID <= current)
                {
                    return current;
                }
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.MaxGJCFID, maxGJCFID, current) != current);
            return maxGJCFID;
        }

        /// <summary>
        /// Returns the value produced by this increment, so each caller gets its own value.
        /// </summary>
        public long IncreaseMaxGJCFID()
        {
            // Starting from the initial 1, the first call returns 2; after SetMaxGJCFID(15), the
            // next call returns 16.
            return System.Threading.Interlocked.Increment(ref this.MaxGJCFID);
        }
    }
}
