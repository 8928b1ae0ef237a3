/*
 * Holds one region record and keeps it in step with data binding, database reads and a
 * caller-supplied validator. Every property setter except RegionID first asks the PropertyValidate
 * event whether to accept the new value, stores it only if accepted, and then raises
 * PropertyChanged. The string indexer maps a case-insensitive column name to the typed property,
 * converting the value with Convert. LoadDataRow, DeepClone and the DataTable helpers all go
 * through that indexer. LoadReader instead reads typed values straight from a DbDataReader and
 * assigns them through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ComponentModel;//数据模型INotifyPropertyChanged 需要
using System.Xml.Serialization;
using System.Data.Common;

namespace Beldevo.Model._2015
{
    /// <summary>
    /// 对象实体类：区划
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "region")]
    public class ModelRegionInfo:ICloneable,INotifyPropertyChanged
    {
        //////////////////////////////////////////////////////
        /// 所有字段的  属性修改或数据验证相关的事件处理声明。
        //////////////////////////////////////////////////////
        #region 所有字段的属性修改或数据验证相关的事件处理声明。
        /// <summary>
        /// 所有字段的属性修改相关的事件处理声明。此事件需要UI控件容器 订阅，以进行UI数据绑定，如datagrid的数据绑定。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 所有字段的属性验证相关的事件处理声明。
        /// </summary>
        public event Func<object, string, Object, Object, bool> PropertyValidate;
        #endregion

        /// <summary>
        /// Lists the 17 column names that the indexer, LoadDataRow and DeepClone handle, in the
        /// same order as the full constructor; IsChecked is not among them. The getter hands out
        /// the shared static array itself.
        /// </summary>
        public static string[] Properties
        { get { return _Properties; } }

        /// <summary>
        /// 全部字段属性数组
        /// </summary>
        private static string[] _Properties = new string[]{						
					    "RegionID",
						"DQDM",
                        "DQMC",
                        "DQMCSZM",
                        "XZQH",
                        "JJSX",
                        "GMLQ",
                        "BJSX",
                        "SXMZ",
                        "LPTK",
                        "ZYSQ",
                        "SFZDY",
                        "levelNum",
                        "Ver",
                        "Updater",
                        "UpdateTime",
                        "Tel"
    };
        /// <summary>
        /// 构造函数
        /// </summary>
        public ModelRegionInfo()
        {
            
        }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="__RegionID">区划ID</param>
        /// <param name="__DQDM">代码</param>
        /// <param name="__DQMC">地区名称</param>
        /// <param name="__DQMCSZM">地区拼音</param>
		/// <param name="__XZQH">行政区划</param>
		/// <param name="__JJSX">经纬上限</param>
        /// <param name="__GMLQ">南纬上限</param>
        /// <param name="__BJSX">北经上限</param>
        /// <param name="__SXMZ">市县名字</param>
        /// <param name="__LPTK">社区</param>
        /// <param name="__ZYSQ">自由区</param>
        /// <param name="__SFZDY">自定义</param>
        /// <param name="__LevelNum">级别</param>
		/// <param name="__Ver">版本</param>
		/// <param name="__Updater">更新者</param>
		/// <param name="__UpdateTime">时间</param>
		/// <param name="__Tel">电话</param>
        public ModelRegionInfo(
            int __RegionID,
            string __DQDM,
             string __DQMC,
            string __DQMCSZM,
            string __XZQH,
            string __JJSX,
            string __GMLQ,
            string __BJSX,
            string __SXMZ,
            string __LPTK,
            string __ZYSQ,
            string __SFZDY,
            short __LevelNum,
            long __Ver,
             string __Updater,
            DateTime __UpdateTime,
            string __Tel)
		{
			// Assignments go through the property setters, but a new instance has no
			// PropertyValidate or PropertyChanged subscribers yet. So each value is stored as
			// given and no event is raised.
			this.RegionID = __RegionID;
            this.DQDM = __DQDM;
            this.DQMC = __DQMC;
            this.DQMCSZM = __DQMCSZM;
            this.XZQH = __XZQH;
            this.JJSX = __JJSX;
            this.GMLQ = __GMLQ;
            this.BJSX = __BJSX;
            this.SXMZ = __SXMZ;
            this.LPTK = __LPTK;
            this.ZYSQ = __ZYSQ;
            this.SFZDY = __SFZDY;
            this.levelNum = __LevelNum;
            this.Ver = __Ver;
            this.Updater = __Updater;
            this.UpdateTime = __UpdateTime;
            this.Tel = __Tel;
		}
        /// <summary>
        /// Same as the full constructor but without a region ID, so RegionID keeps the int default
        /// of 0.
        /// </summary>
        public ModelRegionInfo(
            string __DQDM,
            string __DQMC,
            string __DQMCSZM,
            string __XZQH,
            string __JJSX,
            string __GMLQ,
            string __BJSX,
            string __SXMZ,
            string __LPTK,
            string __ZYSQ,
            string __SFZDY,
            short __LevelNum,
            long __Ver,
            string __Updater,
            DateTime __UpdateTime,
            string __Tel)
        {
            this.DQDM = __DQDM;
            this.DQMC = __DQMC;
            this.DQMCSZM = __DQMCSZM;
            this.XZQH = __XZQH;
            this.JJSX = __JJSX;
            this.GMLQ = __GMLQ;
            this.BJSX = __BJSX;
            this.SXMZ = __SXMZ;
            this.LPTK = __LPTK;
            this.ZYSQ = __ZYSQ;
            this.SFZDY = __SFZDY;
            this.levelNum = __LevelNum;
            this.Ver = __Ver;
            this.Updater = __Updater;
            this.UpdateTime = __UpdateTime;
            this.Tel = __Tel;
        }
        /// <summary>
        /// Fills the object from the reader's current row. The caller must already have called
        /// Read, because the typed getters in LoadReader need a current row.
        /// </summary>
        public ModelRegionInfo(DbDataReader reader) : this()
        {
            LoadReader(reader);
        }
        /// <summary>
        /// Fills the object from a DataRow by column name through the indexer, so DBNull cells
        /// leave the defaults in place.
        /// </summary>
        public ModelRegionInfo(DataRow row) : this()
        {
            LoadDataRow(row);
        }
        #region #################全部已定义字段属性以及在PropertyChanged事件未定义时的直接访问#########################
        /// <summary>
        /// The only field whose setter bypasses Validate and Notify, so changing RegionID never
        /// reaches the validator or bound controls.
        /// </summary>
        private int _RegionID;
        /// <summary>
        /// 区划ID
        /// </summary>
        public int RegionID
        {
            get { return _RegionID; }
            set { _RegionID = value; }
        }
        private string _DQDM = string.Empty;
        /// <summary>
        /// 代码
        /// </summary>
        public string DQDM
        {

            get { return _DQDM; }

            // Every validated setter below follows this pattern. The validator sees the current
            // and proposed values, and the field changes only when it returns true.
            set
            {
                if (Validate("DQDM", this._DQDM, value))
                {
                    this._DQDM = value;
                }
                // Runs whether or not the value was accepted. When a validator rejects the value,
                // bound controls are still told to re-read it and will show the old value again.
                Notify("DQDM");
            }
        }
        private string _DQMC = string.Empty;
        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {

            get { return _DQMC; }

            set
            {
                if (Validate("DQMC", this._DQMC, value))
                {
                    this._DQMC = value;
                }
                Notify("DQMC");
            }
        }
        private string _DQMCSZM = string.Empty;
        /// <summary>
        /// 地区名称中文首字母缩写，全大写
        /// </summary>
        public string DQMCSZM
        {

            get { return _DQMCSZM; }

            set
            {
                if (Validate("DQMCSZM", this._DQMCSZM, value))
                {
                    this._DQMCSZM = value;
                }
                Notify("DQMCSZM");
            }
        }
        private string _XZQH = string.Empty;
        /// <summary>
        /// 行政区划
        /// </summary>
        public string XZQH
        {

            get { return _XZQH; }

            set
            {
                if (Validate("XZQH", this._XZQH, value))
                {
                    this._XZQH = value;
                }
                Notify("XZQH");
            }
        }
        private string _JJSX = string.Empty;
        /// <summary>
        /// 经纬上限
        /// </summary>
        public string JJSX
        {

            get { return _JJSX; }

            set
            {
                if (Validate("JJSX", this._JJSX, value))
                {
                    this._JJSX = value;
                }
                Notify("JJSX");
            }
        }
        
        private string _GMLQ = string.Empty;
        /// <summary>
        /// 南纬上限
        /// </summary>
        public string GMLQ
        {

            get { return _GMLQ; }

            set
            {
                if (Validate("GMLQ", this._GMLQ, value))
                {
                    this._GMLQ = value;
                }
                Notify("GMLQ");
            }
        }

        private string _BJSX = string.Empty;
        /// <summary>
        /// 北经上限
        /// </summary>
        public string BJSX
        {

            get { return _BJSX; }

            set
            {
                if (Validate("BJSX", this._BJSX, value))
                {
                    this._BJSX = value;
                }
                Notify("BJSX");
            }
        }
        private string _SXMZ = string.Empty;
        /// <summary>
        /// 市县名字
        /// </summary>
        public string SXMZ
        {

            get { return _SXMZ; }

            set
            {
                if (Validate("SXMZ", this._SXMZ, value))
                {
                    this._SXMZ = value;
                }
                Notify("SXMZ");
            }
        }
        private string _LPTK = string.Empty;
        /// <summary>
        /// 社区
        /// </summary>
        public string LPTK
        {

            get { return _LPTK; }

            set
            {
                if (Validate("LPTK", this._LPTK, value))
                {
                    this._LPTK = value;
                }
                Notify("LPTK");
            }
        }
        private string _ZYSQ = string.Empty;
        /// <summary>
        /// 自由区
        /// </summary>
        public string ZYSQ
        {

            get { return _ZYSQ; }

            set
            {
                if (Validate("ZYSQ", this._ZYSQ, value))
                {
                    this._ZYSQ = value;
                }
                Notify("ZYSQ");
            }
        }
        private string _SFZDY = string.Empty;
        /// <summary>
        /// 自定义
        /// </summary>
        public string SFZDY
        {

            get { return _SFZDY; }

            set
            {
                if (Validate("SFZDY", this._SFZDY, value))
                {
                    this._SFZDY = value;
                }
                Notify("SFZDY");
            }
        }
        /// <summary>
        /// Stored as a 16-bit integer, so the indexer's Convert.ToInt16 throws OverflowException
        /// for values outside -32768 to 32767, for example 40000.
        /// </summary>
        private Int16 _LevelNum;
        /// <summary>
        /// 级别
        /// </summary>
        public Int16 levelNum
        {

            get { return _LevelNum; }

            set
            {
                if (Validate("levelNum", this._LevelNum, value))
                {
                    this._LevelNum = value;
                }
                Notify("levelNum");
            }
        }
        /// <summary>
        /// Loaded from the reader with GetInt64, so the source column has to be a 64-bit integer
        /// type or the typed getter throws.
        /// </summary>
        private Int64 _Ver;
        /// <summary>
        /// 版本
        /// </summary>
        public Int64 Ver
        {

            get { return _Ver; }

            set
            {
                if (Validate("Ver", this._Ver, value))
                {
                    this._Ver = value;
                }
                Notify("Ver");
            }
        }
        private string _Updater = string.Empty;
        /// <summary>
        /// 更新者
        /// </summary>
        public string Updater
        {

            get { return _Updater; }

            set
            {
                if (Validate("Updater", this._Updater, value))
                {
                    this._Updater = value;
                }
                Notify("Updater");
            }
        }
        /// <summary>
        /// No initializer, so it stays DateTime.MinValue unless a constructor, the indexer or a
        /// reader column sets it.
        /// </summary>
        private DateTime _UpdateTime;
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime UpdateTime
        {

            get { return _UpdateTime; }

            set
            {
                if (Validate("UpdateTime", this._UpdateTime, value))
                {
                    this._UpdateTime = value;
                }
                Notify("UpdateTime");
            }
        }
        private string _Tel = string.Empty;
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel
        {

            get { return _Tel; }

            set
            {
                if (Validate("Tel", this._Tel, value))
                {
                    this._Tel = value;
                }
                Notify("Tel");
            }
        }
        /// <summary>
        /// Validated and notified like the others, but the indexer has no case for it, so only
        /// direct property access reads or writes it.
        /// </summary>
        private bool _IsChecked;
        /// <summary>
        /// 是否检查
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                if (Validate("IsChecked", this._IsChecked, value))
                {
                    this._IsChecked = value;
                }
                Notify("IsChecked");
            }
        }
        //此类型尽量少用，用于 动态属性赋值及取值，无直接属性访问速度快，可用于 ORM
        public object this[string PropertyName]
        {
            // Returns the value boxed as object, or null for a null or unknown name. Callers
            // cannot tell a missing column from a property whose value is null.
            get
            {
                object myObject = null;
                // The empty check keeps ToLower from being called on null. A null name then falls
                // through the switch to default, because no case matches null.
                if (!string.IsNullOrEmpty(PropertyName))
                {
                    PropertyName = PropertyName.ToLower();
                }
                // Matching is case-insensitive because the name was lowercased. For example,
                // "DqMc" and "DQMC" both reach the dqmc case.
                switch (PropertyName)
                {
                    case "regionid":
                        myObject = RegionID;
                        break;
                    case "dqdm":
                        myObject = DQDM;
                        break;
                    case "dqmc":
                        myObject = DQMC;
                        break;
                     case "dqmcszm":
                        myObject = DQMCSZM;
                        break;
                    case "xzqh":
                        myObject = XZQH;
                        break;
                    case "jjsx":
                        myObject = JJSX;
                        break;
                    case "gmlq":
                        myObject = GMLQ;
                        break;
                    case "bjsx":
                        myObject = BJSX;
                        break;
                    case "sxmz":
                        myObject = SXMZ;
                        break;
                    case "lptk":
                        myObject = LPTK;
                        break;
                    case "zysq":
                        myObject = ZYSQ;
                        break;
                    case "sfzdy":
                        myObject = SFZDY;
                        break;
                    case "levelnum":
                        myObject = levelNum;
                        break;
                    case "ver":
                        myObject = Ver;
                        break;
                    case "updater":
                        myObject = Updater;
                        break;
                    case "updatetime":
                        myObject = UpdateTime;
                        break;
                    case "tel":
                        myObject = Tel;
                        break;
                    default:
                        break;
                }
                return myObject;
            }
            set
            {
                // Null and DBNull are ignored rather than assigned, so the property keeps its
                // current value. This is how database NULLs leave the defaults untouched in
                // LoadDataRow.
                if ((value != null) && (value != System.DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(PropertyName))
                    {
                        PropertyName = PropertyName.ToLower();
                    }
                    // Unknown names fall to default and are silently ignored, with no exception.
                    switch (PropertyName)
                    {
                        case "regionid":
                            // Convert accepts strings and other numeric types here, so "42"
                            // becomes 42. Text that is not a number throws FormatException, and a
                            // value out of range throws OverflowException.
                            RegionID = Convert.ToInt32(value);
                            break;
                        case "dqdm":
                            // Convert.ToString formats non-string values with the current culture.
                            // For example, a decimal 1.5 can become "1,5" under some cultures.
                            DQDM = Convert.ToString(value);
                            break;
                        case "dqmc":
                            DQMC = Convert.ToString(value);
                            break;
                         case "dqmcszm":
                            DQMCSZM = Convert.ToString(value);
                            break;
                        case "xzqh":
                            XZQH = Convert.ToString(value);
                            break;
                        case "jjsx":
                            JJSX = Convert.ToString(value);
                            break;
                        case "gmlq":
                            GMLQ = Convert.ToString(value);
                            break;
                        case "bjsx":
                            BJSX = Convert.ToString(value);
                            break;
                        case "sxmz":
                            SXMZ = Convert.ToString(value);
                            break;
                        case "lptk":
                            LPTK = Convert.ToString(value);
                            break;
                        case "zysq":
                            ZYSQ = Convert.ToString(value);
                            break;
                        case "sfzdy":
                            SFZDY = Convert.ToString(value);
                            break;
                        case "levelnum":
                            levelNum = Convert.ToInt16(value);
                            break;
                        case "ver":
                            Ver = Convert.ToInt64(value);
                            break;
                        case "updater":
                            Updater = Convert.ToString(value);
                            break;
                        case "updatetime":
                            UpdateTime = Convert.ToDateTime(value);
                            break;
                        case "tel":
                            Tel = Convert.ToString(value);
                            break;
                        default:
                            break;
                    }

                }
            }
        }
        /// <summary>
        /// 克隆当前对象。
        /// </summary>
        /// <returns>克隆对象</returns>
        public object Clone()
        {
            // Returns the result of DeepClone typed as object to satisfy ICloneable.
            return this.DeepClone();//克隆方式--深拷贝
        }
        /// <summary>
        /// 深度克隆当前对象。
        /// </summary>
        public ModelRegionInfo DeepClone()
        {
            // The new copy has no event subscribers, so values copied through the indexer are
            // neither validated nor announced.
            ModelRegionInfo myObject = new ModelRegionInfo();
            myObject["RegionID"] = _RegionID;
            // The copy goes through the indexer setter, which skips nulls. If a string property
            // was set to null on the source, the clone keeps string.Empty for it instead. Strings
            // are immutable, so sharing the rest is harmless.
            myObject["DQDM"] = _DQDM;
            myObject["DQMC"] = _DQMC;
            myObject["DQMCSZM"] = _DQMCSZM;
            myObject["XZQH"] = _XZQH;
            myObject["JJSX"] = _JJSX;
            myObject["GMLQ"] = _GMLQ;
            myObject["BJSX"] = _BJSX;
            myObject["SXMZ"] = _SXMZ;
            myObject["LPTK"] = _LPTK;
            myObject["ZYSQ"] = _ZYSQ;
            myObject["SFZDY"] = _SFZDY;
            myObject["levelNum"] = _LevelNum;
            myObject["Ver"] = _Ver;
            myObject["Updater"] = _Updater;
            myObject["UpdateTime"] = _UpdateTime;
            myObject["Tel"] = _Tel;
            myObject["IsChecked"] =_IsChecked;
            return myObject;
        }

        /// <summary>
        /// Matches each reader column to a property by lowercased name. Columns with no matching
        /// property are ignored. A null or closed reader leaves the object unchanged.
        /// </summary>
        void LoadReader(DbDataReader reader)
        {
            if ((reader != null) && (!reader.IsClosed))
            {
                // Walks every column of the current row once; the reader itself is not advanced,
                // so the caller controls row iteration.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // DBNull columns are skipped, so the field keeps its initializer: string.Empty
                    // for strings, 0 for numbers, DateTime.MinValue for UpdateTime.
                    if (!reader.IsDBNull(i))//不为空值或者新生成
                    {
                        // Lowercasing makes matching independent of how the query spells column
                        // names. For example, "RegionId" and "REGIONID" both hit the regionid
                        // case.
                        string readerProp = reader.GetName(i).ToLower();
						switch (readerProp)
						{
							case "regionid":
								// The typed getters do no conversion. A column whose provider type
								// differs, such as a bigint read with GetInt32, throws
								// InvalidCastException.
								RegionID = reader.GetInt32(i);
								break;
							case "dqdm":
								DQDM = reader.GetString(i);
								break;
                            case "dqmc":
                                DQMC = reader.GetString(i);
                                break;
                             case "dqmcszm":
                                DQMCSZM = reader.GetString(i);
                                break;
                            case "xzqh":
                                XZQH = reader.GetString(i);
                                break;
                            case "jjsx":
                                JJSX = reader.GetString(i);
                                break;
                            case "gmlq":
                                GMLQ = reader.GetString(i);
                                break;
                            case "bjsx":
                                BJSX = reader.GetString(i);
                                break;
                            case "sxmz":
                                SXMZ = reader.GetString(i);
                                break;
                            case "lptk":
                                LPTK = reader.GetString(i);
                                break;
                            case "zysq":
                                ZYSQ = reader.GetString(i);
                                break;
                            case "sfzdy":
                                SFZDY = reader.GetString(i);
                                break;
                            case "levelnum":
                                levelNum = reader.GetInt16(i);
                                break;
							case "ver":
								Ver = reader.GetInt64(i);
								break;
							case "updater":
								Updater = reader.GetString(i);
								break;
							case "updatetime":
								// Accepts UpdateTime stored either as text or as a real date/time
								// column. Any other field type leaves UpdateTime unchanged.
								Type fieldType = reader.GetFieldType(i);
								if (fieldType == typeof(string))
								{
									DateTime r_UpdateTime = DateTime.Now;
									// TryParse sets its out value to DateTime.MinValue on failure.
									// The fallback line therefore restores DateTime.Now, so an
									// unparsable value like "abc" becomes the current local time.
									if (!DateTime.TryParse(reader.GetString(i), out r_UpdateTime))
									{
										r_UpdateTime = DateTime.Now;
									}
									UpdateTime = r_UpdateTime;
								}
								else if (fieldType == typeof(DateTime))
								{
									// Used when the provider reports the column as DateTime, so no
									// parsing or fallback is involved.
									UpdateTime = reader.GetDateTime(i);
								}
								break;
							case "tel":
								Tel = reader.GetString(i);
								break;
							default:
								break;
						}

                    }
                }
            }
        }
        /// <summary>
        /// Converts rows in table order, one object per row through the DataRow constructor. An
        /// empty table gives an empty list, and a null table throws NullReferenceException at the
        /// Rows access.
        /// </summary>
        public static List<ModelRegionInfo> DataTableToList(DataTable table)
        {
            List<ModelRegionInfo> Results = new List<ModelRegionInfo>();
            // Every row must have all 17 columns named in LoadDataRow, or the DataRow indexer
            // throws ArgumentException for the missing column.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                Results.Add(new ModelRegionInfo(table.Rows[i]));//将DataTable中的每一行存储为一个ModelRegionInfo对象存储到List列表中
            }

            return Results;
        }
        /// <summary>
        /// Same conversion as DataTableToList, but the result raises CollectionChanged when items
        /// are later added or removed, which suits list controls that bind to it.
        /// </summary>
        public static ObservableCollection<ModelRegionInfo> DataTableToObservableCollection(DataTable table)
        {
            ObservableCollection<ModelRegionInfo> Results = new ObservableCollection<ModelRegionInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                Results.Add(new ModelRegionInfo(table.Rows[i]));//将DataTable中的每一行存储为一个ModelRegionInfo对象存储到ObservableCollection列表中
            }

            return Results;
        }
        /// <summary>
        /// Unlike LoadReader, this reads a fixed set of columns by name instead of walking the
        /// row's columns. Any column missing from the table throws, while extra columns are
        /// ignored. A null row leaves the object unchanged.
        /// </summary>
        void LoadDataRow(DataRow row)
        {
            if ((row != null))
            {
                // Each value passes through the indexer setter, so DBNull cells are skipped and
                // the rest are converted. For example, a decimal 3 in levelNum becomes short 3.
                this["RegionID"] = row["RegionID"];
                this["DQDM"] = row["DQDM"];
                this["DQMC"] = row["DQMC"];
                 this["DQMCSZM"] = row["DQMCSZM"];
                this["XZQH"] = row["XZQH"];
                this["JJSX"] = row["JJSX"];
                this["GMLQ"] = row["GMLQ"];
                this["BJSX"] = row["BJSX"];
                this["SXMZ"] = row["SXMZ"];
                this["LPTK"] = row["LPTK"];
                this["ZYSQ"] = row["ZYSQ"];
                this["SFZDY"] = row["SFZDY"];
                this["levelNum"] = row["levelNum"];
                this["Ver"] = row["Ver"];
                this["Updater"] = row["Updater"];
                this["UpdateTime"] = row["UpdateTime"];
                this["Tel"] = row["Tel"];
            }
        }
        /// <summary>
        /// 属性修改时，调用此函数来进行数据绑定。
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        private void Notify(string propertyName)
        {
            // Without subscribers nothing is raised, so objects not bound to any UI pay only this
            // null check.
            if (PropertyChanged != null)//不为空调用委托
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// 属性值修改时，对进行验证
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <param name="oldValue">属性更新之前的值</param>
        /// <param name="newValue">属性更新之后的值</param>
        /// <returns>相应合法性</returns>
        private bool Validate(string propertyName, Object oldValue, Object newValue)
        {
            // With no validator attached, every proposed value is accepted.
            bool result = true;
            if (PropertyValidate != null)
            {
                // PropertyValidate is a multicast Func. With several handlers, all of them run but
                // only the last handler's return value decides whether the value is stored.
                result = PropertyValidate(this, propertyName, oldValue, newValue);
            }
            return result;
        }
      

        #endregion
    }
}
