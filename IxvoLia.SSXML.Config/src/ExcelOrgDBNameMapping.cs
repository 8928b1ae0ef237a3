/*
 * One mapping entry that pairs a database column name, type and length with a name and two string
 * arrays, excel and org, each array written as i items. Every public setter stores the new value
 * and then calls Notify with the property name, so anything bound through INotifyPropertyChanged
 * sees the updated value.
 */
using System;
using System.Xml.Serialization;

namespace IxvoLia.SSXML.Config
{
	/// <summary>
	/// 映射结点类
	/// </summary>
	[Serializable]
	[XmlRoot("mapping")]
	public class ExcelOrgDBNameMapping : System.ComponentModel.INotifyPropertyChanged
	{
		private string _DBName;

		[XmlAttribute("dbname")]
		public string DBName
		{
			get { return _DBName; }
			set
			{
				_DBName = value;
				Notify("DBName");
			}
		}

		private string _Name
		{
			get;
			set;
		}
		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					// Strips both ASCII and full-width colons, so "Total:" becomes "Total"; a null
					// or empty value keeps the previous name, yet the change is still announced.
					_Name = value.Replace(":", "").Replace("：", "");
				}
				Notify("Name");
			}
		}
		private string[] _ExcelRange;

		/// <summary>
		/// 在Excel中提取出来的range
		/// </summary>
		[XmlArray("excel")]
		[XmlArrayItem("i")]
		public string[] ExcelRange
		{
			get { return _ExcelRange; }
			set
			{
				_ExcelRange = value;
				Notify("ExcelRange");
			}
		}
		private string[] _OrgRange;

		[XmlArray("org")]
		[XmlArrayItem("i")]
		public string[] OrgRange
		{
			get { return _OrgRange; }
			set
			{
				_OrgRange = value;
				Notify("OrgRange");
			}
		}

		private string _DBType;
		[XmlAttribute("dbtype")]
		public string DBType
		{
			get { return _DBType; }
			set
			{
				_DBType = value;
				Notify("DBType");
			}
		}

		private int _DBLength;
		[XmlAttribute("dblen")]
		public int DBLength
		{
			get { return _DBLength; }
			set
			{
				_DBLength = value;
				Notify("DBLength");
			}
		}
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public void Notify(string propertyName)
		{
			// The event fires only when at least one handler is attached; with none, the call does
			// nothing.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

}
