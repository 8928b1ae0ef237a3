/*
 * Holds one row of the ZBInfo table as a bindable object, with fourteen column properties plus
 * child, leaf and selection state for tree views. Rows come in through the DbDataReader
 * constructor, which matches the current record's columns by lowercase name, or the DataRow
 * constructor, which sends each named column through the string indexer's type conversion. Both
 * paths end in the property setters. Apart from ID, each column setter, like ZBSingleChecked, asks
 * any PropertyValidate handler whether to accept the value and then raises PropertyChanged either
 * way. DeepClone and the two table converters build new instances from these same parts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.ComponentModel;
using System.Data.Common;
using System.Data;


namespace Beldevo.Model._2015
{
	/// <summary>  
	/// Model表ZBInfo的实体类
	/// </summary>
	[Serializable]
	public class ModelZBInfo : ICloneable, INotifyPropertyChanged
    {
        #region 自定义代码区
        bool _ZBSingleChecked = false;
        /// <summary>
        /// Selection flag that passes the same PropertyValidate gate as the columns. It is not in
        /// Properties, the indexer or DeepClone, so it is false on every loaded or cloned row.
        /// </summary>
        [field: NonSerialized]
        public bool ZBSingleChecked
        {
            get { return _ZBSingleChecked; }
            set
            {
                if (Validate("ZBSingleChecked", _ZBSingleChecked, value))
                {
                    _ZBSingleChecked = value;
                }
                this.Notify("ZBSingleChecked");
            }
        }

        /// <summary>
        /// Plain flag with no validation or notification, so a bound view is not told when it
        /// changes. It starts true, and no code in this class updates it when Children gains items.
        /// </summary>
        bool _IsLeafNode = true;
        /// <summary>
        /// 是否叶子节点，如果有子节点则不是叶子节点
        /// </summary>
        [field: NonSerialized]
        public bool IsLeafNode
        {
            get { return _IsLeafNode; }
            set { _IsLeafNode = value; }
        }

        /// <summary>
        /// Children has only a getter, so callers add and remove nodes in this one collection
        /// rather than replacing it; each new instance, including a DeepClone copy, starts with its
        /// own empty collection.
        /// </summary>
        ObservableCollection<ModelZBInfo> _children = new ObservableCollection<ModelZBInfo>();
        /// <summary>
        /// 子节点集合
        /// </summary>
        [field: NonSerialized]
        public ObservableCollection<ModelZBInfo> Children
        {
            get { return _children; }
        }
        #endregion

        #region 实现INotifyPropertyChanged接口成员
        /// <summary>
        /// [field: NonSerialized] keeps the subscriber delegates out of binary serialization, so
        /// handlers are not carried along with a serialized row.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers receive the sender, property name, old value and new value; returning false
        /// makes the setter keep the old value. When several handlers are attached, the setter sees
        /// only the last handler's result.
        /// </summary>
        [field: NonSerialized]
        public event Func<object, string, object, object, bool> PropertyValidate;
        #endregion

        #region 构造函数
        /// <summary>
        /// Starts with string columns as empty strings and Int16 columns at 0; DeepClone and the
        /// row-loading constructors begin from this state.
        /// </summary>
        public ModelZBInfo()
        {
        }

        /// <summary>
        /// ID is assigned without validation, and the rest go through their setters. No handler can
        /// be attached while the constructor runs, so every value is accepted.
        /// </summary>
        public ModelZBInfo(Int16 __ID, string __ZBBH, string __TableName, Int16 __LSJBDM, string __LSJBMC, string __Biaoti1, string __Biaoti2, string __Biaoti3, string __Shuoming, string __Biaoti2ex, string __Tablenameex, Int16 __IsZhuBiao, string __GroupBH, string __GroupName)
        {
            this.ID = __ID;
            this.ZBBH = __ZBBH;
            this.TableName = __TableName;
            this.LSJBDM = __LSJBDM;
            this.LSJBMC = __LSJBMC;
            this.biaoti1 = __Biaoti1;
            this.biaoti2 = __Biaoti2;
            this.biaoti3 = __Biaoti3;
            this.shuoming = __Shuoming;
            this.biaoti2ex = __Biaoti2ex;
            this.tablenameex = __Tablenameex;
            this.IsZhuBiao = __IsZhuBiao;
            this.GroupBH = __GroupBH;
            this.GroupName = __GroupName;
        }
        /// <summary>
        /// Same as the previous constructor but without ID, which stays 0.
        /// </summary>
        public ModelZBInfo(string __ZBBH, string __TableName, Int16 __LSJBDM, string __LSJBMC, string __Biaoti1, string __Biaoti2, string __Biaoti3, string __Shuoming, string __Biaoti2ex, string __Tablenameex, Int16 __IsZhuBiao, string __GroupBH, string __GroupName)
        {
            this.ZBBH = __ZBBH;
            this.TableName = __TableName;
            this.LSJBDM = __LSJBDM;
            this.LSJBMC = __LSJBMC;
            this.biaoti1 = __Biaoti1;
            this.biaoti2 = __Biaoti2;
            this.biaoti3 = __Biaoti3;
            this.shuoming = __Shuoming;
            this.biaoti2ex = __Biaoti2ex;
            this.tablenameex = __Tablenameex;
            this.IsZhuBiao = __IsZhuBiao;
            this.GroupBH = __GroupBH;
            this.GroupName = __GroupName;
        }
        /// <summary>
        /// 利用DbDataReader对象的记录数据构造实体
        /// </summary>
        public ModelZBInfo(DbDataReader reader)
            : this()
        {
            // Reads only the reader's current record, so the caller must already have called Read;
            // a null or closed reader leaves the default values.
            LoadReader(reader);
        }

        public ModelZBInfo(DataRow row)
            : this()
        {
            // Unlike the reader path, LoadDataRow looks up all fourteen columns by name, so the
            // row's table must contain each of them or the DataRow indexer throws.
            LoadDataRow(row);
        }
        #endregion

        #region 属性
        /// <summary>
        /// Column names in the spelling of the public properties; the indexer accepts any casing of
        /// these.
        /// </summary>
        private static string[] _Properties = { "ID", "ZBBH", "TableName", "LSJBDM", "LSJBMC", "biaoti1", "biaoti2", "biaoti3", "shuoming", "biaoti2ex", "tablenameex", "IsZhuBiao", "GroupBH", "GroupName" };

        /// <summary>
        /// Returns the same static array on every call rather than a copy.
        /// </summary>
        public static string[] Properties
        {
            get { return _Properties; }
        }

        /// <summary>
        /// ID字段
        /// </summary>		
        private Int16 _ID;
        /// <summary>
        /// Unlike the other columns, ID skips PropertyValidate and raises no PropertyChanged, so no
        /// handler can veto it and bound views are not told when it changes.
        /// </summary>
        public Int16 ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// ZBBH字段
        /// </summary>		
        private string _ZBBH = string.Empty;
        public string ZBBH
        {
            get { return _ZBBH; }
            set
            {
                // The old value is kept if a handler rejects the new one. PropertyChanged still
                // fires, so listeners are notified even when the stored value did not change.
                if (Validate("ZBBH", _ZBBH, value))
                {
                    _ZBBH = value;
                }
                this.Notify("ZBBH");
            }
        }

        /// <summary>
        /// TableName字段
        /// </summary>		
        private string _TableName = string.Empty;
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (Validate("TableName", _TableName, value))
                {
                    _TableName = value;
                }
                this.Notify("TableName");
            }
        }

        /// <summary>
        /// LSJBDM字段
        /// </summary>		
        private Int16 _LSJBDM;
        public Int16 LSJBDM
        {
            get { return _LSJBDM; }
            set
            {
                // Int16 values reach Validate boxed as object, so a handler has to unbox them as
                // short, not int.
                if (Validate("LSJBDM", _LSJBDM, value))
                {
                    _LSJBDM = value;
                }
                this.Notify("LSJBDM");
            }
        }

        /// <summary>
        /// LSJBMC字段
        /// </summary>		
        private string _LSJBMC = string.Empty;
        public string LSJBMC
        {
            get { return _LSJBMC; }
            set
            {
                if (Validate("LSJBMC", _LSJBMC, value))
                {
                    _LSJBMC = value;
                }
                this.Notify("LSJBMC");
            }
        }

        /// <summary>
        /// The region the table is shown for (the comparison views of 041 set it before presenting); not a column.
        /// </summary>
        public string DQDM { get; set; }
        /// <summary>
        /// Like DQDM, a plain auto-property outside Properties, the indexer, both loaders and
        /// DeepClone. It is never filled from a row, raises no PropertyChanged and is null on a
        /// clone.
        /// </summary>
        public string DQMC { get; set; }

        /// <summary>
        /// biaoti1字段
        /// </summary>		
        private string _Biaoti1 = string.Empty;
        public string biaoti1
        {
            get { return _Biaoti1; }
            set
            {
                if (Validate("biaoti1", _Biaoti1, value))
                {
                    _Biaoti1 = value;
                }
                this.Notify("biaoti1");
            }
        }

        /// <summary>
        /// biaoti2字段
        /// </summary>		
        private string _Biaoti2 = string.Empty;
        public string biaoti2
        {
            get { return _Biaoti2; }
            set
            {
                if (Validate("biaoti2", _Biaoti2, value))
                {
                    _Biaoti2 = value;
                }
                this.Notify("biaoti2");
            }
        }

        /// <summary>
        /// biaoti3字段
        /// </summary>		
        private string _Biaoti3 = string.Empty;
        public string biaoti3
        {
            get { return _Biaoti3; }
            set
            {
                if (Validate("biaoti3", _Biaoti3, value))
                {
                    _Biaoti3 = value;
                }
                this.Notify("biaoti3");
            }
        }

        /// <summary>
        /// shuoming字段
        /// </summary>		
        private string _Shuoming = string.Empty;
        public string shuoming
        {
            get { return _Shuoming; }
            set
            {
                if (Validate("shuoming", _Shuoming, value))
                {
                    _Shuoming = value;
                }
                this.Notify("shuoming");
            }
        }

        /// <summary>
        /// biaoti2ex字段
        /// </summary>		
        private string _Biaoti2ex = string.Empty;
        public string biaoti2ex
        {
            get { return _Biaoti2ex; }
            set
            {
                if (Validate("biaoti2ex", _Biaoti2ex, value))
                {
                    _Biaoti2ex = value;
                }
                this.Notify("biaoti2ex");
            }
        }

        /// <summary>
        /// tablenameex字段
        /// </summary>		
        private string _Tablenameex = string.Empty;
        public string tablenameex
        {
            get { return _Tablenameex; }
            set
            {
                if (Validate("tablenameex", _Tablenameex, value))
                {
                    _Tablenameex = value;
                }
                this.Notify("tablenameex");
            }
        }

        /// <summary>
        /// IsZhuBiao字段
        /// </summary>		
        private Int16 _IsZhuBiao;
        /// <summary>
        /// Stored as the raw Int16 from the row; this class gives no meaning to particular values.
        /// </summary>
        public Int16 IsZhuBiao
        {
            get { return _IsZhuBiao; }
            set
            {
                if (Validate("IsZhuBiao", _IsZhuBiao, value))
                {
                    _IsZhuBiao = value;
                }
                this.Notify("IsZhuBiao");
            }
        }

        /// <summary>
        /// GroupBH字段
        /// </summary>		
        private string _GroupBH = string.Empty;
        public string GroupBH
        {
            get { return _GroupBH; }
            set
            {
                if (Validate("GroupBH", _GroupBH, value))
                {
                    _GroupBH = value;
                }
                this.Notify("GroupBH");
            }
        }

        /// <summary>
        /// GroupName字段
        /// </summary>		
        private string _GroupName = string.Empty;
        public string GroupName
        {
            get { return _GroupName; }
            set
            {
                if (Validate("GroupName", _GroupName, value))
                {
                    _GroupName = value;
                }
                this.Notify("GroupName");
            }
        }
        #endregion

        #region 列数据访问
        /// <summary>
        /// Name-based access to the fourteen columns in Properties. The name is lowercased first,
        /// so "ZBBH" and "zbbh" both match. An unknown name returns null on get and is ignored on
        /// set.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object result = null;
                // A null or empty name skips lowercasing and matches no case; switching on a null
                // string is allowed in C#, so the getter returns null without throwing.
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    PropertyName = PropertyName.ToLower();
                }
                switch (PropertyName)
                {

                    case "id":
                        // The getter reads the backing fields directly, so no validation or
                        // notification runs; Int16 columns come back boxed as short.
                        result = this._ID;
                        break;
                    case "zbbh":
                        result = this._ZBBH;
                        break;
                    case "tablename":
                        result = this._TableName;
                        break;
                    case "lsjbdm":
                        result = this._LSJBDM;
                        break;
                    case "lsjbmc":
                        result = this._LSJBMC;
                        break;
                    case "biaoti1":
                        result = this._Biaoti1;
                        break;
                    case "biaoti2":
                        result = this._Biaoti2;
                        break;
                    case "biaoti3":
                        result = this._Biaoti3;
                        break;
                    case "shuoming":
                        result = this._Shuoming;
                        break;
                    case "biaoti2ex":
                        result = this._Biaoti2ex;
                        break;
                    case "tablenameex":
                        result = this._Tablenameex;
                        break;
                    case "iszhubiao":
                        result = this._IsZhuBiao;
                        break;
                    case "groupbh":
                        result = this._GroupBH;
                        break;
                    case "groupname":
                        result = this._GroupName;
                        break;
                }
                return result;
            }
            set
            {
                // null and DBNull are skipped, so a NULL column from LoadDataRow leaves the field
                // at its current value (empty string or 0 on a new row) instead of clearing it.
                if (value != null && value != DBNull.Value)
                {
                    if (!string.IsNullOrEmpty(PropertyName))
                    {
                        PropertyName = PropertyName.ToLower();
                    }
                    switch (PropertyName)
                    {

                        case "id":
                            // Convert.ToInt16 accepts any convertible value; for example, the
                            // string "12" and a long 12 both give 12. It throws OverflowException
                            // outside -32768..32767 and FormatException for non-numeric text.
                            this.ID = Convert.ToInt16(value);
                            break;
                        case "zbbh":
                            // Convert.ToString turns non-string values into text; for example, an
                            // int 5 becomes "5".
                            this.ZBBH = Convert.ToString(value);
                            break;
                        case "tablename":
                            this.TableName = Convert.ToString(value);
                            break;
                        case "lsjbdm":
                            this.LSJBDM = Convert.ToInt16(value);
                            break;
                        case "lsjbmc":
                            this.LSJBMC = Convert.ToString(value);
                            break;
                        case "biaoti1":
                            this.biaoti1 = Convert.ToString(value);
                            break;
                        case "biaoti2":
                            this.biaoti2 = Convert.ToString(value);
                            break;
                        case "biaoti3":
                            this.biaoti3 = Convert.ToString(value);
                            break;
                        case "shuoming":
                            this.shuoming = Convert.ToString(value);
                            break;
                        case "biaoti2ex":
                            this.biaoti2ex = Convert.ToString(value);
                            break;
                        case "tablenameex":
                            this.tablenameex = Convert.ToString(value);
                            break;
                        case "iszhubiao":
                            this.IsZhuBiao = Convert.ToInt16(value);
                            break;
                        case "groupbh":
                            this.GroupBH = Convert.ToString(value);
                            break;
                        case "groupname":
                            this.GroupName = Convert.ToString(value);
                            break;
                    }
                }
            }
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            // Fulfils ICloneable by returning the DeepClone result typed as object.
            return this.DeepClone();
        }
        #endregion

        #region 克隆

        /// <summary>
        /// 深度克隆
        /// </summary>
        /// <returns></returns>
        public ModelZBInfo DeepClone()
        {
            // Only the fourteen columns are copied. The copy gets its own empty Children,
            // ZBSingleChecked false, IsLeafNode true, null DQDM and DQMC, and no event handlers,
            // so its setters accept every value.
            ModelZBInfo target = new ModelZBInfo();
            target.ID = this._ID;
            target.ZBBH = this._ZBBH;
            target.TableName = this._TableName;
            target.LSJBDM = this._LSJBDM;
            target.LSJBMC = this._LSJBMC;
            target.biaoti1 = this._Biaoti1;
            target.biaoti2 = this._Biaoti2;
            target.biaoti3 = this._Biaoti3;
            target.shuoming = this._Shuoming;
            target.biaoti2ex = this._Biaoti2ex;
            target.tablenameex = this._Tablenameex;
            target.IsZhuBiao = this._IsZhuBiao;
            target.GroupBH = this._GroupBH;
            target.GroupName = this._GroupName;
            return target;
        }
        #endregion

        #region 读取和加载

        private void LoadReader(DbDataReader reader)
        {
            // The reader must be open; a null or closed reader leaves every default in place.
            if (reader != null && !reader.IsClosed)
            {
                int k = reader.FieldCount;
                // Goes through every column of the current record, so a query that returns only
                // some columns fills only those; unknown columns fall to the default case and are
                // ignored.
                for (int i = 0; i < k; i++)
                {
                    // NULL columns are skipped and leave the default value, as the DataRow path
                    // does.
                    if (!reader.IsDBNull(i))
                    {
                        // Names are lowercased so that the column's casing in the query does not
                        // matter; "ZBBH" and "zbbh" both match.
                        string name = reader.GetName(i).ToLower();
                        switch (name)
                        {
                            case "id":
                                // GetInt16 and GetString expect the column's stored type, while
                                // the DataRow path converts values through Convert.ToInt16 and
                                // Convert.ToString.
                                this.ID = reader.GetInt16(i);
                                break;
                            case "zbbh":
                                this.ZBBH = reader.GetString(i);
                                break;
                            case "tablename":
                                this.TableName = reader.GetString(i);
                                break;
                            case "lsjbdm":
                                this.LSJBDM = reader.GetInt16(i);
                                break;
                            case "lsjbmc":
                                this.LSJBMC = reader.GetString(i);
                                break;
                            case "biaoti1":
                                this.biaoti1 = reader.GetString(i);
                                break;
                            case "biaoti2":
                                this.biaoti2 = reader.GetString(i);
                                break;
                            case "biaoti3":
                                this.biaoti3 = reader.GetString(i);
                                break;
                            case "shuoming":
                                this.shuoming = reader.GetString(i);
                                break;
                            case "biaoti2ex":
                                this.biaoti2ex = reader.GetString(i);
                                break;
                            case "tablenameex":
                                this.tablenameex = reader.GetString(i);
                                break;
                            case "iszhubiao":
                                this.IsZhuBiao = reader.GetInt16(i);
                                break;
                            case "groupbh":
                                this.GroupBH = reader.GetString(i);
                                break;
                            case "groupname":
                                this.GroupName = reader.GetString(i);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region DataTable转List<ModelZBInfo>

        /// <summary>
        /// Builds one entity per row, in table order, through the DataRow constructor. An empty
        /// table gives an empty list; a null table throws NullReferenceException at table.Rows.
        /// </summary>
        public static List<ModelZBInfo> DataTableToList(DataTable table)
        {
            List<ModelZBInfo> result = new List<ModelZBInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                result.Add(new ModelZBInfo(table.Rows[i]));
            }
            return result;
        }

        /// <summary>
        /// Same conversion as DataTableToList, returned as an ObservableCollection so bound views
        /// see later adds and removes.
        /// </summary>
        public static ObservableCollection<ModelZBInfo> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelZBInfo> result = new ObservableCollection<ModelZBInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                result.Add(new ModelZBInfo(table.Rows[i]));
            }
            return result;
        }

        /// <summary>
        /// Values go through the indexer rather than straight into the fields, so each is
        /// type-converted and NULLs are skipped; a null row leaves all defaults.
        /// </summary>
        private void LoadDataRow(DataRow row)
        {
            if (row != null)
            {
                // Each row["..."] lookup throws if the table lacks that column, and a later column
                // is then not loaded.
                this["ID"] = row["ID"];
                this["ZBBH"] = row["ZBBH"];
                this["TableName"] = row["TableName"];
                this["LSJBDM"] = row["LSJBDM"];
                this["LSJBMC"] = row["LSJBMC"];
                this["biaoti1"] = row["biaoti1"];
                this["biaoti2"] = row["biaoti2"];
                this["biaoti3"] = row["biaoti3"];
                this["shuoming"] = row["shuoming"];
                this["biaoti2ex"] = row["biaoti2ex"];
                this["tablenameex"] = row["tablenameex"];
                this["IsZhuBiao"] = row["IsZhuBiao"];
                this["GroupBH"] = row["GroupBH"];
                this["GroupName"] = row["GroupName"];
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises PropertyChanged with the given name; with no subscribers it does nothing.
        /// </summary>
        private void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Accepts when no handler is attached; otherwise the handler's bool decides. For example,
        /// a handler that returns false for "ZBBH" when newValue is empty makes the ZBBH setter
        /// keep its old text.
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            return this.PropertyValidate == null || PropertyValidate(this, propertyName, oldValue, newValue);
        }


        #endregion
    }
}
