/*
 * Holds one mapping of a formula parameter to a database table and column, and fills it from a
 * DbDataReader, a DataRow or a whole DataTable. Every public setter except Id first asks the
 * PropertyValidate event through Validate. The field is written only when Validate returns true,
 * and PropertyChanged is raised either way. The string indexer maps lowercased names onto the
 * fields, and the DataRow path goes through it, so null and DBNull cells leave the defaults in
 * place. DeepClone copies the six values, and DeepCloneWithCollection also copies the nested
 * DbColumnNameList at every depth.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Beldevo.Model
{
    [Serializable]
    public class ModelParamMapColumn : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as an empty string. Unlike the other fields, Id is never passed to Validate and
        /// never raises PropertyChanged.
        /// </summary>
        private string _Id = string.Empty;
        #region 定义私有变量
        private string _FormulaID = string.Empty;
        private string _ParamName = string.Empty;
        private string _DbTableName = string.Empty;
        private string _DbColumnName = string.Empty;
        /// <summary>
        /// Defaults to 0 until a constructor, the indexer or a reader sets it.
        /// </summary>
        private int _ParamType;
        /// <summary>
        /// The six property names. Each one, once lowercased, is a name the indexer accepts.
        /// </summary>
        private static string[] _Properties = new string[] { "Id", "FormulaID", "ParamName", "DbTableName", "DbColumnName", "ParamType" };
        #endregion

        #region 属性

        #region 包含属性字段的序列

        /// <summary>
        /// 包含属性字段的序列
        /// </summary>
        public static string[] Properties
        {
            get
            {
                // Each call returns the same static array instance, not a copy.
                return _Properties;
            }
        }

        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// Leaves every string empty and ParamType at 0. The reader and row constructors chain here
        /// before loading.
        /// </summary>
        public ModelParamMapColumn() { }

        /// <summary>
        /// The values are assigned through the properties, but a new object has no PropertyValidate
        /// handlers yet, so Validate returns true and every value is stored.
        /// </summary>
        public ModelParamMapColumn(string __Id,string __FormulaID, string __ParamName, string __DbTableName, string __DbColumnName, int __ParamType)
        {
            this.Id = __Id;
            this.FormulaID = __FormulaID;
            this.ParamName = __ParamName;
            this.DbTableName = __DbTableName;
            this.DbColumnName = __DbColumnName;
            this.ParamType = __ParamType;
        }

        /// <summary>
        /// Same as the constructor above, except that Id keeps its empty-string default.
        /// </summary>
        public ModelParamMapColumn(string __FormulaID, string __ParamName, string __DbTableName, string __DbColumnName, int __ParamType)
        {
            this.FormulaID = __FormulaID;
            this.ParamName = __ParamName;
            this.DbTableName = __DbTableName;
            this.DbColumnName = __DbColumnName;
            this.ParamType = __ParamType;
        }

        /// <summary>
        /// 使用 DbDataReader 初始化实例，新建的实例中的每个属性都由对应的 DbDataReader 中的对应字段参数赋值
        /// </summary>
        public ModelParamMapColumn(DbDataReader reader)
            : this()
        {
            // Only the columns of the reader's current row that match a known name and are not
            // DBNull are copied. All other fields keep their defaults.
            LoadReader(reader);
        }

        /// <summary>
        /// 使用 DataRow 初始化实例，新建的实例中的每个属性都由对应的 DataRow 中的对应字段参数赋值
        /// </summary>
        public ModelParamMapColumn(DataRow row)
            : this()
        {
            // LoadDataRow reads all six column names from the row, so the row's table must contain
            // every one of them, or the DataRow indexer throws.
            LoadDataRow(row);
        }
        #endregion

        #region 属性字段
        public string Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
            }
        }

        public string FormulaID
        {
            get { return _FormulaID; }
            set
            {
                // If a PropertyValidate handler returns false, the old value stays in place.
                if (Validate("FormulaID", _FormulaID, value))
                {
                    _FormulaID = value;
                }
                // Raised even when the value was vetoed or is unchanged, so listeners cannot
                // assume that the value actually changed.
                Notify("FormulaID");
            }
        }

        public string ParamName
        {
            get { return _ParamName; }
            set
            {
                if (Validate("ParamName", _ParamName, value))
                {
                    _ParamName = value;
                }
                Notify("ParamName");
            }
        }

        public string DbTableName
        {
            get { return _DbTableName; }
            set
            {
                if (Validate("DbTableName", _DbTableName, value))
                {
                    _DbTableName = value;
                }
                Notify("DbTableName");
            }
        }

        public string DbColumnName
        {
            get { return _DbColumnName; }
            set
            {
                if (Validate("DbColumnName", _DbColumnName, value))
                {
                    _DbColumnName = value;
                }
                Notify("DbColumnName");
            }
        }

        public int ParamType
        {
            get { return _ParamType; }
            set
            {
                // The int is boxed to object for the handler, so handlers receive the old and new
                // values as boxed Int32.
                if (Validate("ParamType", _ParamType, value))
                {
                    _ParamType = value;
                }
                Notify("ParamType");
            }
        }

        #endregion
        #region 操作DataRow的方法

        /// <summary>
        /// 获取和设置属性，该属性的值为表或视图的一个字段值，其中 PropertyName 为字段名称
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                // A null, empty or unknown name matches no case and yields null.
                object propertyValue = null;

                #region 将 PropertyName 转换为小写
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    // Uses the current culture to lowercase, so "DbTableName" becomes
                    // "dbtablename" and matches the case below.
                    PropertyName = PropertyName.ToLower();
                }
                #endregion

                #region 获取字段属性的值
                switch (PropertyName)
                {
                    case "id":
                        {
                            // The getter reads the backing fields directly and runs no validation.
                            propertyValue = this._Id;
                            break;
                        }
                    case "formulaid":
                        {
                            propertyValue = this._FormulaID;
                            break;
                        }
                    case "paramname":
                        {
                            propertyValue = this._ParamName;
                            break;
                        }
                    case "dbtablename":
                        {
                            propertyValue = this._DbTableName;
                            break;
                        }
                    case "dbcolumnname":
                        {
                            propertyValue = this._DbColumnName;
                            break;
                        }
                    case "paramtype":
                        {
                            propertyValue = this._ParamType;
                            break;
                        }
                }
                #endregion
                return propertyValue;
            }
            set
            {
                #region 将 PropertyName 转换为小写
                // A null or DBNull value is ignored completely and the field keeps its value. This
                // is how empty DataRow cells leave the defaults untouched.
                if (value != null && value != System.DBNull.Value)
                {
                    #region 将 PropertyName 转换为小写
                    if (!string.IsNullOrEmpty(PropertyName))
                    {
                        PropertyName = PropertyName.ToLower();
                    }
                    #endregion

                    #region 获取字段属性的值
                    switch (PropertyName)
                    {
                        case "id":
                            {
                                // Id is written to its field directly. The other cases go through
                                // their setters and so run Validate and Notify.
                                this._Id = Convert.ToString(value);
                                break;
                            }
                        case "formulaid":
                            {
                                this.FormulaID = Convert.ToString(value);
                                break;
                            }
                        case "paramname":
                            {
                                this.ParamName = Convert.ToString(value);
                                break;
                            }
                        case "dbtablename":
                            {
                                this.DbTableName = Convert.ToString(value);
                                break;
                            }
                        case "dbcolumnname":
                            {
                                this.DbColumnName = Convert.ToString(value);
                                break;
                            }
                        case "paramtype":
                            {
                                // Convert.ToInt32 accepts strings and other numeric types. For
                                // example, "3" gives 3 and the decimal 2.6 gives 3. A non-numeric
                                // string throws FormatException.
                                this.ParamType = Convert.ToInt32(value);
                                break;
                            }
                    }
                    #endregion
                }

                #endregion
            }
        }

        #endregion

        #region 操作 DbDataReader 的成员

        /// <summary>
        /// 从 DbDataReader 加载属性值
        /// </summary>
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader is skipped silently. Fields are read from the reader's
            // current row, so the caller must have positioned it with Read first.
            if (reader != null && !reader.IsClosed)
            {
                for (int field = 0; field < reader.FieldCount; field++)
                {
                    if (!reader.IsDBNull(field))
                    {
                        // Column names are matched without regard to case, and columns with other
                        // names are ignored.
                        switch (reader.GetName(field).ToLower())
                        {
                            case "id":
                                {
                                    // Unlike the DataRow path, which converts through Convert,
                                    // this path uses the typed getters GetString and GetInt32.
                                    this.Id = reader.GetString(field);
                                    break;
                                }
                            case "formulaid":
                                {
                                    this.FormulaID = reader.GetString(field);
                                    break;
                                }
                            case "paramname":
                                {
                                    this.ParamName = reader.GetString(field);
                                    break;
                                }
                            case "dbtablename":
                                {
                                    this.DbTableName = reader.GetString(field);
                                    break;
                                }
                            case "dbcolumnname":
                                {
                                    this.DbColumnName = reader.GetString(field);
                                    break;
                                }
                            case "paramtype":
                                {
                                    this.ParamType = reader.GetInt32(field);
                                    break;
                                }
                        }
                    }
                }
            }
        }
        #endregion

        #region 操作DataRow/Table
        /// <summary>
        /// 将Table转换成泛型集合
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static List<ModelParamMapColumn> DataTableToList(DataTable table)
        {
            // The table must not be null. Each row is loaded through the DataRow constructor, and
            // an empty table gives an empty list.
            List<ModelParamMapColumn> modelList = new List<ModelParamMapColumn>();
            for (int n = 0; n < table.Rows.Count; n++)
            {
                modelList.Add(new ModelParamMapColumn(table.Rows[n]));
            }
            return modelList;
        }

        /// <summary>
        /// 将Table对象转换成ObservableCollection泛型对象
        /// </summary>
        /// <param name="table">表对象</param>
        /// <returns>ObservableCollection泛型对象</returns>
        public static ObservableCollection<ModelParamMapColumn> DataTableToObservableCollection(DataTable table)
        {
            // Same per-row loading as DataTableToList, returned as an ObservableCollection for
            // bound views.
            ObservableCollection<ModelParamMapColumn> modelList = new ObservableCollection<ModelParamMapColumn>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                modelList.Add(new ModelParamMapColumn(table.Rows[i]));
            }
            return modelList;
        }

        /// <summary>
        /// 使用 DataRow 加载属性值
        /// </summary>
        private void LoadDataRow(DataRow row)
        {
            // A null row leaves every field at its default.
            if (row != null)
            {
                // The indexer lowercases the name, so "Id" here reaches the "id" case.
                this["Id"] = row["Id"];
                this["FormulaID"] = row["FormulaID"];
                this["ParamName"] = row["ParamName"];
                this["DbTableName"] = row["DbTableName"];
                this["DbColumnName"] = row["DbColumnName"];
                this["ParamType"] = row["ParamType"];
            }
        }
        #endregion

        #region ICloneable 成员

        /// <summary>
        /// 创建当前对象的副本 
        /// </summary>
        public object Clone()
        {
            // Returns the DeepClone result typed as object. DbColumnNameList is not copied.
            return this.DeepClone();
        }

        /// <summary>
        /// 深度复制当前对象复制副本 
        /// </summary>
        public ModelParamMapColumn DeepClone()
        {
            // The setters run on a fresh instance with no event handlers, so all values are
            // stored. Event subscribers are not carried over, and DbColumnNameList stays null.
            return new ModelParamMapColumn
            {
                Id = _Id,
                FormulaID=FormulaID,
                ParamName=ParamName,
                DbTableName=DbTableName,
                DbColumnName=DbColumnName,
                ParamType=ParamType
            };
        }
        #endregion

        #region 数据更新通知

        /// <summary>
        /// 发生实体属性的值发生变化时触发的事件
        /// </summary> 
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 当数据实体属性发生变化时的验证处理程序
        /// </summary>
        /// <param name="modelParamMapColumn">发出编辑的数据实体对象</param>
        /// <param name="propertyName">发生数据编辑的属性名称</param>
        /// <param name="OldValue">发生数据编辑前的原值</param>
        /// <param name="NewValue">发生数据编辑时的新值</param> 
        public event Func<object, string, object, object, bool> PropertyValidate;

        /// <summary>
        /// 当实体属性发生变化时引发 PropertyChanged 事件
        /// </summary>
        /// <param name="propertyName">发生变化的属性名称</param>
        void Notify(string propertyName)
        {
            // Does nothing when there are no subscribers.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 当实体属性发生变化的时候进行必须的验证
        /// </summary>
        /// <param name="propertyName">发生变化的属性名称</param>
        /// <param name="oldValue">原属性值</param>
        /// <param name="newValue">新的属性值</param>
        /// <returns>True为允许进行数据更改，False则确保更改前后的值相等</returns>
        bool Validate(string propertyName, object oldValue, object newValue)
        {
            // With no handler the change is allowed. With several handlers, only the return value
            // of the last one invoked decides.
            return this.PropertyValidate == null || this.PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion

        #region 一对多关联对象列
        /// <summary>
        /// ModelParamMapColumn集合
        /// </summary>
        public List<ModelParamMapColumn> DbColumnNameList { get; set; }

        /// <summary>
        /// 深度复制当前对象的副本，
        /// 集合属性中的每个对象也将被深度复制
        /// </summary>
        public ModelParamMapColumn DeepCloneWithCollection()
        {
            ModelParamMapColumn Model = this.DeepClone();
            // The copy always gets a list, even when the source list is null, so the clone's
            // DbColumnNameList is never null.
            Model.DbColumnNameList = new List<ModelParamMapColumn>();
            if (this.DbColumnNameList != null)
            {
                foreach (ModelParamMapColumn childModel in this.DbColumnNameList)
                {
                    // Each child is cloned together with its own nested list, to any depth.
                    ModelParamMapColumn childModelClone = childModel.DeepCloneWithCollection();
                    Model.DbColumnNameList.Add(childModelClone);
                }
            }
            return Model;
        }
        #endregion
    }
}
