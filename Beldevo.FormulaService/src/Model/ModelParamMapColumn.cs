/*
 * Holds one formula parameter's mapping to a database table and column, its parameter type, and a
 * DbColumnNameList of further entries of the same type. Values arrive through the constructors, a
 * DbDataReader, a DataRow or the string indexer. Apart from Id, each setter first asks the
 * PropertyValidate handler and then raises PropertyChanged. The indexer, LoadReader and
 * LoadDataRow match the six property names case-insensitively. DeepClone copies the six scalar
 * values, and DeepCloneWithCollection also copies the nested list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using Beldevo.Model._2015;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Formula.Service;

namespace  Beldevo.Model
{
    
    [Serializable]
    public class ModelParamMapColumn : ICloneable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// PropertyValidate receives the object, the property name, and the old and new values; a
        /// false return keeps the old value. With several handlers, as with any multicast delegate,
        /// only the last handler's result counts.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;

        public static string[] Properties { get { return _Properties; } }
        /// <summary>
        /// String fields start empty rather than null, and _ParamType starts at 0.
        /// </summary>
        private string _Id = string.Empty;
        private string _FormulaID = string.Empty;
        private string _ParamName = string.Empty;
        private string _DbTableName = string.Empty;
        private string _DbColumnName = string.Empty;
        private int _ParamType;
        /// <summary>
        /// Stays null until assigned, and DeepClone leaves it null in the copy.
        /// </summary>
        private List<ModelParamMapColumn> _DbColumnNameList;

        public ModelParamMapColumn() { }

        /// <summary>
        /// Assigns through the properties; no handler can be attached yet during construction, so
        /// every value is accepted.
        /// </summary>
        public ModelParamMapColumn(string __Id,string __FormulaID,string __ParamName,string __DbTableName,string __DbColumnName,int __ParamType)
		{
            this.Id = __Id;
            this.FormulaID = __FormulaID;
            this.ParamName = __ParamName;
            this.DbTableName = __DbTableName;
            this.DbColumnName = __DbColumnName;
            this.ParamType = __ParamType;
        }

		 /// <summary>
		 /// Same as above but without an Id, which keeps its empty default.
		 /// </summary>
		 public ModelParamMapColumn(string __FormulaID,string __ParamName,string __DbTableName,string __DbColumnName,int __ParamType)
		{
            this.FormulaID = __FormulaID;
            this.ParamName = __ParamName;
            this.DbTableName = __DbTableName;
            this.DbColumnName = __DbColumnName;
            this.ParamType = __ParamType;
        }

        /// <summary>
        /// Both chain to the parameterless constructor, then fill values from the reader's current
        /// row or from the DataRow.
        /// </summary>
        public ModelParamMapColumn(DbDataReader reader):this() { LoadReader(reader); }
        public ModelParamMapColumn(DataRow row) : this() { LoadDataRow(row); }

        public string Id
        {
        	get
            {
                return _Id;
            }
            // Unlike the other properties, Id is assigned with no validation and no
            // PropertyChanged notification.
            set
            {
                _Id = value;
            }
        }

        public string FormulaID
        {
        	get
            {
                return _FormulaID;
            }
            set
            {
                // PropertyChanged is raised even when validation rejects the value and the old one
                // is kept.
                if (Validate("FormulaID", _FormulaID, value))
                    _FormulaID = value;
                Notify("FormulaID");
            }
        }

        public string ParamName
        {
        	get
            {
                return _ParamName;
            }
            set
            {
                if (Validate("ParamName", _ParamName, value))
                    _ParamName = value;
                Notify("ParamName");
            }
        }

        public string DbTableName
        {
        	get
            {
                return _DbTableName;
            }
            set
            {
                if (Validate("DbTableName", _DbTableName, value))
                    _DbTableName = value;
                Notify("DbTableName");
            }
        }

        public string DbColumnName
        {
        	get
            {
                return _DbColumnName;
            }
            set
            {
                if (Validate("DbColumnName", _DbColumnName, value))
                    _DbColumnName = value;
                Notify("DbColumnName");
            }
        }

        public int ParamType
        {
        	get
            {
                return _ParamType;
            }
            set
            {
                if (Validate("ParamType", _ParamType, value))
                    _ParamType = value;
                Notify("ParamType");
            }
        }

        /// <summary>
        /// The same six names appear in lowercase in the indexer and LoadReader switches, so adding
        /// a property means updating all three.
        /// </summary>
        private static string[] _Properties = new string[] { "Id", "FormulaID", "ParamName", "DbTableName", "DbColumnName", "ParamType"};

		public object this[string PropertyName]
        {
            get
            {    
                object __Value = null;  
                // Lookup is case-insensitive: "DBTABLENAME" and "DbTableName" both read
                // _DbTableName, while a null, empty or unknown name gives null.
                if(!String.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
 
               switch(PropertyName)
               {
                    case "id" :
                        __Value = _Id;
                        break;
                    case "formulaid" :
                        __Value = _FormulaID;
                        break;
                    case "paramname" :
                        __Value = _ParamName;
                        break;
                    case "dbtablename" :
                        __Value = _DbTableName;
                        break;
                    case "dbcolumnname" :
                        __Value = _DbColumnName;
                        break;
                    case "paramtype" :
                        __Value = _ParamType;
                        break;
                   default:
                         break;
               }

               return __Value;
            }
            set
            {
                // Null and DBNull are ignored, so a missing database value leaves the current one
                // in place.
                if(value == null || value == DBNull.Value)
                    return;
                if(!String.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();
                switch(PropertyName)
                {
                    case "id" :
                      // Values are converted with System.Convert and routed through the property
                      // setters, so validation and notification apply to each name but Id.
                      Id = System.Convert.ToString(value);break;
                    case "formulaid" :
                      FormulaID = System.Convert.ToString(value);break;
                    case "paramname" :
                      ParamName = System.Convert.ToString(value);break;
                    case "dbtablename" :
                      DbTableName = System.Convert.ToString(value);break;
                    case "dbcolumnname" :
                      DbColumnName = System.Convert.ToString(value);break;
                    case "paramtype" :
                      // Convert.ToInt32 throws when the value cannot be turned into an int, for
                      // example a non-numeric string.
                      ParamType = System.Convert.ToInt32(value);break;
                    default:
                         break;
                }
            }       
        }

        public object Clone()
        {
            return DeepClone();
        }

        /// <summary>
        /// Assignments run on a fresh object with no handlers attached, so each value is taken as
        /// is.
        /// </summary>
        public ModelParamMapColumn DeepClone()
        {
            return new ModelParamMapColumn
			{
                Id = this._Id, 
                FormulaID = this._FormulaID, 
                ParamName = this._ParamName, 
                DbTableName = this._DbTableName, 
                DbColumnName = this._DbColumnName, 
                ParamType = this._ParamType, 
                
            };
        }

        #region 其他方法
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves the object unchanged.
            if(reader != null && !reader.IsClosed)
            {
                
                for(int i = 0; i < reader.FieldCount;i++)
                {
                    if (!reader.IsDBNull(i))
                    {
                        // Column names are matched in lowercase, DBNull columns are skipped, and
                        // unknown columns are ignored.
                        string PropertyName = reader.GetName(i).ToLower();
                        switch (PropertyName)
                        {
                                
                            case "id" :
                                // No System.Convert step is applied here, unlike the DataRow path
                                // through the indexer.
                                Id = reader.GetString(i);
                                break;
                            case "formulaid" :
                                FormulaID = reader.GetString(i);
                                break;
                            case "paramname" :
                                ParamName = reader.GetString(i);
                                break;
                            case "dbtablename" :
                                DbTableName = reader.GetString(i);
                                break;
                            case "dbcolumnname" :
                                DbColumnName = reader.GetString(i);
                                break;
                            case "paramtype" :
                                ParamType = reader.GetInt32(i);
                                break;
                            default:
                                break;                            
                        }
                    }
                }
             }
        }
         /// <summary>
        /// 将表转换为列表
        /// </summary>
        /// <param name="table">表</param>
        /// <returns>列表</returns>
        public static List<ModelParamMapColumn> DataTableToList(DataTable table)
        {
            // One object per row in row order; an empty table gives an empty list.
            List<ModelParamMapColumn> result = new List<ModelParamMapColumn>();
            for(int i = 0; i < table.Rows.Count; i++)
            {
                result.Add(new ModelParamMapColumn(table.Rows[i]));
            }
            return result;
        }

        /// <summary>
        /// 将表转换为列表
        /// </summary>
        /// <param name="table">表</param>
        /// <returns>列表</returns>
        public static ObservableCollection<ModelParamMapColumn> DataTableToObservableCollection(DataTable table)
        {
            // Same as DataTableToList but returns an ObservableCollection.
            ObservableCollection<ModelParamMapColumn> result = new ObservableCollection<ModelParamMapColumn>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                result.Add(new ModelParamMapColumn(table.Rows[i]));
            }
            return result;
        }
        private void LoadDataRow(DataRow row)
        {
            if (row != null)
            {
                // Each assignment goes through the indexer, so DBNull cells are skipped; the
                // DataRow indexer throws if the table lacks any of these six columns.
                this["Id"] = row["Id"];
                this["FormulaID"] = row["FormulaID"];
                this["ParamName"] = row["ParamName"];
                this["DbTableName"] = row["DbTableName"];
                this["DbColumnName"] = row["DbColumnName"];
                this["ParamType"] = row["ParamType"];
            }
        }

        private void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// With no handler attached, every change is accepted.
        /// </summary>
        private bool Validate(string propertyName, object oldValue, object newValue)
        {
            bool result = true;
            if (PropertyValidate != null)
            {
                result = PropertyValidate(this, propertyName, oldValue, newValue);
            }
            return result;
        }

        
        #endregion

        #region 自定义代码	    
        
        /// <summary>
        /// 维表列名集合 
        /// </summary>
        public List<ModelParamMapColumn> DbColumnNameList
        {
            get { return _DbColumnNameList; }
            set { _DbColumnNameList = value; }
        }

        /// <summary>
        /// Copies the nested list recursively, each child through its own DeepCloneWithCollection;
        /// the copy always gets a list, which is empty when the source list is null.
        /// </summary>
        public ModelParamMapColumn DeepCloneWithCollection()
        {
            ModelParamMapColumn result = this.DeepClone();
            result.DbColumnNameList = new List<ModelParamMapColumn>();
            if (DbColumnNameList != null)
            {
                foreach (var item in DbColumnNameList)
                {
                    ModelParamMapColumn copyItem = item.DeepCloneWithCollection();
                    result.DbColumnNameList.Add(copyItem);
                }
            }
            return result;
        }
        #endregion
    }
}
