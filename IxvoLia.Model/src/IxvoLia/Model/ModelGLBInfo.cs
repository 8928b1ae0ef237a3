/*
 * Holds one table-entry row (ID, ZBBH, TableNameG, LSJBDM, LSJBMC, three biaoti fields, shuoming,
 * TableName, biaoti2ex, IsZhuBiao) and reports changes through PropertyChanged for data binding.
 * Rows come from a DbDataReader, matched by column name, or from a DataRow, copied through the
 * string indexer, which converts each value and hands it to the property setters. Those setters
 * consult the optional PropertyValidate handler before storing. UI-only state (GLBSingleChecked,
 * DQDM, DQMC, IsLeafNode, Children) sits beside the stored fields but is left out of Properties,
 * the indexer, cloning and loading.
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
	public partial class ModelGLBInfo : ICloneable, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Called as (sender, property name, old value, new value); returning false keeps the old
		/// value. With several subscribers only the last handler's result counts, because a
		/// multicast Func returns the value of its final invocation.
		/// </summary>
		public event Func<object, string, object, object, bool> PropertyValidate;
		
		/// <summary>
		/// Names of the twelve stored fields, in the order used by the full constructor and
		/// LoadDataRow; the UI-only members further down are not listed.
		/// </summary>
		private static string[] _Properties = new string[]{"ID", "ZBBH", "TableNameG", "LSJBDM", "LSJBMC", "biaoti1", "biaoti2", "biaoti3", "shuoming", "TableName", "biaoti2ex", "IsZhuBiao"};
		public static string[] Properties
		{
			get{return _Properties;}
		}
		
		private short _ID;
		/// <summary>
		/// ID is the one stored field whose setter skips both Validate and Notify, so changes to it
		/// can't be vetoed and are not announced.
		/// </summary>
		public short ID
		{
			get{return _ID;}
			set{_ID = value;}
		}
		
		private string _ZBBH= string.Empty;
		/// <summary>
		///  SHORT 指表编号
		/// </summary>
		public string ZBBH
		{
			get{return _ZBBH;}
			// Pattern shared by the setters below: the field changes only when Validate returns
			// true, but Notify runs either way, so a rejected value still raises PropertyChanged
			// while the old value stays.
			set{if( Validate("ZBBH",_ZBBH, value)){_ZBBH = value;}
				Notify("ZBBH");}
		}
		
		private string _TableNameG= string.Empty;
		public string TableNameG
		{
			get{return _TableNameG;}
			set{if( Validate("TableNameG",_TableNameG, value)){_TableNameG = value;}
				Notify("TableNameG");}
		}
		
		private short _LSJBDM;
		public short LSJBDM
		{
			get{return _LSJBDM;}
			set{if( Validate("LSJBDM",_LSJBDM, value)){_LSJBDM = value;}
				Notify("LSJBDM");}
		}
		
		private string _LSJBMC= string.Empty;
		public string LSJBMC
		{
			get{return _LSJBMC;}
			set{if( Validate("LSJBMC",_LSJBMC, value)){_LSJBMC = value;}
				Notify("LSJBMC");}
		}
		
		private string _Biaoti1= string.Empty;
		public string biaoti1
		{
			get{return _Biaoti1;}
			set{if( Validate("biaoti1",_Biaoti1, value)){_Biaoti1 = value;}
				Notify("biaoti1");}
		}
		
		private string _Biaoti2= string.Empty;
		public string biaoti2
		{
			get{return _Biaoti2;}
			set{if( Validate("biaoti2",_Biaoti2, value)){_Biaoti2 = value;}
				Notify("biaoti2");}
		}
		
		private string _Biaoti3= string.Empty;
		public string biaoti3
		{
			get{return _Biaoti3;}
			set{if( Validate("biaoti3",_Biaoti3, value)){_Biaoti3 = value;}
				Notify("biaoti3");}
		}
		
		private string _Shuoming= string.Empty;
		public string shuoming
		{
			get{return _Shuoming;}
			set{if( Validate("shuoming",_Shuoming, value)){_Shuoming = value;}
				Notify("shuoming");}
		}
		
		private string _TableName= string.Empty;
		public string TableName
		{
			get{return _TableName;}
			set{if( Validate("TableName",_TableName, value)){_TableName = value;}
				Notify("TableName");}
		}
		
		private string _Biaoti2ex= string.Empty;
		public string biaoti2ex
		{
			get{return _Biaoti2ex;}
			set{if( Validate("biaoti2ex",_Biaoti2ex, value)){_Biaoti2ex = value;}
				Notify("biaoti2ex");}
		}
		
		private short _IsZhuBiao;
		/// <summary>
		///  SHORT 是否主表体标志
		/// </summary>
		public short IsZhuBiao
		{
			get{return _IsZhuBiao;}
			set{if( Validate("IsZhuBiao",_IsZhuBiao, value)){_IsZhuBiao = value;}
				Notify("IsZhuBiao");}
		}
		
		private bool _GLBSingleChecked= false;
		/// <summary>
		/// 增加的属性，用来绑定下载窗口
		/// </summary>
		public bool GLBSingleChecked
		{
			get{
				return _GLBSingleChecked;
			}
			set
			{
				// Bypasses Validate: this UI state, like DQDM and DQMC below, is always accepted
				// and PropertyChanged fires on every set, even with an unchanged value.
				_GLBSingleChecked = value;
				Notify("GLBSingleChecked");
			}
		}
		
		private string _dqdm = string.Empty;
		public string DQDM
		{
			get{
				return _dqdm;
			}
			set
			{
				_dqdm = value;
				Notify("DQDM");
			}
		}
		
		private string _dqmc = string.Empty;
		public string DQMC
		{
			get{
				return _dqmc;
			}
			set
			{
				_dqmc = value;
				Notify("DQMC");
			}
		}
		
		/// <summary>
		/// Starts true and raises no PropertyChanged when set, so a binding on it is not told of
		/// later changes.
		/// </summary>
		private bool _IsLeafNode = true;
		/// <summary>
		/// 判断是不是叶子节点
		/// </summary>
		public bool IsLeafNode
		{
			get{
				return _IsLeafNode;
			}
			set
			{
				_IsLeafNode = value;
			}
		}
		
		/// <summary>
		/// Created once per instance and exposed without a setter, so callers add or remove
		/// children in place; no loader here fills it.
		/// </summary>
		private ObservableCollection<ModelGLBInfo> _children = new ObservableCollection<ModelGLBInfo>();
		/// <summary>
		/// 子节点
		/// </summary>
		public ObservableCollection<ModelGLBInfo> Children
		{
			get{
				return _children;
			}
		}
		
		public object this[string PropertyName]
		{
			get
			{
				object value = null;
				// The null check guards ToLower; a null, empty or unknown name matches no case and
				// yields null. Matching ignores case, e.g. this["ZBBH"] and this["zbbh"] both
				// return _ZBBH.
				if(!string.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();
				switch(PropertyName)
				{
					case "id": value = _ID; break;
					case "zbbh": value = _ZBBH; break;
					case "tablenameg": value = _TableNameG; break;
					case "lsjbdm": value = _LSJBDM; break;
					case "lsjbmc": value = _LSJBMC; break;
					case "biaoti1": value = _Biaoti1; break;
					case "biaoti2": value = _Biaoti2; break;
					case "biaoti3": value = _Biaoti3; break;
					case "shuoming": value = _Shuoming; break;
					case "tablename": value = _TableName; break;
					case "biaoti2ex": value = _Biaoti2ex; break;
					case "iszhubiao": value = _IsZhuBiao; break;

				}
				return value;
			}
			set
			{
				// Null and DBNull are ignored, so a database null leaves the current value
				// (string.Empty or 0) in place instead of storing null.
				if(value == null || value == DBNull.Value) return;
				if(!string.IsNullOrEmpty(PropertyName)) PropertyName = PropertyName.ToLower();
				switch(PropertyName)
				{
					// Values are converted, not cast: the string "12" or a long 12 both become
					// (short)12, while 40000 throws OverflowException and non-numeric text throws
					// FormatException. Assignment goes through the public setters, so Validate and
					// Notify run as for direct sets.
					case "id": ID = Convert.ToInt16(value);  break;
					case "zbbh": ZBBH = Convert.ToString(value);  break;
					case "tablenameg": TableNameG = Convert.ToString(value);  break;
					case "lsjbdm": LSJBDM = Convert.ToInt16(value);  break;
					case "lsjbmc": LSJBMC = Convert.ToString(value);  break;
					case "biaoti1": biaoti1 = Convert.ToString(value);  break;
					case "biaoti2": biaoti2 = Convert.ToString(value);  break;
					case "biaoti3": biaoti3 = Convert.ToString(value);  break;
					case "shuoming": shuoming = Convert.ToString(value);  break;
					case "tablename": TableName = Convert.ToString(value);  break;
					case "biaoti2ex": biaoti2ex = Convert.ToString(value);  break;
					case "iszhubiao": IsZhuBiao = Convert.ToInt16(value);  break;
				}
			}
		}
		
		public object Clone()
		{
			return this.DeepClone();
		}
		
		public ModelGLBInfo DeepClone()
		{
			// Copies only the twelve stored fields through the setters; the new object has no
			// PropertyValidate subscriber, so every value is accepted. Event subscribers,
			// GLBSingleChecked, DQDM, DQMC, IsLeafNode and Children are not carried over, so the
			// copy starts with their defaults and an empty Children.
			return new ModelGLBInfo
			{
				ID = _ID,
				ZBBH = _ZBBH,
				TableNameG = _TableNameG,
				LSJBDM = _LSJBDM,
				LSJBMC = _LSJBMC,
				biaoti1 = _Biaoti1,
				biaoti2 = _Biaoti2,
				biaoti3 = _Biaoti3,
				shuoming = _Shuoming,
				TableName = _TableName,
				biaoti2ex = _Biaoti2ex,
				IsZhuBiao = _IsZhuBiao,
			};
		}
		
		public ModelGLBInfo()
		{
		}
		
		public ModelGLBInfo(short __ID, string __ZBBH, string __TableNameG, short __LSJBDM, string __LSJBMC, string __Biaoti1, string __Biaoti2, string __Biaoti3, string __Shuoming, string __TableName, string __Biaoti2ex, short __IsZhuBiao)
		{
			// No handler can be attached before construction finishes, so Validate passes for
			// every argument; a null string argument is stored as null rather than string.Empty.
			this.ID = __ID;
			this.ZBBH = __ZBBH;
			this.TableNameG = __TableNameG;
			this.LSJBDM = __LSJBDM;
			this.LSJBMC = __LSJBMC;
			this.biaoti1 = __Biaoti1;
			this.biaoti2 = __Biaoti2;
			this.biaoti3 = __Biaoti3;
			this.shuoming = __Shuoming;
			this.TableName = __TableName;
			this.biaoti2ex = __Biaoti2ex;
			this.IsZhuBiao = __IsZhuBiao;
		}

		public ModelGLBInfo(string __ZBBH, string __TableNameG, short __LSJBDM, string __LSJBMC, string __Biaoti1, string __Biaoti2, string __Biaoti3, string __Shuoming, string __TableName, string __Biaoti2ex, short __IsZhuBiao)
		{
			// Same as the constructor above except that ID is not taken and stays 0.
			this.ZBBH = __ZBBH;
			this.TableNameG = __TableNameG;
			this.LSJBDM = __LSJBDM;
			this.LSJBMC = __LSJBMC;
			this.biaoti1 = __Biaoti1;
			this.biaoti2 = __Biaoti2;
			this.biaoti3 = __Biaoti3;
			this.shuoming = __Shuoming;
			this.TableName = __TableName;
			this.biaoti2ex = __Biaoti2ex;
			this.IsZhuBiao = __IsZhuBiao;
		}

		public ModelGLBInfo(DbDataReader reader)
			: this()
		{
			LoadReader(reader);
		}

		public ModelGLBInfo(DataRow row)
			: this()
		{
			LoadDataRow(row);
		}

		private void LoadReader(DbDataReader reader)
		{
			// A null or closed reader leaves every field at its default. Columns are matched by
			// lower-cased name, so their order does not matter and unknown columns fall to the
			// default case.
			if(reader!=null && !reader.IsClosed)
			{
				for(var i = 0; i<reader.FieldCount; i++)
				{
					// DBNull cells are skipped before any typed getter runs, keeping string.Empty
					// or 0.
					if(reader.IsDBNull(i)) continue;
					var name = reader.GetName(i).ToLower();
					switch(name)
					{
					case "id":
						// Typed getters are used here, unlike Convert in the indexer, so a column
						// whose stored type is not a 16-bit integer (or a string, for text fields)
						// can make the read fail.
						this.ID = reader.GetInt16(i);
						break;
					case "zbbh":
						this.ZBBH = reader.GetString(i);
						break;
					case "tablenameg":
						this.TableNameG = reader.GetString(i);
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
					case "tablename":
						this.TableName = reader.GetString(i);
						break;
					case "biaoti2ex":
						this.biaoti2ex = reader.GetString(i);
						break;
					case "iszhubiao":
						this.IsZhuBiao = reader.GetInt16(i);
						break;
					default:
						break;
					}
				}
			}
		}
		
		public static List<ModelGLBInfo> DataTableToList(DataTable table)
		{
			List<ModelGLBInfo> list = new List<ModelGLBInfo>();			
			// The table must not be null; each row goes through the DataRow constructor, so the
			// table needs all twelve columns. An empty table yields an empty list.
			for(int i = 0; i<table.Rows.Count; i++)
			{
				ModelGLBInfo model = new ModelGLBInfo(table.Rows[i]);
				list.Add(model);
			}
			return list;
		}
		
		public static ObservableCollection<ModelGLBInfo> DataTableToObservableCollection(DataTable table)
		{
			ObservableCollection<ModelGLBInfo> list = new ObservableCollection<ModelGLBInfo>();			
			for(int i = 0; i<table.Rows.Count; i++)
			{
				ModelGLBInfo model = new ModelGLBInfo(table.Rows[i]);
				list.Add(model);
			}
			return list;
		}

		private void LoadDataRow(DataRow row)
		{
			if(row!=null)
			{
				// Every column is read by name, so a table missing any of these twelve columns
				// makes the DataRow indexer throw; null cells are dropped by this class's indexer
				// setter.
				this["ID"] = row["ID"];
				this["ZBBH"] = row["ZBBH"];
				this["TableNameG"] = row["TableNameG"];
				this["LSJBDM"] = row["LSJBDM"];
				this["LSJBMC"] = row["LSJBMC"];
				this["biaoti1"] = row["biaoti1"];
				this["biaoti2"] = row["biaoti2"];
				this["biaoti3"] = row["biaoti3"];
				this["shuoming"] = row["shuoming"];
				this["TableName"] = row["TableName"];
				this["biaoti2ex"] = row["biaoti2ex"];
				this["IsZhuBiao"] = row["IsZhuBiao"];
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
			// With no subscriber every change is accepted; otherwise the handler's result decides
			// whether the setter stores the new value.
			if(this.PropertyValidate!=null)
				return PropertyValidate(this, propertyName, oldValue, newValue);
			else
				return true;
		}
	}
}
