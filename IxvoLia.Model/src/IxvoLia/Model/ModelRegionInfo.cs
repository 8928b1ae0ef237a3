/*
 * Holds one region record as a bindable, cloneable object and fills it from constructor arguments,
 * the current row of a database reader, a DataRow, or every row of a DataTable. Most property
 * setters first ask any PropertyValidate handlers whether to accept the new value and then raise
 * PropertyChanged. RegionID does neither step. A case-insensitive string indexer maps names to
 * backing fields, converts incoming objects with Convert and skips null and DBNull. DeepClone and
 * LoadDataRow both write through that indexer, so they share its conversion rules, while
 * LoadReader reads typed values column by column. The XmlType attribute makes XmlSerializer use
 * the type name region.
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
	///ModelRegionInfo:实体类(属性申明)
	/// </summary>
    [Serializable]
    [XmlType(TypeName="region")]
	public class ModelRegionInfo : ICloneable, INotifyPropertyChanged
	{
        public ModelRegionInfo()
        { }
        #region Model
        /// <summary>
        /// Defaults to 0 until a constructor, loader or the RegionID setter assigns it.
        /// </summary>
        private int _RegionID;
        /// <summary>
        /// These older string fields start as string.Empty, so reading them on a fresh object gives
        /// "" rather than null.
        /// </summary>
        private string _DQDM = string.Empty;
        private string _DQMC = string.Empty;
        private string _DQMCSZM = string.Empty;
        private string _XZQH = string.Empty;
        private string _JJSX = string.Empty;
        private string _GMLQ = string.Empty;
        private string _BJSX = string.Empty;
        private string _SXMZ = string.Empty;
        private string _LPTK = string.Empty;
        private string _ZYSQ = string.Empty;
        private string _SFZDY = string.Empty;
        private short _LevelNum;
        private long _Ver;
        private string _Updater = string.Empty;
        /// <summary>
        /// Defaults to DateTime.MinValue, and stays there when the loaders skip a DBNull or
        /// unsupported UpdateTime column.
        /// </summary>
        private DateTime _UpdateTime;
        private string _Tel = string.Empty;
        
        /// <summary>
        /// 构造方法
        /// </summary>
        public ModelRegionInfo(int __RegionID, string __DQDM, string __DQMC, string __DQMCSZM, string __XZQH, string __JJSX, string __GMLQ, string __BJSX, string __SXMZ, string __LPTK, string __ZYSQ, string __SFZDY, short __LevelNum, long __Ver, string __Updater, DateTime __UpdateTime, string __Tel)
        {
 		// Assigning through the properties runs Validate and Notify, but no handler can be
 		// attached while a constructor runs, so every argument is stored as given, null strings
 		// included. SQSZ, SDPKX, DQHB, QHSX, EDUC, PROV, CITY and COUN are not parameters of
 		// either overload and stay null.
 		this.RegionID=__RegionID;
 		this.DQDM=__DQDM;
 		this.DQMC=__DQMC;
 		this.DQMCSZM=__DQMCSZM;
 		this.XZQH=__XZQH;
 		this.JJSX=__JJSX;
 		this.GMLQ=__GMLQ;
 		this.BJSX=__BJSX;
 		this.SXMZ=__SXMZ;
 		this.LPTK=__LPTK;
 		this.ZYSQ=__ZYSQ;
 		this.SFZDY=__SFZDY;
 		// The short parameter goes through the lowercase levelNum property, which is the name
 		// reported to validators and listeners.
 		this.levelNum=__LevelNum;
 		this.Ver=__Ver;
 		this.Updater=__Updater;
 		this.UpdateTime=__UpdateTime;
 		this.Tel=__Tel;

        }
        /// <summary>
        /// Same as the constructor above, but without RegionID, which stays 0.
        /// </summary>
        public ModelRegionInfo(string __DQDM, string __DQMC, string __DQMCSZM, string __XZQH, string __JJSX, string __GMLQ, string __BJSX, string __SXMZ, string __LPTK, string __ZYSQ, string __SFZDY, short __LevelNum, long __Ver, string __Updater, DateTime __UpdateTime, string __Tel)
        {
 		this.DQDM=__DQDM;
 		this.DQMC=__DQMC;
 		this.DQMCSZM=__DQMCSZM;
 		this.XZQH=__XZQH;
 		this.JJSX=__JJSX;
 		this.GMLQ=__GMLQ;
 		this.BJSX=__BJSX;
 		this.SXMZ=__SXMZ;
 		this.LPTK=__LPTK;
 		this.ZYSQ=__ZYSQ;
 		this.SFZDY=__SFZDY;
 		this.levelNum=__LevelNum;
 		this.Ver=__Ver;
 		this.Updater=__Updater;
 		this.UpdateTime=__UpdateTime;
 		this.Tel=__Tel;

        }
        //基于Reader的构造函数
        public ModelRegionInfo(System.Data.Common.DbDataReader reader)
            : this()
        {
            // The parameterless constructor adds nothing, but the field initializers have already
            // run, so unread columns keep the defaults shown above.
            LoadReader(reader);
        }
        //基于DataRow的构造函数
        public ModelRegionInfo(DataRow row)
            : this()
        {
            // A null row is accepted and yields an object with only default values.
            LoadDataRow(row);
        }
        //所有属性的集
        static string[] _Properties = new string[]
        {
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
"Tel",
"EDUC",
"PROV",
"CITY",
"COUN",
        };
        
        /// <summary>
        ///  所有属性名
        /// </summary>
        public static string[] Properties
        {
            // Each of the 21 names is accepted by the indexer. The indexer also accepts SQSZ,
            // SDPKX, DQHB and QHSX, which are not listed, so code that loops over this array
            // reaches only the listed fields.
            get { return ModelRegionInfo._Properties; }
        }
        /// <summary>
        /// Same as Properties minus RegionID. Per its summary, these are the data fields other than
        /// RegionID.
        /// </summary>
        static string[] filedsToInsert = new string[]
        {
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
"Tel",
"EDUC",
"PROV",
"CITY",
"COUN",
        };
        /// <summary>
        ///  除RegionID外的数据字段
        /// </summary>
        public static string[] FiledsToInsert
        {
            // Returns the shared 20-name array itself, so an element changed by one caller is seen
            // by every caller.
            get { return ModelRegionInfo.filedsToInsert; }
        }
        /// <summary>
        /// 区域ID
        /// </summary>
        public int RegionID
        {
            // This setter skips Validate and Notify, so a handler can neither veto nor observe a
            // RegionID change, including changes made by the indexer or the loaders.
            set { _RegionID = value; }
            get { return _RegionID; }
        }
        public string DQDM
        {
            set
            {
                // A null value reaches Validate and can be stored here. Only the indexer filters
                // null out before calling this setter.
                if (Validate("DQDM", _DQDM, value))
                {
                    _DQDM = value;
                }
                Notify("DQDM");
            }
            get { return _DQDM; }
        }
        public string DQMC
        {
            set
            {
                if (Validate("DQMC", _DQMC, value))
                {
                    _DQMC = value;
                }
                Notify("DQMC");
            }
            get { return _DQMC; }
        }
        public string DQMCSZM
        {
            set
            {
                if (Validate("DQMCSZM", _DQMCSZM, value))
                {
                    _DQMCSZM = value;
                }
                Notify("DQMCSZM");
            }
            get { return _DQMCSZM; }
        }
        public string XZQH
        {
            set
            {
                if (Validate("XZQH", _XZQH, value))
                {
                    _XZQH = value;
                }
                Notify("XZQH");
            }
            get { return _XZQH; }
        }
        public string JJSX
        {
            set
            {
                if (Validate("JJSX", _JJSX, value))
                {
                    _JJSX = value;
                }
                Notify("JJSX");
            }
            get { return _JJSX; }
        }
        public string GMLQ
        {
            set
            {
                if (Validate("GMLQ", _GMLQ, value))
                {
                    _GMLQ = value;
                }
                Notify("GMLQ");
            }
            get { return _GMLQ; }
        }
        public string BJSX
        {
            set
            {
                if (Validate("BJSX", _BJSX, value))
                {
                    _BJSX = value;
                }
                Notify("BJSX");
            }
            get { return _BJSX; }
        }
        public string SXMZ
        {
            set
            {
                if (Validate("SXMZ", _SXMZ, value))
                {
                    _SXMZ = value;
                }
                Notify("SXMZ");
            }
            get { return _SXMZ; }
        }
        /// <summary>
        /// Unlike the older string fields, this backing field starts as null, and so do _SDPKX,
        /// _DQHB and _QHSX.
        /// </summary>
        private string _SQSZ;
        /// <summary>
        /// 三区三州（Year_2020_Rep 的 regioninfo 列）
        /// </summary>
        public string SQSZ
        {
            set
            {
                if (Validate("SQSZ", _SQSZ, value))
                {
                    _SQSZ = value;
                }
                Notify("SQSZ");
            }
            get { return _SQSZ; }
        }
        private string _SDPKX;
        /// <summary>
        /// 深度贫困县（Year_2020_Rep 的 regioninfo 列）
        /// </summary>
        public string SDPKX
        {
            set
            {
                if (Validate("SDPKX", _SDPKX, value))
                {
                    _SDPKX = value;
                }
                Notify("SDPKX");
            }
            get { return _SDPKX; }
        }
        private string _DQHB;
        /// <summary>
        /// 地区合并（Year_2020_Rep 的 regioninfo 列）
        /// </summary>
        public string DQHB
        {
            set
            {
                if (Validate("DQHB", _DQHB, value))
                {
                    _DQHB = value;
                }
                Notify("DQHB");
            }
            get { return _DQHB; }
        }
        private string _QHSX;
        /// <summary>
        /// 区划属性（Year_2020_Rep 的 regioninfo 列）
        /// </summary>
        public string QHSX
        {
            set
            {
                if (Validate("QHSX", _QHSX, value))
                {
                    _QHSX = value;
                }
                Notify("QHSX");
            }
            get { return _QHSX; }
        }
        public string LPTK
        {
            set
            {
                if (Validate("LPTK", _LPTK, value))
                {
                    _LPTK = value;
                }
                Notify("LPTK");
            }
            get { return _LPTK; }
        }
        public string ZYSQ
        {
            set
            {
                if (Validate("ZYSQ", _ZYSQ, value))
                {
                    _ZYSQ = value;
                }
                Notify("ZYSQ");
            }
            get { return _ZYSQ; }
        }
        public string SFZDY
        {
            set
            {
                if (Validate("SFZDY", _SFZDY, value))
                {
                    _SFZDY = value;
                }
                Notify("SFZDY");
            }
            get { return _SFZDY; }
        }
        /// <summary>
        /// The lowercase name is the one passed to Validate and Notify and listed in Properties.
        /// Listeners must match "levelNum" exactly, not "LevelNum".
        /// </summary>
        public short levelNum
        {
            set
            {
                // The short values are boxed before they reach the handler, so a handler should
                // compare them with Equals, not with reference equality on the two objects.
                if (Validate("levelNum", _LevelNum, value))
                {
                    _LevelNum = value;
                }
                Notify("levelNum");
            }
            get { return _LevelNum; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        public long Ver
        {
            // Like the other string setters, this notifies even when the edit is vetoed.
            set
            {
                if (Validate("Ver", _Ver, value))
                {
                    // Stored only when Validate allows it. A rejected value leaves the previous
                    // version number in place.
                    _Ver = value;
                }
                Notify("Ver");
            }
            get { return _Ver; }
        }
        public string Updater
        {
            set
            {
                if (Validate("Updater", _Updater, value))
                {
                    _Updater = value;
                }
                Notify("Updater");
            }
            get { return _Updater; }
        }
        public DateTime UpdateTime
        {
            set
            {
                // The handler receives both DateTime values boxed. A vetoed edit keeps the old
                // time.
                if (Validate("UpdateTime", _UpdateTime, value))
                {
                    _UpdateTime = value;
                }
                Notify("UpdateTime");
            }
            get { return _UpdateTime; }
        }
        public string Tel
        {
            set
            {
                if (Validate("Tel", _Tel, value))
                {
                    _Tel = value;
                }
                Notify("Tel");
            }
            get { return _Tel; }
        }
        /// <summary>
        /// Starts as null, so the first Validate call for EDUC sees null as the old value. The same
        /// holds for PROV, CITY and COUN.
        /// </summary>
        private string _EDUC;
        public string EDUC
        {
            // Unlike the earlier properties, EDUC, PROV, CITY and COUN raise PropertyChanged only
            // when the edit is accepted. A veto stays silent.
            set
            {
                if (Validate("EDUC", this._EDUC, value))
                {
                    this._EDUC = value;
                    Notify("EDUC");
                }
            }
            get { return _EDUC; }
        }
        /// <summary>
        /// 省份
        /// </summary>
        private string _PROV;
        public string PROV
        {
            set
            {
                if (Validate("PROV", this._PROV, value))
                {
                    this._PROV = value;
                    Notify("PROV");
                }
            }
            get { return _PROV; }
        }
        /// <summary>
        /// 市
        /// </summary>
        private string _CITY;
        public string CITY
        {
            set
            {
                if (Validate("CITY", this._CITY, value))
                {
                    this._CITY = value;
                    Notify("CITY");
                }
            }
            get { return _CITY; }
        }
        /// <summary>
        /// 县
        /// </summary>
        private string _COUN;
        public string COUN
        {
            set
            {
                if (Validate("COUN", this._COUN, value))
                {
                    this._COUN = value;
                    Notify("COUN");
                }
            }
            get { return _COUN; }
        }
        private bool _IsChecked;
        /// <summary>
        /// Raised through Notify with the exact name strings used in the setters, such as
        /// "levelNum".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Validate raises this before the field is written. Properties that are vetoed keep the
        /// old value, and RegionID never raises it.
        /// </summary>
        public event Func<object, string, object, object, bool> PropertyValidate;
        /// <summary>
        ///选择
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            // Here IsChecked is vetoable under the name "IsChecked". In ModelLsgxdmInfo it is not.
            set
            {
                // The old and new flags arrive boxed as bool. DeepClone sets IsChecked directly
                // because the indexer has no case for it.
                if (Validate("IsChecked", _IsChecked, value))
                    _IsChecked = value;
                Notify("IsChecked");
            }
        }
        /// <summary>
        /// 类索引（按属性名读写属性值，不区分大小写）
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                object value = null;

                // A null or empty name skips lowering and matches no case, so the getter returns
                // null.
                if (!String.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();

                switch (PropertyName)
                {

                    case "regionid":
                        // The getter returns boxed values. Callers must unbox to the exact type,
                        // so casting the boxed short from levelNum to int throws
                        // InvalidCastException.
                        value = this._RegionID;
                        break;
                    case "dqdm":
                        value = this._DQDM;
                        break;
                    case "dqmc":
                        value = this._DQMC;
                        break;
                    case "dqmcszm":
                        value = this._DQMCSZM;
                        break;
                    case "xzqh":
                        value = this._XZQH;
                        break;
                    case "jjsx":
                        value = this._JJSX;
                        break;
                    case "gmlq":
                        value = this._GMLQ;
                        break;
                    case "bjsx":
                        value = this._BJSX;
                        break;
                    case "sxmz":
                        value = this._SXMZ;
                        break;
                    case "sqsz":
                        value = this._SQSZ;
                        break;
                    case "sdpkx":
                        value = this._SDPKX;
                        break;
                    case "dqhb":
                        value = this._DQHB;
                        break;
                    case "qhsx":
                        value = this._QHSX;
                        break;
                    case "lptk":
                        value = this._LPTK;
                        break;
                    case "zysq":
                        value = this._ZYSQ;
                        break;
                    case "sfzdy":
                        value = this._SFZDY;
                        break;
                    case "levelnum":
                        value = this._LevelNum;
                        break;
                    case "ver":
                        value = this._Ver;
                        break;
                    case "updater":
                        value = this._Updater;
                        break;
                    case "updatetime":
                        value = this._UpdateTime;
                        break;
                    case "tel":
                        value = this._Tel;
                        break;
                    case "educ":
                        value = this._EDUC;
                        break;
                    case "prov":
                        value = this._PROV;
                        break;
                    case "city":
                        value = this._CITY;
                        break;
                    case "coun":
                        value = this._COUN;
                        break;

                }
                // Null means either an unknown name or a field that is still null, such as EDUC on
                // a fresh object, so callers cannot tell the two apart.
                return value;
            }
            set
            {
                // Null and DBNull are ignored, so the indexer can never clear a field, including
                // setting EDUC back to null. Unknown names are ignored too.
                if (value != null && value != System.DBNull.Value)
                {
                    // Lowercasing makes "DQDM", "dqdm" and "DqDm" all reach the same case.
                    if (!String.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();

                    switch (PropertyName)
                    {

                        case "regionid":
                            // Strings are parsed and fractional numbers are rounded to even. For
                            // example, "12" gives 12 and 2.5 gives 2. A value above Int32.MaxValue
                            // throws OverflowException.
                            this.RegionID = Convert.ToInt32(value);
                            break;

                        case "dqdm":
                            // Non-string values are turned into text with Convert.ToString. For
                            // example, the integer 5 becomes "5".
                            this.DQDM = Convert.ToString(value);
                            break;

                        case "dqmc":
                            this.DQMC = Convert.ToString(value);
                            break;

                        case "dqmcszm":
                            this.DQMCSZM = Convert.ToString(value);
                            break;

                        case "xzqh":
                            this.XZQH = Convert.ToString(value);
                            break;

                        case "jjsx":
                            this.JJSX = Convert.ToString(value);
                            break;

                        case "gmlq":
                            this.GMLQ = Convert.ToString(value);
                            break;

                        case "bjsx":
                            this.BJSX = Convert.ToString(value);
                            break;

                        case "sxmz":
                            this.SXMZ = Convert.ToString(value);
                            break;

                        case "sqsz":
                            this.SQSZ = Convert.ToString(value);
                            break;

                        case "sdpkx":
                            this.SDPKX = Convert.ToString(value);
                            break;

                        case "dqhb":
                            this.DQHB = Convert.ToString(value);
                            break;

                        case "qhsx":
                            this.QHSX = Convert.ToString(value);
                            break;

                        case "lptk":
                            this.LPTK = Convert.ToString(value);
                            break;

                        case "zysq":
                            this.ZYSQ = Convert.ToString(value);
                            break;

                        case "sfzdy":
                            this.SFZDY = Convert.ToString(value);
                            break;

                        case "levelnum":
                            // Values outside the Int16 range throw OverflowException. For example,
                            // 70000 fails.
                            this.levelNum = Convert.ToInt16(value);
                            break;

                        case "ver":
                            // Accepts any numeric or numeric text value that fits in a long. For
                            // example, "42" gives 42.
                            this.Ver = Convert.ToInt64(value);
                            break;

                        case "updater":
                            this.Updater = Convert.ToString(value);
                            break;

                        case "updatetime":
                            // Convert.ToDateTime parses strings with the current culture.
                            // Unparseable text throws FormatException.
                            this.UpdateTime = Convert.ToDateTime(value);
                            break;

                        case "tel":
                            this.Tel = Convert.ToString(value);
                            break;
                        case "educ":
                            this.EDUC = Convert.ToString(value);
                            break;

                        case "prov":
                            this.PROV = Convert.ToString(value);
                            break;

                        case "city":
                            this.CITY = Convert.ToString(value);
                            break;

                        case "coun":
                            this.COUN = Convert.ToString(value);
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
        public ModelRegionInfo DeepClone()
        {
            // The new object has no handlers attached, so every value written below passes
            // validation and raises no notification.
            ModelRegionInfo info = new ModelRegionInfo();

            // Values go through the indexer, so each is boxed and converted back to its field
            // type. For example, RegionID 7 is boxed as int and Convert.ToInt32 returns 7.
            info["RegionID"] = this._RegionID;

            info["DQDM"] = this._DQDM;

            info["DQMC"] = this._DQMC;

            info["DQMCSZM"] = this._DQMCSZM;

            info["XZQH"] = this._XZQH;

            info["JJSX"] = this._JJSX;

            info["GMLQ"] = this._GMLQ;

            info["BJSX"] = this._BJSX;

            info["SXMZ"] = this._SXMZ;

            info["LPTK"] = this._LPTK;

            info["ZYSQ"] = this._ZYSQ;

            info["SFZDY"] = this._SFZDY;

            info["levelNum"] = this._LevelNum;

            info["Ver"] = this._Ver;

            info["Updater"] = this._Updater;

            // Convert.ToDateTime returns a DateTime argument unchanged, so the copied time matches
            // exactly.
            info["UpdateTime"] = this._UpdateTime;

            info["Tel"] = this._Tel;
            // Set through the property because the indexer has no IsChecked case.
            info.IsChecked = this._IsChecked;
            // When _EDUC is null, the indexer ignores the write and the copy keeps its own null,
            // which gives the same result.
            info["EDUC"] = this._EDUC;
            info["PROV"] = this._PROV;
            info["CITY"] = this._CITY;
            info["COUN"] = this._COUN;


            return info;
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// 从DataReader的当前行读取各字段值
        /// </summary>
        void LoadReader(System.Data.Common.DbDataReader reader)
        {
            // With a null or closed reader nothing is read and the object keeps its defaults. The
            // caller must already have moved the reader onto a row.
            if (reader != null && (!reader.IsClosed))
            {
                // Every column of the current row is visited. Columns this class does not know are
                // ignored, and missing ones leave defaults, unlike LoadDataRow, which needs all
                // 21.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Skipping DBNull keeps field defaults: empty strings, 0, null for EDUC
                    // through COUN, and DateTime.MinValue for UpdateTime.
                    if (reader.IsDBNull(i))
                    {   // 如果数值为 dbnull ，则不赋值，保持默认值
                        continue;
                    }

                    // If two columns share a name apart from case, the later column is read last
                    // and its value wins.
                    string name = reader.GetName(i).ToLower();
                    switch (name)
                    {
                        case "regionid":
                            // The typed getters throw InvalidCastException when the column type
                            // differs. For example, a 64-bit RegionID column fails in GetInt32.
                            this.RegionID = reader.GetInt32(i);
                            break;
                        case "dqdm":
                            // GetString requires a text column. For example, a numeric DQDM column
                            // throws InvalidCastException here.
                            this.DQDM = reader.GetString(i);
                            break;
                        case "dqmc":
                            this.DQMC = reader.GetString(i);
                            break;
                        case "dqmcszm":
                            this.DQMCSZM = reader.GetString(i);
                            break;
                        case "xzqh":
                            this.XZQH = reader.GetString(i);
                            break;
                        case "jjsx":
                            this.JJSX = reader.GetString(i);
                            break;
                        case "gmlq":
                            this.GMLQ = reader.GetString(i);
                            break;
                        case "bjsx":
                            this.BJSX = reader.GetString(i);
                            break;
                        case "sxmz":
                            this.SXMZ = reader.GetString(i);
                            break;
                        case "sqsz":
                            // Convert.ToString on GetValue accepts any column type. For example,
                            // an integer 1 is stored as "1". SDPKX, DQHB and QHSX follow the same
                            // rule.
                            this.SQSZ = Convert.ToString(reader.GetValue(i));
                            break;
                        case "sdpkx":
                            this.SDPKX = Convert.ToString(reader.GetValue(i));
                            break;
                        case "dqhb":
                            this.DQHB = Convert.ToString(reader.GetValue(i));
                            break;
                        case "qhsx":
                            this.QHSX = Convert.ToString(reader.GetValue(i));
                            break;
                        case "lptk":
                            this.LPTK = reader.GetString(i);
                            break;
                        case "zysq":
                            this.ZYSQ = reader.GetString(i);
                            break;
                        case "sfzdy":
                            this.SFZDY = reader.GetString(i);
                            break;
                        case "levelnum":
                            // GetInt16 needs a 16-bit integer column. A 32-bit column throws
                            // InvalidCastException instead of narrowing.
                            this.levelNum = reader.GetInt16(i);
                            break;
                        case "ver":
                            // GetInt64 needs a 64-bit integer column.
                            this.Ver = reader.GetInt64(i);
                            break;
                        case "updater":
                            this.Updater = reader.GetString(i);
                            break;
                        case "updatetime":
                            // A text column that does not parse becomes the current local time,
                            // not MinValue. Any type other than string or DateTime leaves
                            // UpdateTime unchanged.
                            System.Type typetime = reader.GetFieldType(i);
                            if (typetime == typeof(string))
                            {
                                DateTime dtvalue = DateTime.Now;
                                // DateTime.TryParse uses the current culture and sets dtvalue to
                                // MinValue when it fails. That is why the next step assigns Now
                                // again. For example, "abc" ends as the current time.
                                if (!DateTime.TryParse(reader.GetString(i), out dtvalue))
                                {
                                    dtvalue = DateTime.Now;
                                }
                                // The value goes through the setter, so a PropertyValidate handler
                                // attached before loading can still reject it.
                                this.UpdateTime = dtvalue;
                            }
                            else if (typetime == typeof(DateTime))
                            {
                                this.UpdateTime = reader.GetDateTime(i);
                            }
                            break;
                        case "tel":
                            this.Tel = reader.GetString(i);
                            break;
                        case "educ":
                            // EDUC, PROV, CITY and COUN also need text columns. Their setters
                            // notify only when the value is accepted.
                            this.EDUC = reader.GetString(i);
                            break;
                        case "prov":
                            this.PROV = reader.GetString(i);
                            break;
                        case "city":
                            this.CITY = reader.GetString(i);
                            break;
                        case "coun":
                            this.COUN = reader.GetString(i);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 用DataTable构造实体对象列表
        /// </summary>
        public static List<ModelRegionInfo> DataTableToList(DataTable table)
        {
            // An empty table gives an empty list. A null table throws NullReferenceException.
            List<ModelRegionInfo> myList = new List<ModelRegionInfo>();
            // Each row becomes an independent object through the DataRow constructor, and list
            // order follows row order.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myList.Add(new ModelRegionInfo(table.Rows[i]));
            }
            return myList;
        }
        public static System.Collections.ObjectModel.ObservableCollection<ModelRegionInfo> DataTableToObservableCollection(DataTable table)
        {
            // The same conversion as DataTableToList but collected into an ObservableCollection. A
            // null table again throws NullReferenceException.
            System.Collections.ObjectModel.ObservableCollection<ModelRegionInfo> myCollection = new System.Collections.ObjectModel.ObservableCollection<ModelRegionInfo>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                myCollection.Add(new ModelRegionInfo(table.Rows[i]));
            }
            return myCollection;
        }

        /// <summary>
        /// The row's table must contain all 21 columns, including EDUC, PROV, CITY and COUN, or the
        /// DataRow indexer throws ArgumentException. A query missing one of them cannot be loaded
        /// this way.
        /// </summary>
        private void LoadDataRow(DataRow row)
        {
            // A null row is skipped silently and leaves every field at its default.
            if (row != null)
            {
                // The indexer converts whatever type the column holds, so an Int64 or decimal
                // RegionID column is accepted as long as the value fits in an int.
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
                // The column name is matched by the DataRow indexer, while this indexer lowercases
                // the name before matching its case.
                this["levelNum"] = row["levelNum"];
                this["Ver"] = row["Ver"];
                this["Updater"] = row["Updater"];
                // A string value goes through Convert.ToDateTime and throws if it cannot be
                // parsed. LoadReader instead falls back to the current time.
                this["UpdateTime"] = row["UpdateTime"];
                this["Tel"] = row["Tel"];
                // A DBNull EDUC cell is skipped by the indexer, so EDUC stays null. PROV, CITY and
                // COUN behave the same.
                this["EDUC"] = row["EDUC"];
                this["PROV"] = row["PROV"];
                this["CITY"] = row["CITY"];
                this["COUN"] = row["COUN"];
            }
        }
        #endregion

        #region 扩展PropertyChanged方法


        /// <summary>
        /// Every setter except RegionID's calls this, and most call it whether or not Validate
        /// accepted the value.
        /// </summary>
        void Notify(string propertyName)
        {
            // With no subscribers nothing happens. Otherwise listeners receive the name string
            // exactly as the setter passed it.
            if (this.PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 属性验证。在每次修改属性前被调用。如果不希望修改，返回false
        /// </summary>
        bool Validate(string propertyName, object oldValue, object newValue)
        {
            // With several handlers attached, only the last handler's return value decides the
            // edit.
            return this.PropertyValidate == null ? true : this.PropertyValidate(this, propertyName, oldValue, newValue);
        }
        #endregion

	}
}
