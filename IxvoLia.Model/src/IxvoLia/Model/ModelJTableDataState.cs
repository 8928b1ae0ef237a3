/*
 * Holds one reporting-state row: DWDM and DQDM codes, DWOption, State, DataValid, the
 * NullDescription text, ZXXCFMode and ZXXCFExtend, TBR, FZR and TEL, UpdateTime and Version. It
 * loads from a DbDataReader by column name or from a DataRow through the string indexer, which
 * converts each value and passes it to the property setters. Apart from DWDM, each setter asks the
 * optional PropertyValidate handler before storing and raises PropertyChanged afterwards. Version
 * stands apart: it is absent from Properties and the constructors, and optional when loading from
 * a DataRow.
 */
namespace IxvoLia.Model 
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Windows.Resources;
	using System.Windows;
	
	[Serializable]
	public partial class ModelJTableDataState : ICloneable, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Called as (sender, property name, old value, new value); false keeps the old value, and
		/// with several subscribers only the last handler's result counts.
		/// </summary>
		public event Func<object, string, object, object, bool> PropertyValidate;
		
		/// <summary>
		/// Lists twelve names, matching the first full constructor's parameter order; Version is
		/// not included even though the indexer, DeepClone and both loaders handle it.
		/// </summary>
		private static string[] _Properties = new string[]{"DWDM", "DWOption", "DQDM", "State", "DataValid", "NullDescription", "ZXXCFMode", "ZXXCFExtend", "TBR", "FZR", "TEL", "UpdateTime"};
		public static string[] Properties
		{
			get{return _Properties;}
		}
		
		private string _DWDM= string.Empty;
		/// <summary>
		///  16位DWDM=中华人民共和国国家标准GB/T 2260-2007
		/// </summary>
		public string DWDM
		{
			get{return _DWDM;}
			// DWDM's setter skips Validate and Notify, so it can't be vetoed and changes to it are
			// not announced.
			set{_DWDM = value;}
		}
		
		private sbyte _DWOption;
		/// <summary>
		///  SHORT 填报向导DWOption表
		/// </summary>
		public sbyte DWOption
		{
			get{return _DWOption;}
			// sbyte holds -128 to 127. Like every setter below, this stores only when Validate
			// returns true but raises PropertyChanged in both cases.
			set{if( Validate("DWOption",_DWOption, value)){_DWOption = value;}
				Notify("DWOption");}
		}
		
		private string _DQDM= string.Empty;
		/// <summary>
		///  SHORT 地区代码=中华人民共和国国家标准GB/T 2260-2007
		/// </summary>
		public string DQDM
		{
			get{return _DQDM;}
			set{if( Validate("DQDM",_DQDM, value)){_DQDM = value;}
				Notify("DQDM");}
		}
		
		private sbyte _State;
		/// <summary>
		///  SHORT 0：未开始；1：填报中；2：填报中；3：填报完成；
		/// </summary>
		public sbyte State
		{
			get{return _State;}
			set{if( Validate("State",_State, value)){_State = value;}
				Notify("State");}
		}
		
		private sbyte _DataValid;
		/// <summary>
		///  SHORT 0：没做校验；1：通过校验；
		/// </summary>
		public sbyte DataValid
		{
			get{return _DataValid;}
			set{if( Validate("DataValid",_DataValid, value)){_DataValid = value;}
				Notify("DataValid");}
		}
		
		private string _NullDescription= string.Empty;
		/// <summary>
		///  SHORT 缺数描述，中间用|隔开
		/// </summary>
		public string NullDescription
		{
			get{return _NullDescription;}
			set{if( Validate("NullDescription",_NullDescription, value)){_NullDescription = value;}
				Notify("NullDescription");}
		}
		
		private sbyte _ZXXCFMode;
		/// <summary>
		///  SHORT 问题缺数模式。0：未标注；1：无问题；2：问题；3：缺数；
		/// </summary>
		public sbyte ZXXCFMode
		{
			get{return _ZXXCFMode;}
			set{if( Validate("ZXXCFMode",_ZXXCFMode, value)){_ZXXCFMode = value;}
				Notify("ZXXCFMode");}
		}
		
		private string _ZXXCFExtend= string.Empty;
		/// <summary>
		///  SHORT 如果是问题缺数模式，登录标注原因
		/// </summary>
		public string ZXXCFExtend
		{
			get{return _ZXXCFExtend;}
			set{if( Validate("ZXXCFExtend",_ZXXCFExtend, value)){_ZXXCFExtend = value;}
				Notify("ZXXCFExtend");}
		}
		
		private string _TBR= string.Empty;
		public string TBR
		{
			get{return _TBR;}
			set{if( Validate("TBR",_TBR, value)){_TBR = value;}
				Notify("TBR");}
		}
		
		private string _FZR= string.Empty;
		public string FZR
		{
			get{return _FZR;}
			set{if( Validate("FZR",_FZR, value)){_FZR = value;}
				Notify("FZR");}
		}
		
		private string _TEL= string.Empty;
		public string TEL
		{
			get{return _TEL;}
			set{if( Validate("TEL",_TEL, value)){_TEL = value;}
				Notify("TEL");}
		}
		
		/// <summary>
		/// Defaults to DateTime.MinValue until something sets it.
		/// </summary>
		private DateTime _UpdateTime;
		public DateTime UpdateTime
		{
			get{return _UpdateTime;}
			set{if( Validate("UpdateTime",_UpdateTime, value)){_UpdateTime = value;}
				Notify("UpdateTime");}
		}
		
		private string _Version= string.Empty;
		/// <summary>
		/// 数据版本（Year_2017_Rep 的 jtable_data_state 列）
		/// </summary>
		public string Version
		{
			get{return _Version;}
			set{if( Validate("Version",_Version, value)){_Version = value;}
				Notify("Version");}
		}
		
		public object this[string PropertyName]
		{
			get
			{
				object value = null;
				// Lookup ignores case; a null, empty or unknown name returns null. The byte-sized
				// fields come back as boxed sbyte, UpdateTime as a boxed DateTime.
				if(!string.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();
				switch(PropertyName)
				{
					case "dwdm": value = _DWDM; break;
					case "dwoption": value = _DWOption; break;
					case "dqdm": value = _DQDM; break;
					case "state": value = _State; break;
					case "datavalid": value = _DataValid; break;
					case "nulldescription": value = _NullDescription; break;
					case "zxxcfmode": value = _ZXXCFMode; break;
					case "zxxcfextend": value = _ZXXCFExtend; break;
					case "tbr": value = _TBR; break;
					case "fzr": value = _FZR; break;
					case "tel": value = _TEL; break;
					case "updatetime": value = _UpdateTime; break;
					case "version": value = _Version; break;

				}
				return value;
			}
			set
			{
				// Null and DBNull leave the current value. Convert.ToSByte accepts e.g. the short
				// 3 or the string "3", but throws OverflowException for 200 and FormatException
				// for non-numeric text; Convert.ToDateTime parses strings using the current
				// culture.
				if(value == null || value == DBNull.Value) return;
				if(!string.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();
				switch(PropertyName)
				{
					case "dwdm": DWDM = Convert.ToString(value);  break;
					case "dwoption": DWOption = Convert.ToSByte(value);  break;
					case "dqdm": DQDM = Convert.ToString(value);  break;
					case "state": State = Convert.ToSByte(value);  break;
					case "datavalid": DataValid = Convert.ToSByte(value);  break;
					case "nulldescription": NullDescription = Convert.ToString(value);  break;
					case "zxxcfmode": ZXXCFMode = Convert.ToSByte(value);  break;
					case "zxxcfextend": ZXXCFExtend = Convert.ToString(value);  break;
					case "tbr": TBR = Convert.ToString(value);  break;
					case "fzr": FZR = Convert.ToString(value);  break;
					case "tel": TEL = Convert.ToString(value);  break;
					case "updatetime": UpdateTime = Convert.ToDateTime(value);  break;
					case "version": Version = Convert.ToString(value);  break;
				}
			}
		}
		
		public object Clone()
		{
			return this.DeepClone();
		}
		
		public ModelJTableDataState DeepClone()
		{
			// Copies all thirteen values, Version included, through the setters; the copy has no
			// PropertyValidate subscriber, so nothing is rejected, and it starts without the
			// original's event subscribers.
			return new ModelJTableDataState
			{
				DWDM = _DWDM,
				DWOption = _DWOption,
				DQDM = _DQDM,
				State = _State,
				DataValid = _DataValid,
				NullDescription = _NullDescription,
				ZXXCFMode = _ZXXCFMode,
				ZXXCFExtend = _ZXXCFExtend,
				TBR = _TBR,
				FZR = _FZR,
				TEL = _TEL,
				UpdateTime = _UpdateTime,
				Version = _Version,
			};
		}
		
		public ModelJTableDataState()
		{
		}
		
		public ModelJTableDataState(string __DWDM, sbyte __DWOption, string __DQDM, sbyte __State, sbyte __DataValid, string __NullDescription, sbyte __ZXXCFMode, string __ZXXCFExtend, string __TBR, string __FZR, string __TEL, DateTime __UpdateTime)
		{
			// Neither constructor takes Version, which stays string.Empty; the shorter one below
			// also leaves DWDM empty. No handler exists yet, so Validate passes for every
			// argument.
			this.DWDM = __DWDM;
			this.DWOption = __DWOption;
			this.DQDM = __DQDM;
			this.State = __State;
			this.DataValid = __DataValid;
			this.NullDescription = __NullDescription;
			this.ZXXCFMode = __ZXXCFMode;
			this.ZXXCFExtend = __ZXXCFExtend;
			this.TBR = __TBR;
			this.FZR = __FZR;
			this.TEL = __TEL;
			this.UpdateTime = __UpdateTime;
		}

		public ModelJTableDataState(sbyte __DWOption, string __DQDM, sbyte __State, sbyte __DataValid, string __NullDescription, sbyte __ZXXCFMode, string __ZXXCFExtend, string __TBR, string __FZR, string __TEL, DateTime __UpdateTime)
		{
			this.DWOption = __DWOption;
			this.DQDM = __DQDM;
			this.State = __State;
			this.DataValid = __DataValid;
			this.NullDescription = __NullDescription;
			this.ZXXCFMode = __ZXXCFMode;
			this.ZXXCFExtend = __ZXXCFExtend;
			this.TBR = __TBR;
			this.FZR = __FZR;
			this.TEL = __TEL;
			this.UpdateTime = __UpdateTime;
		}

		public ModelJTableDataState(DbDataReader reader)
			: this()
		{
			LoadReader(reader);
		}

		public ModelJTableDataState(DataRow row)
			: this()
		{
			LoadDataRow(row);
		}

		private void LoadReader(DbDataReader reader)
		{
			// A null or closed reader leaves all defaults; columns match by lower-cased name,
			// unmatched names are skipped, and DBNull cells are skipped before any typed getter
			// runs.
			if(reader!=null && !reader.IsClosed)
			{
				for(var i = 0; i<reader.FieldCount; i++)
				{
					if(reader.IsDBNull(i)) continue;
					var name = reader.GetName(i).ToLower();
					switch(name)
					{
					case "dwdm":
						this.DWDM = reader.GetString(i);
						break;
					case "dwoption":
						// The byte-sized fields are read with GetInt16 and narrowed by a cast, so
						// their columns are expected to hold 16-bit integers; in an unchecked
						// context the cast keeps only the low eight bits of a value outside -128
						// to 127.
						this.DWOption = (sbyte)reader.GetInt16(i);
						break;
					case "dqdm":
						this.DQDM = reader.GetString(i);
						break;
					case "state":
						this.State = (sbyte)reader.GetInt16(i);
						break;
					case "datavalid":
						this.DataValid = (sbyte)reader.GetInt16(i);
						break;
					case "nulldescription":
						this.NullDescription = reader.GetString(i);
						break;
					case "zxxcfmode":
						this.ZXXCFMode = (sbyte)reader.GetInt16(i);
						break;
					case "zxxcfextend":
						this.ZXXCFExtend = reader.GetString(i);
						break;
					case "tbr":
						this.TBR = reader.GetString(i);
						break;
					case "fzr":
						this.FZR = reader.GetString(i);
						break;
					case "tel":
						this.TEL = reader.GetString(i);
						break;
					case "updatetime":
						// UpdateTime accepts either a text column or a date column; for any other
						// column type this case does nothing and UpdateTime keeps its default.
						Type ofs = reader.GetFieldType(i);
						if(ofs == typeof(string))
						{
							DateTime d = DateTime.Now;
							// TryParse sets d to DateTime.MinValue when it fails, so the fallback
							// has to be assigned after the call: the text "abc" yields the current
							// time, while text that parses is used as is.
							if(!DateTime.TryParse(reader.GetString(i), out d)) d = DateTime.Now;
							this.UpdateTime = d;
						}
						else if(ofs == typeof(DateTime)) {
							this.UpdateTime = reader.GetDateTime(i);
						}
						break;
					case "version":
						// GetValue with Convert.ToString takes any column type, e.g. an integer 5
						// becomes "5".
						this.Version = Convert.ToString(reader.GetValue(i));
						break;
					default:
						break;
					}
				}
			}
		}
		
		public static List<ModelJTableDataState> DataTableToList(DataTable table)
		{
			List<ModelJTableDataState> list = new List<ModelJTableDataState>();			
			// The table must not be null, and each row needs every column except Version. An empty
			// table gives an empty list.
			for(int i = 0; i<table.Rows.Count; i++)
			{
				ModelJTableDataState model = new ModelJTableDataState(table.Rows[i]);
				list.Add(model);
			}
			return list;
		}
		
		public static ObservableCollection<ModelJTableDataState> DataTableToObservableCollection(DataTable table)
		{
			ObservableCollection<ModelJTableDataState> list = new ObservableCollection<ModelJTableDataState>();			
			for(int i = 0; i<table.Rows.Count; i++)
			{
				ModelJTableDataState model = new ModelJTableDataState(table.Rows[i]);
				list.Add(model);
			}
			return list;
		}

		private void LoadDataRow(DataRow row)
		{
			if(row!=null)
			{
				this["DWDM"] = row["DWDM"];
				this["DWOption"] = row["DWOption"];
				this["DQDM"] = row["DQDM"];
				this["State"] = row["State"];
				this["DataValid"] = row["DataValid"];
				this["NullDescription"] = row["NullDescription"];
				this["ZXXCFMode"] = row["ZXXCFMode"];
				this["ZXXCFExtend"] = row["ZXXCFExtend"];
				this["TBR"] = row["TBR"];
				this["FZR"] = row["FZR"];
				this["TEL"] = row["TEL"];
				this["UpdateTime"] = row["UpdateTime"];
				// Version is the only optional column, so tables without it still load; every
				// other column read above must exist or the DataRow indexer throws.
				if(row.Table.Columns.Contains("Version")) this["Version"] = row["Version"];
			}
		}		
		
		private void Notify(string propertyName)
		{
			if(this.PropertyChanged!=null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		private bool Validate(string propertyName, object oldValue, object newValue)
		{
			// With no subscriber every change is accepted; otherwise the handler's boolean decides
			// whether the setter stores the new value.
			if(this.PropertyValidate!=null)
				return PropertyValidate(this, propertyName, oldValue, newValue);
			else
				return true;
		}
	}
}
