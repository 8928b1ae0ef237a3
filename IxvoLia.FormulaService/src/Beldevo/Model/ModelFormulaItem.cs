/*
 * Holds one formula record as a bindable entity: twelve persisted scalar fields plus runtime
 * collections of parameter mappings, intermediate formula items and referenced table names. Each
 * persisted setter first asks the optional PropertyValidate handler and then raises
 * PropertyChanged, and the reader, DataRow and indexer loaders all go through those setters.
 * DeepClone copies only the scalars. DeepCloneWithCollection and CopyDataFromObject also recurse
 * into intermediate items and parameter mappings. InitialData prepares an item for calculation: it
 * flags a group table found in DbTableNames and removes ParamType3 parameters from this item and
 * from its direct intermediate items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.Common;

namespace Beldevo.Model
{
    /// <summary>
    /// ModelFormulaItem : 公式项表数据实体类
    /// </summary>
    [Serializable()]
    public class ModelFormulaItem : ICloneable, INotifyPropertyChanged
    {
        #region 成员变量
        /// <summary>
        /// The twelve persisted field names, matching the indexer cases and the columns read by
        /// LoadDataRow. It leaves out runtime members such as ModelFormulaItemStrID and the
        /// collections. Properties returns this same array, so a change a caller makes to its
        /// entries is seen by every instance.
        /// </summary>
        private static string[] _Properties = { "FormulaID", "JBDM", "Formula", "FormulaRun", "ErrorInfo", "FType", "SFZDY", "SplitState", "Extend", "DbTableName", "CreatTime", "RunType" };
        /// <summary>
        /// FormulaID has no initializer, so it stays null until something sets it, for example when
        /// the eleven-argument constructor is used.
        /// </summary>
        private string _FormulaID; /// <summary>ID</summary>
        /// <summary>
        /// The string fields start empty rather than null, so comparisons and concatenation do not
        /// meet null unless a caller assigns null.
        /// </summary>
        private string _JBDM = string.Empty;/// <summary>填报表代码</summary>
        private string _Formula = string.Empty;/// <summary>公式内容</summary>
        private string _FormulaRun = string.Empty;/// <summary>FormulaRun</summary>
        private string _ErrorInfo = string.Empty; /// <summary>错误信息</summary>
        /// <summary>
        /// The int fields default to 0, which is none of the FormulaCommenInt codes 1–3 for
        /// SplitState and RunType.
        /// </summary>
        private int _FType; /// <summary>FormulaType(参见附件1)</summary>
        private int _SFZDY; /// <summary>是否自定义</summary>
        private int _SplitState;/// <summary>拆分项状态</summary>
        private string _Extend = string.Empty;/// <summary>扩展字段</summary>
        private string _DbTableName = string.Empty;/// <summary>数据表名称</summary>
        /// <summary>
        /// Defaults to DateTime.MinValue. Only the three-argument constructor fills it with the
        /// current local time.
        /// </summary>
        private DateTime _CreatTime; /// <summary>创建时间</summary>
        private int _RunType;/// <summary>公式类型，用于说明这个公式是用于估算还是用于统计</summary>
        #endregion
        #region 扩展成员变量
        /// <summary>
        /// ModelFormulaItemStrID is not in _Properties, so LoadReader, LoadDataRow, the indexer and
        /// DeepClone leave it alone. Only DeepCloneWithCollection and CopyDataFromObject carry it
        /// over.
        /// </summary>
        private string _ModelFormulaItemStrID;//缓存字符串ID 用于转换成cs时识别，多版的时候不重复
        /// <summary>
        /// Set to true by InitialData. Its property bypasses Validate and Notify.
        /// </summary>
        private bool _HasJTableGjcf;//值为真时候表示该公式引用了集团数据
        /// <summary>
        /// Table names that InitialData looks for in DbTableNames, checked in this order; the first
        /// one present becomes JTableGjcfName.
        /// </summary>
        private static string[] jf = new string[] { "j1_2f2", "j1_3f2", "j2_2f", "j2_3f" };
        #endregion

        #region 构造页面
        public ModelFormulaItem() { }
        /// <summary>
        /// Same as the twelve-argument form, except that FormulaID is left null.
        /// </summary>
        public ModelFormulaItem(string __JBDM, string __Formula, string __FormulaRun, string __ErrorInfo, int __FType, int __SFZDY, int __SplitState, string __Extend, string __DbTableName, DateTime __CreatTime, int __RunType)
        {
            this.JBDM = __JBDM;
            this.Formula = __Formula;
            this.FormulaRun = __FormulaRun;
            this.ErrorInfo = __ErrorInfo;
            this.FType = __FType;
            this.SFZDY = __SFZDY;
            this.SplitState = __SplitState;
            this.Extend = __Extend;
            this.DbTableName = __DbTableName;
            this.CreatTime = __CreatTime;
            this.RunType = __RunType;
        }
        /// <summary>
        /// Values go through the property setters, but no handler can be subscribed during
        /// construction, so Validate accepts every value.
        /// </summary>
        public ModelFormulaItem(string __FormulaID, string __JBDM, string __Formula, string __FormulaRun, string __ErrorInfo, int __FType, int __SFZDY, int __SplitState, string __Extend, string __DbTableName, DateTime __CreatTime, int __RunType)
        {
            this.FormulaID = __FormulaID;
            this.JBDM = __JBDM;
            this.Formula = __Formula;
            this.FormulaRun = __FormulaRun;
            this.ErrorInfo = __ErrorInfo;
            this.FType = __FType;
            this.SFZDY = __SFZDY;
            this.SplitState = __SplitState;
            this.Extend = __Extend;
            this.DbTableName = __DbTableName;
            this.CreatTime = __CreatTime;
            this.RunType = __RunType;
        }
        /// <summary>
        /// 使用DbDataReader对象实例化
        /// </summary>
        /// <param name="reader">DbDataReader对象</param>
        public ModelFormulaItem(DbDataReader reader)
            : this()
        {
            // Reads only the reader's current row and never calls Read, so the caller must
            // position the reader first.
            LoadReader(reader);
        }
        public ModelFormulaItem(DataRow row)
            : this()
        {
            LoadDataRow(row);
        }
        #endregion
        #region 构造页面扩展字段
        /// <summary>
        /// CreatTime uses local time, and the string fields keep their empty defaults.
        /// </summary>
        public ModelFormulaItem(int __FType, int __SFZDY, int __SplitState)
        {
            FType = __FType;
            SFZDY = __SFZDY;
            SplitState = __SplitState;
            CreatTime = System.DateTime.Now;
        }
        #endregion

        #region 属性

        /// <summary> 属性名称集合 </summary>
        public static string[] Properties
        {
            get { return _Properties; }
        }

        #region 基本属性get;set;
        /// <summary> ID </summary>
        public string FormulaID
        {
            get { return _FormulaID; }
            set
            {
                // Every persisted setter follows this pattern: if a PropertyValidate handler
                // returns false, the field keeps its old value, but PropertyChanged is still
                // raised with the property name.
                if (Validate("FormulaID", _FormulaID, value)) _FormulaID = value;
                Notify("FormulaID");
            }
        }

        /// <summary>  填报表代码 </summary>
        public string JBDM
        {
            get { return _JBDM; }
            set
            {
                if (Validate("JBDM", _JBDM, value)) _JBDM = value;
                Notify("JBDM");
            }
        }

        /// <summary>  公式内容 </summary>
        public string Formula
        {
            get { return _Formula; }
            set
            {
                if (Validate("Formula", _Formula, value)) _Formula = value;
                Notify("Formula");
            }
        }

        /// <summary>  FormulaRun </summary>
        public string FormulaRun
        {
            get { return _FormulaRun; }
            set
            {
                if (Validate("FormulaRun", _FormulaRun, value)) _FormulaRun = value;
                Notify("FormulaRun");
            }
        }

        /// <summary>  错误信息 </summary>
        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set
            {
                if (Validate("ErrorInfo", _ErrorInfo, value)) _ErrorInfo = value;
                Notify("ErrorInfo");
            }
        }

        /// <summary>  FormulaType(参见附件1) </summary>
        public int FType
        {
            get { return _FType; }
            set
            {
                if (Validate("FType", _FType, value)) _FType = value;
                Notify("FType");
            }
        }

        /// <summary>  是否自定义 </summary>
        public int SFZDY
        {
            get { return _SFZDY; }
            set
            {
                if (Validate("SFZDY", _SFZDY, value)) _SFZDY = value;
                Notify("SFZDY");
            }
        }

        /// <summary>拆分项状态 </summary>
        public int SplitState
        {
            get { return _SplitState; }
            set
            {
                if (Validate("SplitState", _SplitState, value)) _SplitState = value;
                Notify("SplitState");
            }
        }

        /// <summary>  扩展字段 </summary>
        public string Extend
        {
            get { return _Extend; }
            set
            {
                if (Validate("Extend", _Extend, value)) _Extend = value;
                Notify("Extend");
            }
        }

        /// <summary>  数据表名称 </summary>
        public string DbTableName
        {
            get { return _DbTableName; }
            set
            {
                if (Validate("DbTableName", _DbTableName, value)) _DbTableName = value;
                Notify("DbTableName");
            }
        }

        /// <summary>  创建时间 </summary>
        public DateTime CreatTime
        {
            get { return _CreatTime; }
            set
            {
                // The DateTime is boxed to object to pass through Validate.
                if (Validate("CreatTime", _CreatTime, value)) _CreatTime = value;
                Notify("CreatTime");
            }
        }

        /// <summary>  公式类型，用于说明这个公式是用于估算还是用于统计 </summary>
        public int RunType
        {
            get { return _RunType; }
            set
            {
                if (Validate("RunType", _RunType, value)) _RunType = value;
                Notify("RunType");
            }
        }
        #endregion

        #region 扩展

        /// <summary>值为真时候表示该公式引用了集团数据</summary>
        public bool HasJTableGjcf { get { return _HasJTableGjcf; } set { _HasJTableGjcf = value; } }
        /// <summary>在集团拆分报表引用时候，下发到下级的时候</summary>
        public string JTableGjcfName { get; set; }

        /// <summary>
        /// CanRun defaults to true, so a formula runs unless it is switched off. CanRun, Check and
        /// NotPassCount skip Validate but still notify, and XmlIgnore keeps them out of XML
        /// serialization.
        /// </summary>
        private bool _CanRun = true;
        /// <summary>本次校验是否运行该公式（校验界面按全部/系统/自定义/所选公式设置）</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool CanRun { get { return _CanRun; } set { _CanRun = value; Notify("CanRun"); } }
        private bool _Check;
        /// <summary>在公式选择列表中勾选</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Check { get { return _Check; } set { _Check = value; Notify("Check"); } }
        private int _NotPassCount;
        /// <summary>本次校验未通过的次数</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int NotPassCount { get { return _NotPassCount; } set { _NotPassCount = value; Notify("NotPassCount"); } }

        /// <summary>  缓存字符串ID 用于拆分时候的处理</summary>
        public string ModelFormulaItemStrID
        {
            get { return _ModelFormulaItemStrID; }
            set
            {
                if (Validate("ModelFormulaItemStrID", _ModelFormulaItemStrID, value)) _ModelFormulaItemStrID = value;
                Notify("ModelFormulaItemStrID");
            }
        }

        /// <summary>  公式项对应的数据表 </summary>
        public ObservableCollection<string> DbTableNames
        {
            // This collection is separate from the DbTableName string. InTableNames, InitialData
            // and the clone methods read this collection, not the string.
            get { return _DbTableNames; }
            set
            {
                if (Validate("DbTableNames", _DbTableNames, value)) _DbTableNames = value;
                Notify("DbTableNames");
            }
        }
        /// <summary>  公式参数字段对应关系表 </summary>
        public ObservableCollection<ModelParamMapColumn> ModelParamMapColumnList
        {
            get { return _ModelParamMapColumnList; }
            set
            {
                if (Validate("ModelParamMapColumnList", _ModelParamMapColumnList, value)) _ModelParamMapColumnList = value;
                Notify("ModelParamMapColumnList");
            }
        }
        /// <summary>  中间列表（格式为：JBDM+"_"+cellname）</summary>
        public ObservableCollection<ModelFormulaItem> IntermediateResultsList
        {
            get { return _IntermediateResultsList; }
            set
            {
                if (Validate("IntermediateResultsList", _IntermediateResultsList, value)) _IntermediateResultsList = value;
                Notify("IntermediateResultsList");
            }
        }

        #endregion

        /// <summary>
        /// The initializers give every instance, including those made by DeepClone, empty non-null
        /// collections.
        /// </summary>
        private ObservableCollection<ModelParamMapColumn> _ModelParamMapColumnList = new ObservableCollection<ModelParamMapColumn>();
        private ObservableCollection<ModelFormulaItem> _IntermediateResultsList = new ObservableCollection<ModelFormulaItem>();
        private ObservableCollection<string> _DbTableNames = new ObservableCollection<string>();
        #endregion

        #region 处理
        public object Clone()
        {
            // Returns a scalar-only copy. The collections of the clone are empty, not copied.
            return DeepClone();
        }
        public ModelFormulaItem DeepClone()
        {
            // The new instance has no handlers, so every value is accepted. ModelFormulaItemStrID,
            // HasJTableGjcf, JTableGjcfName, Check and NotPassCount are not copied, and CanRun
            // returns to true.
            return new ModelFormulaItem()
            {
                FormulaID = _FormulaID,
                JBDM = _JBDM,
                Formula = _Formula,
                FormulaRun = _FormulaRun,
                ErrorInfo = _ErrorInfo,
                FType = _FType,
                SFZDY = _SFZDY,
                SplitState = _SplitState,
                Extend = _Extend,
                DbTableName = _DbTableName,
                CreatTime = _CreatTime,
                RunType = _RunType
            };
        }
        //加载DbDataReader
        private void LoadReader(DbDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!reader.IsDBNull(i))
                    {
                        // Column names are matched without regard to case, and unknown columns are
                        // ignored. DBNull columns are skipped, so their fields keep their
                        // defaults. The typed getters require each column's stored type to suit
                        // the getter used.
                        switch (reader.GetName(i).ToLower())
                        {
                            case "formulaid":
                                this.FormulaID = reader.GetString(i); break;
                            case "jbdm":
                                this.JBDM = reader.GetString(i); break;
                            case "formula":
                                this.Formula = reader.GetString(i); break;
                            case "formularun":
                                this.FormulaRun = reader.GetString(i); break;
                            case "errorinfo":
                                this.ErrorInfo = reader.GetString(i); break;
                            case "ftype":
                                this.FType = reader.GetInt32(i); break;
                            case "sfzdy":
                                this.SFZDY = reader.GetInt32(i); break;
                            case "splitstate":
                                this.SplitState = reader.GetInt32(i); break;
                            case "extend":
                                this.Extend = reader.GetString(i); break;
                            case "dbtablename":
                                this.DbTableName = reader.GetString(i); break;
                            case "creattime":
                                this.CreatTime = reader.GetDateTime(i); break;
                            case "runtype":
                                this.RunType = reader.GetInt32(i); break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds one item per row in row order through the DataRow constructor; an empty table
        /// gives an empty list. The table must be non-null.
        /// </summary>
        public static List<ModelFormulaItem> DataTableToList(DataTable table)
        {
            List<ModelFormulaItem> list = new List<ModelFormulaItem>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                list.Add(new ModelFormulaItem(table.Rows[i]));
            }
            return list;
        }
        public static ObservableCollection<ModelFormulaItem> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelFormulaItem> list = new ObservableCollection<ModelFormulaItem>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                list.Add(new ModelFormulaItem(table.Rows[i]));
            }
            return list;
        }
        private void LoadDataRow(DataRow row)
        {
            if (row != null)
            {
                // Each lookup is by column name, so the row's table must contain all twelve
                // columns or DataRow's indexer throws. Null or DBNull values are dropped by the
                // indexer setter, leaving defaults.
                this["FormulaID"] = row["FormulaID"];
                this["JBDM"] = row["JBDM"];
                this["Formula"] = row["Formula"];
                this["FormulaRun"] = row["FormulaRun"];
                this["ErrorInfo"] = row["ErrorInfo"];
                this["FType"] = row["FType"];
                this["SFZDY"] = row["SFZDY"];
                this["SplitState"] = row["SplitState"];
                this["Extend"] = row["Extend"];
                this["DbTableName"] = row["DbTableName"];
                this["CreatTime"] = row["CreatTime"];
                this["RunType"] = row["RunType"];
            }
        }
        /// <summary>
        /// INotifyPropertyChanged的成员 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>  验证属性是否允许 </summary>
        public event Func<Object, string, object, object, bool> PropertyValidate;
        private Boolean Validate(string propertyName, Object oldValue, object newValue)
        {
            // With no subscriber every change is allowed. With several subscribers, the multicast
            // Func yields only the last handler's return value.
            return PropertyValidate == null || PropertyValidate(this, propertyName, oldValue, newValue);
        }

        /// <summary>同一个表中更新单元格，表名是不会更新的</summary>
        /// <param name="param"></param>
        public void CopyDataFromObject(ModelFormulaItem param)
        {
            // Each assignment passes through the setters, so validation and notification happen
            // per field. RunType is not among the assigned fields, so the target keeps its own
            // value.
            this.FormulaID = param._FormulaID;
            this.JBDM = param._JBDM;
            this.Formula = param._Formula;
            this.FormulaRun = param._FormulaRun;
            this.ErrorInfo = param._ErrorInfo;
            this.FType = param._FType;
            this.SFZDY = param._SFZDY;
            this.Extend = param._Extend;
            this.DbTableName = param._DbTableName;
            this.CreatTime = param._CreatTime;
            this.SplitState = param.SplitState;
            this.ModelFormulaItemStrID = param.ModelFormulaItemStrID;
            //中间结果集合
            HasJTableGjcf = param.HasJTableGjcf;
            JTableGjcfName = param.JTableGjcfName;
            // The collections are cleared and refilled in place rather than replaced, so the
            // target keeps its own instances and their subscribers get Reset and Add events. Items
            // are deep-cloned, so later edits to param's items do not reach this object.
            this.IntermediateResultsList.Clear();
            foreach (var item in param.IntermediateResultsList)
            {
                this.IntermediateResultsList.Add(item.DeepCloneWithCollection());
            }
            //公式参数集合
            this.ModelParamMapColumnList.Clear();
            foreach (var item in param.ModelParamMapColumnList)
            {
                this.ModelParamMapColumnList.Add(item.DeepCloneWithCollection());
            }
            this.DbTableNames.Clear();
            foreach (var item in param.DbTableNames)
            {
                // Strings are immutable, so adding the same references is enough.
                this.DbTableNames.Add(item);
            }
        }

        /// <summary>
        /// 深度克隆（包括集合）
        /// </summary>
        /// <returns></returns>
        public ModelFormulaItem DeepCloneWithCollection()
        {
            // Starts from the scalar copy and then fills new collections; because each
            // intermediate item calls DeepCloneWithCollection itself, nested intermediate items
            // are copied at every depth.
            ModelFormulaItem modelFormulaItem = this.DeepClone();
            modelFormulaItem.ModelParamMapColumnList = new ObservableCollection<ModelParamMapColumn>();
            modelFormulaItem.IntermediateResultsList = new ObservableCollection<ModelFormulaItem>();
            modelFormulaItem.ModelFormulaItemStrID = this.ModelFormulaItemStrID;
            //记录是否引用集团数据
            modelFormulaItem.HasJTableGjcf = HasJTableGjcf;
            modelFormulaItem.JTableGjcfName = JTableGjcfName;
            foreach (var item in this.ModelParamMapColumnList)
            {
                modelFormulaItem.ModelParamMapColumnList.Add(item.DeepCloneWithCollection());
            }
            foreach (var item in this.IntermediateResultsList)
            {
                modelFormulaItem.IntermediateResultsList.Add(item.DeepCloneWithCollection());
            }
            foreach (var item in this.DbTableNames)
            {
                modelFormulaItem.DbTableNames.Add(item);
            }
            return modelFormulaItem;
        }

        /// <summary>
        /// Intermediate lists must have the same length and match pairwise in the same order,
        /// compared recursively, so the same items in a different order give false. CreatTime,
        /// RunType, ModelFormulaItemStrID, ModelParamMapColumnList and DbTableNames are not
        /// compared: two items that differ only in RunType count as the same.
        /// </summary>
        public bool IsSameValue(ModelFormulaItem param)
        {
            bool result = false;
            if (param.IntermediateResultsList.Count == this.IntermediateResultsList.Count)
            {
                result = true;
                // Including result in the loop condition stops the scan at the first mismatch.
                for (int i = 0; i < this.IntermediateResultsList.Count && result; i++)
                {
                    result = this.IntermediateResultsList[i].IsSameValue(param.IntermediateResultsList[i]);
                }
            }
            return result
              && param.FormulaID == this._FormulaID
              && param.JBDM == this._JBDM
              && param.Formula == this._Formula
              && param.FormulaRun == this._FormulaRun
              && param.ErrorInfo == this._ErrorInfo
              && param.FType == this._FType
              && param.SFZDY == this._SFZDY
              && param.Extend == this._Extend
              && param.DbTableName == this._DbTableName
              && param.SplitState == this._SplitState
              && param.FormulaID == this._FormulaID
               ;
        }

        #endregion

        #region 扩展处理

        /// <summary>
        /// 改公式引用数据表，是不是合法的数据表
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        internal bool InTableNames(List<string> tableNames)
        {
            bool result = false;
            // The gate checks the DbTableName string, but the loop checks the DbTableNames
            // collection. With DbTableName "a", DbTableNames {"t1","t2"} and a list of {"t1"}, the
            // result is false. With an empty DbTableNames, the result is true.
            if (string.IsNullOrEmpty(DbTableName))
            {
                return result;
            }
            result = true;
            // There is no break, so every name is checked, but one miss is enough to make the
            // result false.
            foreach (var item in this.DbTableNames)
            {
                if (!tableNames.Contains(item))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>初始化一些静态数据，属性，共后台公式计算使用，计算效率考虑</summary>
        public void InitialData()
        {
            //检测拆分项的集团公式比较
            foreach (string str in jf)
            {
                // The first match in jf order wins. The flag is only ever set to true here, so a
                // true value left from earlier survives a call that finds no match.
                if (DbTableNames.Contains(str))
                {
                    HasJTableGjcf = true;
                    JTableGjcfName = str;
                    break;
                }
            }
            //删除原始参数
            RemoveNumStrParam(ModelParamMapColumnList);
            //删除中间结果元素数据
            foreach (ModelFormulaItem item in IntermediateResultsList)
            {
                // Only direct intermediate items are cleaned; items nested deeper keep their
                // ParamType3 parameters.
                RemoveNumStrParam(item.ModelParamMapColumnList);
            }
        }

        /// <summary>
        /// The matches are collected first and removed afterwards, because removing from an
        /// ObservableCollection while a foreach enumerates it throws InvalidOperationException.
        /// Each removal raises CollectionChanged.
        /// </summary>
        private static void RemoveNumStrParam(ObservableCollection<ModelParamMapColumn> temp)
        {
            List<ModelParamMapColumn> deleteParams = new List<ModelParamMapColumn>();
            foreach (var item in temp)
            {
                if (item.ParamType == FormulaCommenInt.ParamType3)
                {
                    deleteParams.Add(item);
                }
            }
            foreach (var item in deleteParams)
            {
                temp.Remove(item);
            }
        }

        #endregion

        /// <summary>
        /// 对象的索引实现，可以通过字段名称获取这个实体字段
        /// 如果对象属性是字符串需显式设置属性类型
        /// 如果查询返回值为null则可能是属性名称出错
        /// </summary>
        /// <param name="PropertyName">属性名称</param>
        /// <returns></returns>
        public object this[string PropertyName]
        {
            get
            {
                object temp = null;
                // A null or empty name matches no case and returns null, as does an unknown name.
                // So a null result may mean a misspelled name or a string field that holds null.
                // Int and DateTime values come back boxed.
                if (!String.IsNullOrEmpty(PropertyName)) { PropertyName = PropertyName.ToLower(); }
                switch (PropertyName)
                {
                    case "formulaid":
                        temp = this._FormulaID;
                        break;
                    case "jbdm":
                        temp = this._JBDM;
                        break;
                    case "formula":
                        temp = this._Formula;
                        break;
                    case "formularun":
                        temp = this._FormulaRun;
                        break;
                    case "errorinfo":
                        temp = this._ErrorInfo;
                        break;
                    case "ftype":
                        temp = this._FType;
                        break;
                    case "sfzdy":
                        temp = this._SFZDY;
                        break;
                    case "splitstate":
                        temp = this._SplitState;
                        break;
                    case "extend":
                        temp = this._Extend;
                        break;
                    case "dbtablename":
                        temp = this._DbTableName;
                        break;
                    case "creattime":
                        temp = this._CreatTime;
                        break;
                    case "runtype":
                        temp = this._RunType;
                        break;
                }
                return temp;
            }
            set
            {
                // Null and DBNull are ignored entirely, so the field keeps its value and no
                // notification fires.
                if (value != null && value != DBNull.Value)
                {
                    if (!String.IsNullOrEmpty(PropertyName)) { PropertyName = PropertyName.ToLower(); }
                    switch (PropertyName)
                    {
                        case "formulaid":
                            this.FormulaID = Convert.ToString(value); break;
                        case "jbdm":
                            this.JBDM = Convert.ToString(value); break;
                        case "formula":
                            this.Formula = Convert.ToString(value); break;
                        case "formularun":
                            this.FormulaRun = Convert.ToString(value); break;
                        case "errorinfo":
                            this.ErrorInfo = Convert.ToString(value); break;
                        case "ftype":
                            // Convert parses strings, so "2" sets FType to 2, while "abc" throws
                            // FormatException.
                            this.FType = Convert.ToInt32(value); break;
                        case "sfzdy":
                            this.SFZDY = Convert.ToInt32(value); break;
                        case "splitstate":
                            this.SplitState = Convert.ToInt32(value); break;
                        case "extend":
                            this.Extend = Convert.ToString(value); break;
                        case "dbtablename":
                            this.DbTableName = Convert.ToString(value); break;
                        case "creattime":
                            this.CreatTime = Convert.ToDateTime(value); break;
                        case "runtype":
                            this.RunType = Convert.ToInt32(value); break;
                    }
                }
            }
        }
    }
}
