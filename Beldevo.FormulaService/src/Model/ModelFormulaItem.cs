/*
 * Holds one validation formula definition: scalar fields such as FormulaID, Formula, Extend and
 * RunType, plus collections of parameter mappings, intermediate items and referenced table names.
 * Every scalar setter first asks the optional PropertyValidate handler, stores the value only when
 * it agrees, and raises PropertyChanged either way. Items can be filled from a DbDataReader or
 * DataRow by case-insensitive column names, copied with DeepClone, DeepCloneWithCollection or
 * CopyDataFromObject, and compared with IsSameValue. InitialData derives the HasJTableGjcf flag
 * from the table names and strips NumStr parameters.
 */
using Beldevo.Formula.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;

namespace Beldevo.Model
{
    [Serializable]
    public class ModelFormulaItem : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Set by InitialData when a name from jf appears in DbTableNames; a plain field with no
        /// validation or notification.
        /// </summary>
        public bool HasJTableGjcf
        {
            get { return _HasJTableGjcf; }
            set { _HasJTableGjcf = value; }
        }

        /// <summary>
        /// The jf table name that InitialData found in DbTableNames.
        /// </summary>
        public string JTableGjcfName { get; set; }

        /// <summary>
        /// 模型ID
        /// </summary>
        public string ModelFormulaItemStrID
        {
            get { return _ModelFormulaItemStrID; }
            // As with the other setters, a refused value leaves the field unchanged, but
            // PropertyChanged still fires.
            set
            {
                if (Validate("ModelFormulaItemStrID", _ModelFormulaItemStrID, value))
                {
                    _ModelFormulaItemStrID = value;
                }
                Notify("ModelFormulaItemStrID");
            }
        }

        /// <summary>
        /// Table names checked in this order by InitialData; the first one present in DbTableNames
        /// wins.
        /// </summary>
        private static string[] jf = new string[]{
            "j1_2f2",
            "j1_3f2",
            "j2_2f",
            "j2_3f",
        };

        /// <summary>
        /// Names of the scalar properties, matching the keys the string indexer accepts and the
        /// columns LoadDataRow reads.
        /// </summary>
        private static string[] _Properties = new string[]{
            "FormulaID",
            "JBDM",
            "Formula",
            "FormulaRun",
            "ErrorInfo",
            "FType",
            "SFZDY",
            "SplitState",
            "Extend",
            "DbTableName",
            "CreatTime",
            "RunType",
        };

        private string _ModelFormulaItemStrID;

        private bool _HasJTableGjcf = false;

        /// <summary>
        /// Starts empty rather than null, so the copy methods and InitialData can use it at once.
        /// </summary>
        private ObservableCollection<string> _DbTableNames = new ObservableCollection<string>();

        /// <summary>
        /// 所有涉及数据库表
        /// </summary>
        public ObservableCollection<string> DbTableNames
        {
            get { return _DbTableNames; }
            set
            {
                // Replacing the whole collection also goes through PropertyValidate; changes to
                // its contents do not.
                if (Validate("DbTableNames", _DbTableNames, value)) { _DbTableNames = value; }
                Notify("DbTableNames");
            }
        }

        private ObservableCollection<ModelParamMapColumn> _ModelParamMapColumnList = new ObservableCollection<ModelParamMapColumn>();

        /// <summary>
        /// 公式参数
        /// </summary>
        public ObservableCollection<ModelParamMapColumn> ModelParamMapColumnList
        {
            get { return _ModelParamMapColumnList; }
            set
            {
                if (Validate("ModelParamMapColumnList", _ModelParamMapColumnList, value)) { _ModelParamMapColumnList = value; }
                Notify("ModelParamMapColumnList");
            }
        }

        /// <summary>
        /// Intermediate items are full formula items that FormulaAction runs when a check fails;
        /// they can hold their own intermediate items.
        /// </summary>
        private ObservableCollection<ModelFormulaItem> _IntermediateResultsList = new ObservableCollection<ModelFormulaItem>();

        /// <summary>
        /// 中间项处理方式
        /// </summary>
        public ObservableCollection<ModelFormulaItem> IntermediateResultsList
        {
            get { return _IntermediateResultsList; }
            set
            {
                if (Validate("IntermediateResultsList", _IntermediateResultsList, value)) { _IntermediateResultsList = value; }
                Notify("IntermediateResultsList");
            }
        }

        /// <summary>
        /// Starts from DeepClone, which copies only scalar fields, then fills each collection:
        /// parameter mappings and intermediate items are cloned, table names are copied as strings.
        /// The clone gets no event subscribers.
        /// </summary>
        public ModelFormulaItem DeepCloneWithCollection()
        {
            // Temp为模型副本，本类方法注释的类成员不被复制
            var temp = DeepClone();
            // Assigned through setters on an item that has no PropertyValidate handler, so these
            // assignments always take effect.
            temp.ModelParamMapColumnList = new ObservableCollection<ModelParamMapColumn>();
            temp.IntermediateResultsList = new ObservableCollection<ModelFormulaItem>();
            temp.ModelFormulaItemStrID = this.ModelFormulaItemStrID;
            temp.HasJTableGjcf = this.HasJTableGjcf;
            temp.JTableGjcfName = this.JTableGjcfName;
            foreach (ModelParamMapColumn item in this.ModelParamMapColumnList)
            {
                temp.ModelParamMapColumnList.Add(item.DeepCloneWithCollection());
            }
            // Each intermediate item is cloned with this same method, so nested items are copied
            // to any depth.
            foreach (ModelFormulaItem item in this.IntermediateResultsList)
            {
                temp.IntermediateResultsList.Add(item.DeepCloneWithCollection());
            }
            foreach (string item in this.DbTableNames)
            {
                temp.DbTableNames.Add(item);
            }
            return temp;
        }

        /// <summary>
        /// Overwrites this item in place from another. Scalar fields go through the setters, so
        /// validation and notifications apply to each. The three collections keep their instances
        /// but are cleared and refilled with copies, so anyone watching them sees the change.
        /// </summary>
        public void CopyDataFromObject(ModelFormulaItem param)
        {
            //父类参数
            FormulaID = param._FormulaID;
            JBDM = param._JBDM;
            Formula = param._Formula;
            FormulaRun = param._FormulaRun;
            ErrorInfo = param._ErrorInfo;
            FType = param._FType;
            SFZDY = param._SFZDY;
            Extend = param._Extend;
            DbTableName = param._DbTableName;
            CreatTime = param._CreatTime;
            SplitState = param.SplitState;

            // 子类
            ModelFormulaItemStrID = param.ModelFormulaItemStrID;
            HasJTableGjcf = param.HasJTableGjcf;
            JTableGjcfName = param.JTableGjcfName;
            // Clearing first keeps repeated copies onto the same item from duplicating entries.
            IntermediateResultsList.Clear();
            foreach (ModelFormulaItem item in param.IntermediateResultsList)
            {
                this.IntermediateResultsList.Add(item.DeepCloneWithCollection());
            }
            ModelParamMapColumnList.Clear();
            foreach (ModelParamMapColumn item in param.ModelParamMapColumnList)
            {
                this.ModelParamMapColumnList.Add(item.DeepCloneWithCollection());
            }
            DbTableNames.Clear();
            foreach (string item in param.DbTableNames)
            {
                this.DbTableNames.Add(item);
            }
        }

        /// <summary>
        /// Two items match when their intermediate lists have the same length and match pairwise by
        /// this same test, and the listed scalar fields are equal; parameter mappings, table names,
        /// CreatTime and RunType are not compared.
        /// </summary>
        public bool IsSameValue(ModelFormulaItem param)
        {
            bool iscollectionsame = false;
            // Lists of different length leave iscollectionsame false, so the result is false
            // whatever the scalar fields hold.
            if (param.IntermediateResultsList.Count == this.IntermediateResultsList.Count)
            {
                iscollectionsame = true;
                // The loop stops at the first pair that does not match.
                for (int i = 0; i < this.IntermediateResultsList.Count && iscollectionsame != false; i++)
                {
                    iscollectionsame = this.IntermediateResultsList[i].IsSameValue(param.IntermediateResultsList[i]);
                }
            }
            bool issame = false;
            issame = iscollectionsame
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
                && param.FormulaID == this._FormulaID;
            return issame;
        }

        /// <summary>
        /// False when DbTableName is empty. Otherwise it is true only if every name in DbTableNames
        /// is in the given list, so an item with a DbTableName but no DbTableNames passes. Example:
        /// names a and b against list a and c gives false.
        /// </summary>
        internal bool InTableNames(List<string> tableNames)
        {
            bool canrun = false;
            if (string.IsNullOrEmpty(this.DbTableName))
            {
                return canrun;
            }
            canrun = true;
            foreach (var item in this.DbTableNames)
            {
                if (!tableNames.Contains(item))
                {
                    canrun = false;
                }
            }
            return canrun;
        }

        /// <summary>
        /// Call after DbTableNames and the parameter lists are filled. It sets HasJTableGjcf from
        /// the first jf name found, and removes NumStr parameters from this item and from its
        /// direct intermediate items only, not deeper levels. A flag already true is not reset
        /// here.
        /// </summary>
        public void InitialData()
        {
            foreach (var item in jf)
            {
                if (this.DbTableNames.Contains(item))
                {
                    HasJTableGjcf = true;
                    JTableGjcfName = item;
                    break;
                }
            }

            // 清理Jeffice特殊参数
            ObservableCollection<ModelParamMapColumn> temp = this.ModelParamMapColumnList;
            RemoveNumStrParam(temp);
            foreach (ModelFormulaItem item in this.IntermediateResultsList)
            {
                temp = item.ModelParamMapColumnList;
                RemoveNumStrParam(temp);
            }
        }

        /// <summary>
        /// Matches are gathered first and removed afterwards, because removing from the collection
        /// while enumerating it throws.
        /// </summary>
        private static void RemoveNumStrParam(ObservableCollection<ModelParamMapColumn> temp)
        {
            List<ModelParamMapColumn> grenditems = new List<ModelParamMapColumn>();
            foreach (ModelParamMapColumn item in temp)
            {
                if (item.ParamType == (int)ParamType.NumStr)
                {
                    grenditems.Add(item);
                }
            }
            foreach (ModelParamMapColumn item in grenditems)
            {
                temp.Remove(item);
            }
        }

        #region 成员变量

        /// <summary>
        /// Starts null, unlike the string fields below that start empty; FormulaSpecialAction uses
        /// it to look up the compiled method name.
        /// </summary>
        private string _FormulaID;

        private string _JBDM = string.Empty;

        /// <summary>
        /// 公式算法
        /// </summary>
        private string _Formula = string.Empty;

        /// <summary>
        /// 参数化公式算法  方便连接数据库使用
        /// </summary>
        private string _FormulaRun = string.Empty;

        /// <summary>
        /// 出错提示信息
        /// </summary>
        private string _ErrorInfo = string.Empty;

        /// <summary>
        /// 公式类别 1普通公式  2 SQL格式 3 C#格式
        /// </summary>
        private int _FType;

        /// <summary>
        /// 公式是否启用 1启用
        /// </summary>
        private int _SFZDY;

        /// <summary>
        /// 公式隶属状态
        /// 1 公民办
        /// 2 中心幼校拆分
        /// 7 分包簇拆分1学制(正常)
        /// </summary>
        private int _SplitState;

        /// <summary>
        /// 扩展内容
        /// </summary>
        private string _Extend = string.Empty;

        /// <summary>
        /// 对应数据库表名称
        /// </summary>
        private string _DbTableName = string.Empty;

        /// <summary>
        /// Set to DateTime.Now by the three-argument constructor; otherwise taken from the caller
        /// or from loaded data.
        /// </summary>
        private DateTime _CreatTime;

        /// <summary>
        /// Chooses which action subclass FormulaActionFactory creates for this item.
        /// </summary>
        private int _RunType;

        #endregion 成员变量

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Optional veto hook: it receives the item, property name, old value and new value before
        /// a scalar setter stores, and returning false keeps the old value.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;

        #endregion INotifyPropertyChanged

        #region  方法实现 --- 构造函数

        public ModelFormulaItem()
        { }

        /// <summary>
        /// Sets only FType, SFZDY, SplitState and the creation time; the string fields keep their
        /// empty defaults and FormulaID stays null.
        /// </summary>
        public ModelFormulaItem(int __FType, int __SFZDY, int __SplitState)
        {
            FType = __FType;
            SFZDY = __SFZDY;
            SplitState = __SplitState;
            CreatTime = DateTime.Now;
        }

        public ModelFormulaItem(
            string __FormulaID,
            string __JBDM,
            string __Formula,
            string __FormulaRun,
            string __ErrorInfo,
            int __FType,
            int __SFZDY,
            int __SplitState,
            string __Extend,
            string __DbTableName,
            DateTime __CreatTime,
            int __RunType)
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
        /// Same as the full constructor except that FormulaID stays null.
        /// </summary>
        public ModelFormulaItem(
            string __JBDM,
            string __Formula,
            string __FormulaRun,
            string __ErrorInfo,
            int __FType,
            int __SFZDY,
            int __SplitState,
            string __Extend,
            string __DbTableName,
            DateTime __CreatTime,
            int __RunType)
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
        /// A null or closed reader leaves the item at its defaults.
        /// </summary>
        public ModelFormulaItem(DbDataReader reader)
            : this()
        {
            LoadReader(reader);
        }

        /// <summary>
        /// Fills from the row by column name through the string indexer.
        /// </summary>
        public ModelFormulaItem(DataRow row)
            : this()
        {
            LoadDataRow(row);
        }

        #endregion 方法实现  --  构造函数

        #region 属性

        public string FormulaID
        {
            get { return _FormulaID; }
            set
            {
                if (Validate("FormulaID", this._FormulaID, value)) { this._FormulaID = value; }
                Notify("FormulaID");
            }
        }

        public string JBDM
        {
            get { return _JBDM; }
            set
            {
                if (Validate("JBDM", this._JBDM, value)) { this._JBDM = value; }
                Notify("JBDM");
            }
        }

        public string Formula
        {
            get { return _Formula; }
            set
            {
                if (Validate("Formula", this._Formula, value)) { this._Formula = value; }
                Notify("Formula");
            }
        }

        public string FormulaRun
        {
            get { return _FormulaRun; }
            set
            {
                if (Validate("FormulaRun", this._FormulaRun, value)) { this._FormulaRun = value; }
                Notify("FormulaRun");
            }
        }

        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set
            {
                if (Validate("ErrorInfo", this._ErrorInfo, value)) { this._ErrorInfo = value; }
                Notify("ErrorInfo");
            }
        }

        public int FType
        {
            get { return _FType; }
            set
            {
                if (Validate("FType", this._FType, value)) { this._FType = value; }
                Notify("FType");
            }
        }

        public int SFZDY
        {
            get { return _SFZDY; }
            set
            {
                if (Validate("SFZDY", this._SFZDY, value)) { this._SFZDY = value; }
                Notify("SFZDY");
            }
        }

        public int SplitState
        {
            get { return _SplitState; }
            set
            {
                if (Validate("SplitState", this._SplitState, value))
                { this._SplitState = value; }
                Notify("SplitState");
            }
        }

        public string Extend
        {
            get { return _Extend; }
            set
            {
                if (Validate("Extend", this._Extend, value))
                { this._Extend = value; }
                Notify("Extend");
            }
        }

        public string DbTableName
        {
            get { return _DbTableName; }
            set
            {
                if (Validate("DbTableName", this._DbTableName, value))
                { this._DbTableName = value; }
                Notify("DbTableName");
            }
        }

        public DateTime CreatTime
        {
            get { return _CreatTime; }
            set
            {
                if (Validate("CreatTime", this._CreatTime, value))
                { this._CreatTime = value; }
                Notify("CreatTime");
            }
        }

        public int RunType
        {
            get { return _RunType; }
            set
            {
                if (Validate("RunType", this._RunType, value))
                { this._RunType = value; }
                Notify("RunType");
            }
        }

        public static string[] Properties
        {
            get { return _Properties; }
        }

        /// <summary>
        /// Case-insensitive access to the scalar fields by name; an unknown or null name reads as
        /// null and is ignored on write.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object Property = null;
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    PropertyName = PropertyName.ToLower();
                }
                switch (PropertyName)
                {
                    case "formulaid": Property = this._FormulaID; break;
                    case "jbdm": Property = this._JBDM; break;
                    case "formula": Property = this._Formula; break;
                    case "formularun": Property = this._FormulaRun; break;
                    case "errorinfo": Property = this._ErrorInfo; break;
                    case "ftype": Property = this._FType; break;
                    case "sfzdy": Property = this._SFZDY; break;
                    case "splitstate": Property = this._SplitState; break;
                    case "extend": Property = this._Extend; break;
                    case "dbtablename": Property = this._DbTableName; break;
                    case "creattime": Property = this._CreatTime; break;
                    case "runtype": Property = this._RunType; break;
                    default: break;
                }
                return Property;
            }
            set
            {
                // Null and DBNull are ignored, so a database null keeps the current value instead
                // of clearing it.
                if (value == null || value == DBNull.Value) { return; }
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    PropertyName = PropertyName.ToLower();
                }
                switch (PropertyName)
                {
                    case "formulaid": FormulaID = Convert.ToString(value); break;
                    case "jbdm": JBDM = Convert.ToString(value); break;
                    case "formula": Formula = Convert.ToString(value); break;
                    case "formularun": FormulaRun = Convert.ToString(value); break;
                    case "errorinfo": ErrorInfo = Convert.ToString(value); break;
                    // Convert turns strings and other numeric types into the field type and throws
                    // when it cannot, for example text abc assigned to FType.
                    case "ftype": FType = Convert.ToInt32(value); break;
                    case "sfzdy": SFZDY = Convert.ToInt32(value); break;
                    case "splitstate": SplitState = Convert.ToInt32(value); break;
                    case "extend": Extend = Convert.ToString(value); break;
                    case "dbtablename": DbTableName = Convert.ToString(value); break;
                    case "creattime": CreatTime = Convert.ToDateTime(value); break;
                    case "runtype": RunType = Convert.ToInt32(value); break;
                    default: break;
                }
            }
        }

        #endregion 方法实现 - 属性

        #region ICloneable

        /// <summary>
        /// ICloneable returns only the scalar copy; use DeepCloneWithCollection when the
        /// collections are needed too.
        /// </summary>
        public object Clone()
        {
            return DeepClone();
        }

        #endregion ICloneable

        #region 方法实现

        /// <summary>
        /// New item with the twelve scalar fields; its collections start empty, and
        /// ModelFormulaItemStrID, HasJTableGjcf, JTableGjcfName and the event handlers are not
        /// carried over.
        /// </summary>
        public ModelFormulaItem DeepClone()
        {
            return new ModelFormulaItem
            {
                FormulaID = this._FormulaID,
                JBDM = this._JBDM,
                Formula = this._Formula,
                FormulaRun = this._FormulaRun,
                ErrorInfo = this._ErrorInfo,
                FType = this._FType,
                SFZDY = this._SFZDY,
                SplitState = this._SplitState,
                Extend = this._Extend,
                DbTableName = this._DbTableName,
                CreatTime = this._CreatTime,
                RunType = this._RunType
            };
        }

        /// <summary>
        /// Matches columns by lowercased name and skips null values, so those fields keep their
        /// defaults; unknown columns are ignored. Each typed getter needs the column to hold that
        /// type, so GetInt32 on a text column throws.
        /// </summary>
        private void LoadReader(DbDataReader reader)
        {
            if (reader == null || reader.IsClosed)
            {
                return;
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i)) { continue; }
                var PropertyName = reader.GetName(i).ToLower();
                switch (PropertyName)
                {
                    case "formulaid": FormulaID = reader.GetString(i); break;
                    case "jbdm": JBDM = reader.GetString(i); break;
                    case "formula": Formula = reader.GetString(i); break;
                    case "formularun": FormulaRun = reader.GetString(i); break;
                    case "errorinfo": ErrorInfo = reader.GetString(i); break;
                    case "ftype": FType = reader.GetInt32(i); break;
                    case "sfzdy": SFZDY = reader.GetInt32(i); break;
                    case "splitstate": SplitState = reader.GetInt32(i); break;
                    case "extend": Extend = reader.GetString(i); break;
                    case "dbtablename": DbTableName = reader.GetString(i); break;
                    case "creattime": CreatTime = reader.GetDateTime(i); break;
                    case "runtype": RunType = reader.GetInt32(i); break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Builds one item per row in row order; an empty table gives an empty list.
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

        /// <summary>
        /// Same as DataTableToList, but returns an observable collection for binding.
        /// </summary>
        public static ObservableCollection<ModelFormulaItem> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelFormulaItem> list = new ObservableCollection<ModelFormulaItem>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                list.Add(new ModelFormulaItem(table.Rows[i]));
            }
            return list;
        }

        /// <summary>
        /// All twelve columns must exist, as reading an absent column from a DataRow throws; null
        /// values are then skipped by the indexer setter.
        /// </summary>
        private void LoadDataRow(DataRow row)
        {
            if (row == null)
            {
                return;
            }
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

        #endregion 方法实现


        #region INotifyPropertyChanged Member

        /// <summary>
        /// Raised after every scalar setter, even when PropertyValidate refused the value.
        /// </summary>
        private void Notify(string propertyName)
        {
            //实现INotifyPropertyChanged事件
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged Member

        #region PropertyValidate Member

        /// <summary>
        /// With no subscriber every change is accepted; with several, the return value of the last
        /// handler called decides.
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            return PropertyValidate != null ? PropertyValidate(this, propertyName, oldValue, newValue) : true;
        }

        #endregion PropertyValidate Member
    }

    /// <summary>
    /// 自定义程序集 对应方法相关类
    /// </summary>
    public class ModelFormulaCSRun
    {
        /// <summary>
        /// 执行实例
        /// </summary>
        public FastInvokeHandler FastInvokeHandler { get; set; }

        /// <summary>
        /// 定义实例
        /// </summary>
        public System.Reflection.MethodInfo MethodInfo { get; set; }

        /// <summary>
        /// 算法返回值是否是double
        /// </summary>
        public bool RunAsDouble { get; set; }
    }
}
