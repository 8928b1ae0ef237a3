/*
 * Serializable model of one mapping XML file: a map root holding create-SQL text, a table name and
 * a list of mapping entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace IxvoLia.SSXML.Config
{
	/// <summary>
	/// Excel映射模型类，一个实例对应一个映射XML文件
	/// </summary>
	[Serializable]
	[XmlRoot("map")]
	[XmlInclude(typeof(ExcelOrgDBNameMapping))]
	public class ExcelMapping
	{
		[XmlElement("createsql")]
		public string CreateSqlContent
		{
			get;
			set;
		}
		[XmlElement("tablename")]
		public string TableName
		{
			get;
			set;
		}
		/// <summary>
		/// Each entry is written as a mapping child inside a mappings wrapper element.
		/// </summary>
		[XmlArray("mappings"), XmlArrayItem("mapping")]
		public List<ExcelOrgDBNameMapping> Mappings
		{
			get;
			set;
		}
	}
}
