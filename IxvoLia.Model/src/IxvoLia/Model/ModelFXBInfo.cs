/*
 * Holds one record with eleven database-backed fields plus tree state (a single-check flag, a leaf
 * flag and a child collection), and moves values in and out of ADO.NET data. Data enters through
 * the constructors, a DbDataReader, a DataRow via the string indexer, or the static DataTable
 * helpers, which build one instance per row. Each validated setter first asks the PropertyValidate
 * event whether to accept the new value, then raises PropertyChanged whether or not it was
 * accepted. ID, IsLeafNode and Children skip both events, and only the eleven data fields take
 * part in the indexer, the loaders and DeepClone.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace IxvoLia.Model
{
    [Serializable]
    public class ModelFXBInfo : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// 属性名称数组
        /// </summary>
        public static string[] Properties { get { return _Properties; } }

        /// <summary>
        /// Names are in the same order as the full constructor's parameters; because the indexer
        /// ignores case, each entry can be passed to it as is, e.g. this["BIAOTI1"] reaches the
        /// "biaoti1" case.
        /// </summary>
        private static string[] _Properties = new string[] { "ID", "FXBBH", "TableName", "lsjbdm", "lsjbmc", "BIAOTI1", "BIAOTI2", "BIAOTI3", "FXBDESC", "TableNameEX", "IsZhuBiao" };

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ModelFXBInfo()
        {

        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="__ID">ID</param>
        /// <param name="__FXBBH">FXBBH</param>
        /// <param name="__TableName">TableName</param>
        /// <param name="__Lsjbdm">lsjbdm</param>
        /// <param name="__Lsjbmc">lsjbmc</param>
        /// <param name="__BIAOTI1">BIAOTI1</param>
        /// <param name="__BIAOTI2">BIAOTI2</param>
        /// <param name="__BIAOTI3">BIAOTI3</param>
        /// <param name="__FXBDESC">FXBDESC</param>
        /// <param name="__TableNameEX">TableNameEX</param>
        /// <param name="__IsZhuBiao">IsZhuBiao</param>
        public ModelFXBInfo(int __ID, string __FXBBH, string __TableName, string __Lsjbdm,
            string __Lsjbmc, string __BIAOTI1, string __BIAOTI2, string __BIAOTI3, string __FXBDESC,
            string __TableNameEX, Int16 __IsZhuBiao)
        {
            // Each assignment goes through its property setter, but no PropertyValidate handler
            // can be attached while the constructor runs, so every value is stored.
            this.ID = __ID;
            this.FXBBH = __FXBBH;
            this.TableName = __TableName;
            this.lsjbdm = __Lsjbdm;
            this.lsjbmc = __Lsjbmc;
            this.BIAOTI1 = __BIAOTI1;
            this.BIAOTI2 = __BIAOTI2;
            this.BIAOTI3 = __BIAOTI3;
            this.FXBDESC = __FXBDESC;
            this.TableNameEX = __TableNameEX;
            this.IsZhuBiao = __IsZhuBiao;
        }
        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="__FXBBH">FXBBH</param>
        /// <param name="__TableName">TableName</param>
        /// <param name="__Lsjbdm">lsjbdm</param>
        /// <param name="__Lsjbmc">lsjbmc</param>
        /// <param name="__BIAOTI1">BIAOTI1</param>
        /// <param name="__BIAOTI2">BIAOTI2</param>
        /// <param name="__BIAOTI3">BIAOTI3</param>
        /// <param name="__FXBDESC">FXBDESC</param>
        /// <param name="__TableNameEX">TableNameEX</param>
        /// <param name="__IsZhuBiao">IsZhuBiao</param>
        public ModelFXBInfo(string __FXBBH, string __TableName, string __Lsjbdm,
            string __Lsjbmc, string __BIAOTI1, string __BIAOTI2, string __BIAOTI3, string __FXBDESC,
            string __TableNameEX, Int16 __IsZhuBiao)
        {
            // ID is not set here and stays 0.
            this.FXBBH = __FXBBH;
            this.TableName = __TableName;
            this.lsjbdm = __Lsjbdm;
            this.lsjbmc = __Lsjbmc;
            this.BIAOTI1 = __BIAOTI1;
            this.BIAOTI2 = __BIAOTI2;
            this.BIAOTI3 = __BIAOTI3;
            this.FXBDESC = __FXBDESC;
            this.TableNameEX = __TableNameEX;
            this.IsZhuBiao = __IsZhuBiao;
        }

        #endregion

        #region 重载构造函数
        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="reader">数据源</param>
        public ModelFXBInfo(DbDataReader reader)
            : this()
        {
            // Only the row the reader is currently positioned on is read; a null or closed reader
            // leaves every field at its default.
            this.LoadReader(reader);
        }
        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="row">数据源</param>
        public ModelFXBInfo(DataRow row)
            : this()
        {
            // LoadDataRow reads each column by name, so every one of the eleven columns must exist
            // in the row's table.
            this.LoadDataRow(row);
        }

        #endregion

        #region 实体属性和字段

        /// <summary>
        /// String fields start as empty rather than null, so a DBNull column in a reader or row
        /// leaves "" in place.
        /// </summary>
        private string _FXBBH = string.Empty;
        private string _TableName = string.Empty;
        private string _Lsjbdm = string.Empty;
        private string _Lsjbmc = string.Empty;
        private string _BIAOTI1 = string.Empty;
        private string _BIAOTI2 = string.Empty;
        private string _BIAOTI3 = string.Empty;
        private string _FXBDESC = string.Empty;
        private string _TableNameEX = string.Empty;

        /// <summary>
        /// ID and IsZhuBiao stay 0 when no source supplies them.
        /// </summary>
        private int _ID;
        private Int16 _IsZhuBiao;

        /// <summary>
        /// 主键
        /// </summary>
        public int ID
        {
            // ID has no Validate or Notify call, so setting it can't be vetoed and raises no
            // PropertyChanged.
            get { return _ID; }
            set { this._ID = value; }
        }
        /// <summary>
        /// FXBBH
        /// </summary>
        public string FXBBH
        {
            get { return this._FXBBH; }
            set
            {
                // The field is replaced only when Validate returns true; with no PropertyValidate
                // subscriber that is always the case.
                if (this.Validate("FXBBH", this._FXBBH, value))
                    this._FXBBH = value;
                // Notify runs even when the new value was rejected, so listeners still get a
                // change event and read back the value that was kept; every setter below follows
                // the same pattern.
                this.Notify("FXBBH");
            }
        }
        /// <summary>
        /// TableName
        /// </summary>
        public string TableName
        {
            get { return this._TableName; }
            set
            {
                if (this.Validate("TableName", this._TableName, value))
                    this._TableName = value;
                this.Notify("TableName");
            }
        }
        /// <summary>
        /// lsjbdm
        /// </summary>
        public string lsjbdm
        {
            get { return this._Lsjbdm; }
            set
            {
                if (this.Validate("lsjbdm", this._Lsjbdm, value))
                    this._Lsjbdm = value;
                this.Notify("lsjbdm");
            }
        }
        /// <summary>
        /// lsjbmc
        /// </summary>
        public string lsjbmc
        {
            get { return this._Lsjbmc; }
            set
            {
                if (this.Validate("lsjbmc", this._Lsjbmc, value))
                    this._Lsjbmc = value;
                this.Notify("lsjbmc");
            }
        }
        /// <summary>
        /// BIAOTI1
        /// </summary>
        public string BIAOTI1
        {
            get { return this._BIAOTI1; }
            set
            {
                if (this.Validate("BIAOTI1", this._BIAOTI1, value))
                    this._BIAOTI1 = value;
                this.Notify("BIAOTI1");
            }
        }
        /// <summary>
        /// BIAOTI2
        /// </summary>
        public string BIAOTI2
        {
            get { return this._BIAOTI2; }
            set
            {
                if (this.Validate("BIAOTI2", this._BIAOTI2, value))
                    this._BIAOTI2 = value;
                this.Notify("BIAOTI2");
            }
        }
        /// <summary>
        /// BIAOTI3
        /// </summary>
        public string BIAOTI3
        {
            get { return this._BIAOTI3; }
            set
            {
                if (this.Validate("BIAOTI3", this._BIAOTI3, value))
                    this._BIAOTI3 = value;
                this.Notify("BIAOTI3");
            }
        }
        /// <summary>
        /// FXBDESC
        /// </summary>
        public string FXBDESC
        {
            get { return this._FXBDESC; }
            set
            {
                if (this.Validate("FXBDESC", this._FXBDESC, value))
                    this._FXBDESC = value;
                this.Notify("FXBDESC");
            }
        }
        /// <summary>
        /// TableNameEX
        /// </summary>
        public string TableNameEX
        {
            get { return this._TableNameEX; }
            set
            {
                if (this.Validate("TableNameEX", this._TableNameEX, value))
                    this._TableNameEX = value;
                this.Notify("TableNameEX");
            }
        }
        /// <summary>
        /// IsZhuBiao
        /// </summary>
        public Int16 IsZhuBiao
        {
            get { return this._IsZhuBiao; }
            set
            {
                if (this.Validate("IsZhuBiao", this._IsZhuBiao, value))
                    this._IsZhuBiao = value;
                this.Notify("IsZhuBiao");
            }
        }

        /// <summary>
        /// Not listed in Properties and not handled by the indexer, the loaders or DeepClone, yet
        /// its setter still passes through PropertyValidate under the name "FXBSingleChecked".
        /// </summary>
        private bool _FXBSingleChecked = false;
        public bool FXBSingleChecked
        {
            get { return this._FXBSingleChecked; }
            set
            {
                if (this.Validate("FXBSingleChecked", this._FXBSingleChecked, value))
                    this._FXBSingleChecked = value;
                this.Notify("FXBSingleChecked");
            }
        }

        /// <summary>
        /// Defaults to true; its setter calls neither Validate nor Notify.
        /// </summary>
        private bool _IsLeafNode = true;
        /// <summary>
        /// 是否是子节点
        /// </summary>
        public bool IsLeafNode
        {
            get { return _IsLeafNode; }
            set { _IsLeafNode = value; }
        }
        /// <summary>
        /// Created once per instance and exposed without a setter, so callers add to or clear this
        /// same collection; changes to it are reported by the collection's own CollectionChanged
        /// event.
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _children = new ObservableCollection<ModelFXBInfo>();
        /// <summary>
        /// 包含子节点的列表
        /// </summary>
        public ObservableCollection<ModelFXBInfo> Children
        {
            get { return _children; }
        }

        #endregion

        #region 重载索引器、深拷贝、DataReader、DataTable转换

        /// <summary>
        /// 根据属性名（不区分大小写）获取、设置属性值（DBNull与null等同处理）
        /// </summary>
        /// <param name="PropertyName">属性名</param>
        /// <returns>属性值</returns>
        public object this[string PropertyName]
        {
            get
            {
                // Names that match no case, including null, fall through the switch and yield
                // null.
                object __result = null;

                // Lowercasing makes the lookup case-insensitive; e.g. "TableNameEX" becomes
                // "tablenameex".
                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();

                // Reads come straight from the backing fields, so getting a value never raises
                // events; ID and IsZhuBiao come back boxed.
                switch (PropertyName)
                {
                    case "id": __result = this._ID; break;
                    case "fxbbh": __result = this._FXBBH; break;
                    case "tablename": __result = this._TableName; break;
                    case "lsjbdm": __result = this._Lsjbdm; break;
                    case "lsjbmc": __result = this._Lsjbmc; break;
                    case "biaoti1": __result = this._BIAOTI1; break;
                    case "biaoti2": __result = this._BIAOTI2; break;
                    case "biaoti3": __result = this._BIAOTI3; break;
                    case "fxbdesc": __result = this._FXBDESC; break;
                    case "tablenameex": __result = this._TableNameEX; break;
                    case "iszhubiao": __result = this._IsZhuBiao; break;

                }
                return __result;
            }
            set
            {
                // null and DBNull are ignored instead of clearing the field, so a missing cell
                // keeps whatever value the field held before.
                if (value == null || value == DBNull.Value) return;

                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();

                switch (PropertyName)
                {
                    // Convert turns e.g. a long 7 or the string "7" into the int 7; non-numeric
                    // text throws FormatException, and out-of-range numbers throw
                    // OverflowException (e.g. 40000 for the Int16 IsZhuBiao). Values go through
                    // the public setters, so validation and notification apply to all but ID.
                    case "id": this.ID = Convert.ToInt32(value); break;
                    case "fxbbh": this.FXBBH = Convert.ToString(value); break;
                    case "tablename": this.TableName = Convert.ToString(value); break;
                    case "lsjbdm": this.lsjbdm = Convert.ToString(value); break;
                    case "lsjbmc": this.lsjbmc = Convert.ToString(value); break;
                    case "biaoti1": this.BIAOTI1 = Convert.ToString(value); break;
                    case "biaoti2": this.BIAOTI2 = Convert.ToString(value); break;
                    case "biaoti3": this.BIAOTI3 = Convert.ToString(value); break;
                    case "fxbdesc": this.FXBDESC = Convert.ToString(value); break;
                    case "tablenameex": this.TableNameEX = Convert.ToString(value); break;
                    case "iszhubiao": this.IsZhuBiao = Convert.ToInt16(value); break;

                }
            }
        }
        /// <summary>
        /// 实现ICloneable.Clone
        /// </summary>
        /// <returns>拷贝后的自己</returns>
        public object Clone()
        {
            // Gives the same result as DeepClone, typed as object to satisfy ICloneable.
            return this.DeepClone();
        }
        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <returns>拷贝后的自己</returns>
        public ModelFXBInfo DeepClone()
        {
            // The new instance has no subscribers yet, so each setter call below stores its value
            // and raises no event.
            var clone = new ModelFXBInfo();

            // Only the eleven data fields are copied: the clone starts with FXBSingleChecked
            // false, IsLeafNode true, an empty Children collection and no event handlers. Strings
            // are shared references, which behaves like a copy since strings are immutable.
            clone.ID = this._ID;
            clone.FXBBH = this._FXBBH;
            clone.TableName = this._TableName;
            clone.lsjbdm = this._Lsjbdm;
            clone.lsjbmc = this._Lsjbmc;
            clone.BIAOTI1 = this._BIAOTI1;
            clone.BIAOTI2 = this._BIAOTI2;
            clone.BIAOTI3 = this._BIAOTI3;
            clone.FXBDESC = this._FXBDESC;
            clone.TableNameEX = this._TableNameEX;
            clone.IsZhuBiao = this._IsZhuBiao;


            return clone;
        }
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves the object unchanged.
            if (reader == null || reader.IsClosed) return;

            for (int __i = 0; __i < reader.FieldCount; ++__i)
            {
                // DBNull columns are skipped so the field keeps its default instead of being
                // passed to a typed getter.
                if (reader.IsDBNull(__i)) continue;

                // Column names match case-insensitively and columns matching no field are ignored,
                // so a query may return extra columns or leave some out.
                switch (reader.GetName(__i).ToLower())
                {
                    // Unlike LoadDataRow, no Convert step is applied here: each column is read
                    // with the typed getter for its field, GetInt32 for ID and GetInt16 for
                    // IsZhuBiao.
                    case "id": this.ID = reader.GetInt32(__i); break;
                    case "fxbbh": this.FXBBH = reader.GetString(__i); break;
                    case "tablename": this.TableName = reader.GetString(__i); break;
                    case "lsjbdm": this.lsjbdm = reader.GetString(__i); break;
                    case "lsjbmc": this.lsjbmc = reader.GetString(__i); break;
                    case "biaoti1": this.BIAOTI1 = reader.GetString(__i); break;
                    case "biaoti2": this.BIAOTI2 = reader.GetString(__i); break;
                    case "biaoti3": this.BIAOTI3 = reader.GetString(__i); break;
                    case "fxbdesc": this.FXBDESC = reader.GetString(__i); break;
                    case "tablenameex": this.TableNameEX = reader.GetString(__i); break;
                    case "iszhubiao": this.IsZhuBiao = reader.GetInt16(__i); break;

                }
            }
        }
        /// <summary>
        /// 将DataTable转换为List集合
        /// </summary>
        /// <param name="table">用于转换的DataTable</param>
        /// <returns>转换后的List集合</returns>
        public static List<ModelFXBInfo> DataTableToList(DataTable table)
        {
            List<ModelFXBInfo> result = new List<ModelFXBInfo>();
            // Rows are visited in table order, so the list keeps that order; an empty table gives
            // an empty list and a null table throws NullReferenceException.
            for (int __i = 0; __i < table.Rows.Count; ++__i)
            {
                // Each row builds a fresh instance through the DataRow constructor, so the table
                // must contain every column LoadDataRow reads.
                result.Add(new ModelFXBInfo(table.Rows[__i]));
            }

            return result;
        }
        /// <summary>
        /// 将DataTable转换为ObservableCollection集合
        /// </summary>
        /// <param name="table">用于转换的DataTable</param>
        /// <returns>转换后的ObservableCollection集合</returns>
        public static ObservableCollection<ModelFXBInfo> DataTableToObservableCollection(DataTable table)
        {
            // Same row-by-row conversion as DataTableToList, but the result is an
            // ObservableCollection that raises CollectionChanged on later edits.
            ObservableCollection<ModelFXBInfo> result = new ObservableCollection<ModelFXBInfo>();
            for (int __i = 0; __i < table.Rows.Count; ++__i)
            {
                result.Add(new ModelFXBInfo(table.Rows[__i]));
            }

            return result;
        }

        private void LoadDataRow(DataRow row)
        {
            // A null row leaves every field at its default.
            if (row == null) return;

            // Each cell goes through the indexer, which skips DBNull and converts the value;
            // reading a column the table lacks throws ArgumentException. Example: an IsZhuBiao
            // cell holding the int 1 ends up as the Int16 1, and a DBNull FXBDESC cell leaves "".
            this["ID"] = row["ID"];
            this["FXBBH"] = row["FXBBH"];
            this["TableName"] = row["TableName"];
            this["lsjbdm"] = row["lsjbdm"];
            this["lsjbmc"] = row["lsjbmc"];
            this["BIAOTI1"] = row["BIAOTI1"];
            this["BIAOTI2"] = row["BIAOTI2"];
            this["BIAOTI3"] = row["BIAOTI3"];
            this["FXBDESC"] = row["FXBDESC"];
            this["TableNameEX"] = row["TableNameEX"];
            this["IsZhuBiao"] = row["IsZhuBiao"];
        }

        #endregion

        #region INotifyProperty成员及相关

        /// <summary>
        /// 属性改变通知事件
        /// 调用Notify会激发
        /// </summary>
        [field: NonSerializedAttribute]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 设置属性值之前的预处理和验证事件
        /// 调用Validate会激发
        /// </summary>
        [field: NonSerializedAttribute]
        public event Func<object, string, object, object, bool> PropertyValidate;
        /// <summary>
        /// 通知属性已经改变
        /// </summary>
        /// <param name="propertyName">属性名</param>
        private void Notify(string propertyName)
        {
            // The null check skips raising the event when no one has subscribed; each call creates
            // new event args carrying the given property name.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// 属性验证
        /// </summary>
        /// <param name="propertyName">属性名</param>
        /// <param name="oldValue">老值</param>
        /// <param name="newValue">新值</param>
        /// <returns>是否允许设置新值</returns>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            // With no subscriber every value is accepted; otherwise the handler receives (this,
            // name, old, new) with value types boxed, and with several subscribers the multicast
            // delegate returns only the last handler's result.
            return this.PropertyValidate == null || this.PropertyValidate(this, propertyName, oldValue, newValue);
        }

        #endregion
    }
}
