/*
 * Holds one indicator record of four database-backed fields plus an IsChecked selection flag, and
 * converts it to and from ADO.NET data: full constructors, a DbDataReader, a DataRow via the
 * case-insensitive indexer, and static DataTable helpers that build one instance per row. Setters
 * for xuhao, zhibiao and biaomings ask PropertyValidate before storing and then always raise
 * PropertyChanged; ID bypasses both, and IsChecked only notifies. IsChecked is outside the indexer
 * and the loaders but is copied by DeepClone.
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
    public class ModelGLBIndicator : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// 属性名称数组
        /// </summary>
        public static string[] Properties { get { return _Properties; } }

        /// <summary>
        /// Lists only the four data fields, in constructor order; IsChecked and DataTableEx are not
        /// included.
        /// </summary>
        private static string[] _Properties = new string[] { "ID", "xuhao", "zhibiao", "biaomings" };

        /// <summary>数据表协助属性</summary>
        public object DataTableEx;


        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ModelGLBIndicator()
        {

        }

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="__ID">ID</param>
        /// <param name="__Xuhao">xuhao</param>
        /// <param name="__Zhibiao">zhibiao</param>
        /// <param name="__Biaomings">biaomings</param>
        public ModelGLBIndicator(int __ID, Int16 __Xuhao, string __Zhibiao, string __Biaomings)
        {
            // No PropertyValidate handler can be attached while the constructor runs, so each
            // value passed in is stored.
            this.ID = __ID;
            this.xuhao = __Xuhao;
            this.zhibiao = __Zhibiao;
            this.biaomings = __Biaomings;
        }
        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="__Xuhao">xuhao</param>
        /// <param name="__Zhibiao">zhibiao</param>
        /// <param name="__Biaomings">biaomings</param>
        public ModelGLBIndicator(Int16 __Xuhao, string __Zhibiao, string __Biaomings)
        {
            // ID is not set here and stays 0.
            this.xuhao = __Xuhao;
            this.zhibiao = __Zhibiao;
            this.biaomings = __Biaomings;
        }

        #endregion

        #region 重载构造函数
        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="reader">数据源</param>
        public ModelGLBIndicator(DbDataReader reader)
            : this()
        {
            // Loads only the reader's current row; a null or closed reader leaves every field at
            // its default.
            this.LoadReader(reader);
        }
        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="row">数据源</param>
        public ModelGLBIndicator(DataRow row)
            : this()
        {
            // LoadDataRow reads all four columns by name, so each must exist in the row's table.
            this.LoadDataRow(row);
        }

        #endregion

        #region 实体属性和字段

        private string _Zhibiao = string.Empty;
        private string _Biaomings = string.Empty;

        /// <summary>
        /// Defaults to false; no reader or row sets it, only direct assignment and DeepClone.
        /// </summary>
        private bool _IsChecked;
        private int _ID;
        private Int16 _Xuhao;

        /// <summary>
        /// 主键
        /// </summary>
        public int ID
        {
            // ID is a plain field wrapper: no validation and no PropertyChanged.
            get { return _ID; }
            set { this._ID = value; }
        }
        /// <summary>
        /// xuhao
        /// </summary>
        public Int16 xuhao
        {
            get { return this._Xuhao; }
            set
            {
                // Stored only when no PropertyValidate handler exists or the handlers return true;
                // Notify follows either way, so listeners read back whichever value was kept.
                if (this.Validate("xuhao", this._Xuhao, value))
                    this._Xuhao = value;
                this.Notify("xuhao");
            }
        }
        /// <summary>
        /// zhibiao
        /// </summary>
        public string zhibiao
        {
            get { return this._Zhibiao; }
            set
            {
                if (this.Validate("zhibiao", this._Zhibiao, value))
                    this._Zhibiao = value;
                this.Notify("zhibiao");
            }
        }
        /// <summary>
        /// biaomings
        /// </summary>
        public string biaomings
        {
            get { return this._Biaomings; }
            set
            {
                if (this.Validate("biaomings", this._Biaomings, value))
                    this._Biaomings = value;
                this.Notify("biaomings");
            }
        }

        public bool IsChecked
        {
            get { return _IsChecked; }
            // Assigned without consulting PropertyValidate, and PropertyChanged fires on every
            // set, even when the value is unchanged.
            set { _IsChecked = value; Notify("IsChecked"); }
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
                // Names that match no case, including null, return null; lowercasing sends "XuHao"
                // and "xuhao" to the same case.
                object __result = null;

                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();

                switch (PropertyName)
                {
                    case "id": __result = this._ID; break;
                    case "xuhao": __result = this._Xuhao; break;
                    case "zhibiao": __result = this._Zhibiao; break;
                    case "biaomings": __result = this._Biaomings; break;

                }
                return __result;
            }
            set
            {
                // null and DBNull leave the field unchanged instead of clearing it.
                if (value == null || value == DBNull.Value) return;

                if (!string.IsNullOrEmpty(PropertyName))
                    PropertyName = PropertyName.ToLower();

                switch (PropertyName)
                {
                    case "id": this.ID = Convert.ToInt32(value); break;
                    // Convert.ToInt16 turns e.g. an int 3 or the string "3" into 3; a value above
                    // 32767 throws OverflowException, and non-numeric text throws FormatException.
                    case "xuhao": this.xuhao = Convert.ToInt16(value); break;
                    case "zhibiao": this.zhibiao = Convert.ToString(value); break;
                    case "biaomings": this.biaomings = Convert.ToString(value); break;

                }
            }
        }
        /// <summary>
        /// 实现ICloneable.Clone
        /// </summary>
        /// <returns>拷贝后的自己</returns>
        public object Clone()
        {
            return this.DeepClone();
        }
        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <returns>拷贝后的自己</returns>
        public ModelGLBIndicator DeepClone()
        {
            // The new instance has no subscribers, so every setter below stores its value and
            // raises no event.
            var clone = new ModelGLBIndicator();

            clone.ID = this._ID;
            clone.xuhao = this._Xuhao;
            clone.zhibiao = this._Zhibiao;
            clone.biaomings = this._Biaomings;

            // Unlike the indexer and the loaders, DeepClone carries IsChecked over; DataTableEx is
            // not copied.
            clone.IsChecked = this._IsChecked;


            return clone;
        }
        private void LoadReader(DbDataReader reader)
        {
            // A null or closed reader leaves the object unchanged.
            if (reader == null || reader.IsClosed) return;

            for (int __i = 0; __i < reader.FieldCount; ++__i)
            {
                // DBNull columns are skipped, leaving the field at its default.
                if (reader.IsDBNull(__i)) continue;

                // Names match case-insensitively and extra columns are ignored; values are read
                // with typed getters and no Convert step, so xuhao is read with GetInt16.
                switch (reader.GetName(__i).ToLower())
                {
                    case "id": this.ID = reader.GetInt32(__i); break;
                    case "xuhao": this.xuhao = reader.GetInt16(__i); break;
                    case "zhibiao": this.zhibiao = reader.GetString(__i); break;
                    case "biaomings": this.biaomings = reader.GetString(__i); break;

                }
            }
        }
        /// <summary>
        /// 将DataTable转换为List集合
        /// </summary>
        /// <param name="table">用于转换的DataTable</param>
        /// <returns>转换后的List集合</returns>
        public static List<ModelGLBIndicator> DataTableToList(DataTable table)
        {
            List<ModelGLBIndicator> result = new List<ModelGLBIndicator>();
            // Rows are converted in table order; an empty table gives an empty list and a null
            // table throws NullReferenceException.
            for (int __i = 0; __i < table.Rows.Count; ++__i)
            {
                result.Add(new ModelGLBIndicator(table.Rows[__i]));
            }

            return result;
        }
        /// <summary>
        /// 将DataTable转换为ObservableCollection集合
        /// </summary>
        /// <param name="table">用于转换的DataTable</param>
        /// <returns>转换后的ObservableCollection集合</returns>
        public static ObservableCollection<ModelGLBIndicator> DataTableToObservableCollection(DataTable table)
        {
            // Same row-by-row conversion as DataTableToList, returned as an ObservableCollection
            // that raises CollectionChanged on later edits.
            ObservableCollection<ModelGLBIndicator> result = new ObservableCollection<ModelGLBIndicator>();
            for (int __i = 0; __i < table.Rows.Count; ++__i)
            {
                result.Add(new ModelGLBIndicator(table.Rows[__i]));
            }

            return result;
        }

        private void LoadDataRow(DataRow row)
        {
            // A null row leaves every field at its default.
            if (row == null) return;

            // Each cell goes through the indexer, so DBNull is skipped and values are converted; a
            // column missing from the table throws ArgumentException.
            this["ID"] = row["ID"];
            this["xuhao"] = row["xuhao"];
            this["zhibiao"] = row["zhibiao"];
            this["biaomings"] = row["biaomings"];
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
            // The null check skips raising the event when no one has subscribed.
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
            // With no subscriber every value is accepted; with several, the multicast delegate
            // returns only the last handler's result.
            return this.PropertyValidate == null || this.PropertyValidate(this, propertyName, oldValue, newValue);
        }

        #endregion
    }
}
