/*
 * Holds one record of a short code and two strings, filled from the current row of a DbDataReader,
 * from a DataRow, or by name through a case-insensitive indexer. The two string setters pass each
 * change to the optional PropertyValidate handler, which can reject it, and then raise
 * PropertyChanged whether or not the value changed. The DataRow path and DeepClone both write
 * through the indexer, which skips null and DBNull and converts values. The reader path instead
 * skips DBNull columns and calls the properties directly. The static helpers build one instance
 * per DataTable row.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;

namespace IxvoLia.Model
{
    /// <summary>
    ///ModelLsgxdmInfo:实体类(属性申明)
    /// </summary>
    [Serializable]
    public class ModelLsgxdmInfo : ICloneable, INotifyPropertyChanged
    {
        public ModelLsgxdmInfo()
        { }
        #region Model
        private short _LSGXDM;
        private string _LSGXMC = string.Empty;
        private string _LSGXXZ = string.Empty;

        /// <summary>
        /// 构造方法
        /// </summary>
        public ModelLsgxdmInfo(short __LSGXDM, string __LSGXMC, string __LSGXXZ)
        {
            // Assigning through the properties runs Validate and Notify, but no handler can be
            // attached yet, so every value is stored.
            this.LSGXDM = __LSGXDM;
            this.LSGXMC = __LSGXMC;
            this.LSGXXZ = __LSGXXZ;

        }
        /// <summary>
        /// Leaves _LSGXDM at its default of 0.
        /// </summary>
        public ModelLsgxdmInfo(string __LSGXMC, string __LSGXXZ)
        {
            this.LSGXMC = __LSGXMC;
            this.LSGXXZ = __LSGXXZ;

        }
        //基于Reader的构造函数
        public ModelLsgxdmInfo(System.Data.Common.DbDataReader reader)
            : this()
        {
            LoadReader(reader);
        }
        //基于DataRow的构造函数
        public ModelLsgxdmInfo(DataRow row)
            : this()
        {
            LoadDataRow(row);
        }
        //所有属性的集
        static string[] _Properties = new string[]
        {
"LSGXDM",
"LSGXMC",
"LSGXXZ",
        };
        
        /// <summary>
        ///  所有属性名
        /// </summary>
        public static string[] Properties
        {
            // Lists the names the indexer accepts; the indexer lowercases a name before matching,
            // so the upper-case spelling here works.
            get { return ModelLsgxdmInfo._Properties; }
        }
        private bool _IsChecked;
        public short LSGXDM
        {
            // Unlike the string properties, this setter neither validates nor raises
            // PropertyChanged.
            set { _LSGXDM = value; }
            get { return _LSGXDM; }
        }
        public string LSGXMC
        {
            set
            {
                // If the handler returns false the field keeps its old value, yet PropertyChanged
                // below is still raised for this name.
                if (Validate("LSGXMC", _LSGXMC, value))
                {
                    _LSGXMC = value;
                }
                Notify("LSGXMC");
            }
            get { return _LSGXMC; }
        }
        public string LSGXXZ
        {
            // Outside the class LSGXXZ can still be written through the public indexer,
            // this["LSGXXZ"].
            private set
            {
                if (Validate("LSGXXZ", _LSGXXZ, value))
                {
                    _LSGXXZ = value;
                }
                Notify("LSGXXZ");
            }
            get { return _LSGXXZ; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Receives sender, property name, old value and new value, and returns false to reject the
        /// change; with several subscribers only the last one's result counts.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;
        /// <summary>
        ///选择
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            // Raises PropertyChanged even when the value is unchanged.
            set { _IsChecked = value;Notify("IsChecked"); }
        }
        /// <summary>
        /// 类索引（按属性名读写属性值，不区分大小写）
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object value = null;

                // Lowercasing makes "LSGXMC" and "LsGxMc" match the same case; a null, empty or
                // unknown name matches nothing, so the getter returns null.
                if (!String.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();

                switch (PropertyName)
                {

                    case "lsgxdm":
                        value = this._LSGXDM;
                        break;
                    case "lsgxmc":
                        value = this._LSGXMC;
                        break;
                    case "lsgxxz":
                        value = this._LSGXXZ;
                        break;

                }
                return value;
            }
            set
            {
                // Null and DBNull writes are ignored, so the current value stays; unknown names
                // are ignored as well.
                if (value != null && value != System.DBNull.Value)
                {
                    if (!String.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();

                    switch (PropertyName)
                    {

                        case "lsgxdm":
                            // Convert.ToInt16 throws OverflowException for a value such as 40000
                            // and FormatException for non-numeric text.
                            this.LSGXDM = Convert.ToInt16(value);
                            break;

                        case "lsgxmc":
                            this.LSGXMC = Convert.ToString(value);
                            break;

                        case "lsgxxz":
                            this.LSGXXZ = Convert.ToString(value);
                            break;

                    }
                }
            }
        }
        #endregion

        #region  Clone
        /// <summary>
        /// 返回本实例的副本
        /// </summary>
        public object Clone()
        {
            return this.DeepClone();
        }
        /// <summary>
        /// 构造一个本实例的可读写的副本
        /// </summary>
        public ModelLsgxdmInfo DeepClone()
        {
            // The new instance has no handlers, so validation accepts every value. IsChecked and
            // the event subscriptions are not copied. A string field that was set to null is
            // skipped by the indexer, so the copy keeps string.Empty.
            ModelLsgxdmInfo info = new ModelLsgxdmInfo();

            info["LSGXDM"] = this._LSGXDM;

            info["LSGXMC"] = this._LSGXMC;

            info["LSGXXZ"] = this._LSGXXZ;


            return info;
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// 从DataReader的当前行读取各字段值
        /// </summary>
        void LoadReader(System.Data.Common.DbDataReader reader)
        {
            // A null or closed reader leaves the defaults. Only the current row is read, so the
            // caller must already have called Read.
            if (reader != null && (!reader.IsClosed))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (reader.IsDBNull(i))
                    {   // 如果数值为 dbnull ，则不赋值，保持默认值
                        continue;
                    }

                    // Column names are matched case-insensitively and unknown columns are ignored,
                    // so a partial column set still loads.
                    string name = reader.GetName(i).ToLower();
                    switch (name)
                    {
                        case "lsgxdm":
                            this.LSGXDM = reader.GetInt16(i);
                            break;
                        case "lsgxmc":
                            this.LSGXMC = reader.GetString(i);
                            break;
                        case "lsgxxz":
                            this.LSGXXZ = reader.GetString(i);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 用DataTable构造实体对象列表
        /// </summary>
        public static List<ModelLsgxdmInfo> DataTableToList(DataTable table)
        {
            List<ModelLsgxdmInfo> myList = new List<ModelLsgxdmInfo>();
            // Each row goes through the DataRow constructor, so the rules of LoadDataRow apply to
            // every row.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myList.Add(new ModelLsgxdmInfo(table.Rows[i]));
            }
            return myList;
        }
        public static System.Collections.ObjectModel.ObservableCollection<ModelLsgxdmInfo> DataTableToObservableCollection(DataTable table)
        {
            System.Collections.ObjectModel.ObservableCollection<ModelLsgxdmInfo> myCollection = new System.Collections.ObjectModel.ObservableCollection<ModelLsgxdmInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myCollection.Add(new ModelLsgxdmInfo(table.Rows[i]));
            }
            return myCollection;
        }

        private void LoadDataRow(DataRow row)
        {
            if (row != null)
            {
                // Unlike the reader path, all three columns must exist; DataRow throws
                // ArgumentException for a missing column name.
                this["LSGXDM"] = row["LSGXDM"];
                this["LSGXMC"] = row["LSGXMC"];
                this["LSGXXZ"] = row["LSGXXZ"];
            }
        }
        #endregion

        #region 扩展PropertyChanged方法


        void Notify(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (this.PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 属性验证。在每次修改属性前被调用。如果不希望修改，返回false
        /// </summary>
        bool Validate(string propertyName, object oldValue, object newValue)
        {
            // With no handler attached, every change is accepted.
            return this.PropertyValidate == null ? true : this.PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion

    }
}
