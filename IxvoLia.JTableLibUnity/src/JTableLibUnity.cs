using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.JTableLibUnity
{
	/// <summary>
	/// school loads school data, region loads data of the reporting unit.
	/// </summary>
	public enum ReadDataType{
	//负载学校数据
	school=0,
		//负载填报单位数据
	region=1,
	}
	/// <summary>
	/// 报表类型
	/// </summary>
	public enum Reporters
	{
		/// <summary>
		/// None is written as "error"; each other member's XML name differs from its C# name, so
		/// config files must use the lowercase XmlEnum text.
		/// </summary>
		[XmlEnum("error")]
		None = -1,
		/// <summary>
		/// 教育部
		/// </summary>
		[XmlEnum("jiaoyubu")]
		JiaoYuBu = 0,
		/// <summary>
		/// 省教育厅
		/// </summary>
		[XmlEnum("sheng")]
		Sheng = 1,
		/// <summary>
		/// 市教育局
		/// </summary>
		[XmlEnum("shi")]
		Shi = 2,
		/// <summary>
		/// 县教育局
		/// </summary>
		[XmlEnum("xian")]
		Xian = 3,
		/// <summary>
		/// Values 11 and 21 pair with Sheng (1) and Shi (2); numbering is not sequential, so casts
		/// must use the listed values.
		/// </summary>
		[XmlEnum("shengbenji")]
		ShengBenJi = 11,
		[XmlEnum("shibenji")]
		ShiBenJi = 21,
		[XmlEnum("gaoxiao")]
		Gaoxiao = 7,//高校
		[XmlEnum("feigaoxiao")]
		FeiGaoxiao = 8,//非高校
		[XmlEnum("xuexiao")]
		XueXiao = 9,
		/// <summary>
		/// The report kinds that the table collections and views switch on (their sign in
		/// ssxmlmapping.xml is the member name).
		/// </summary>
		JB = 100, JC, ZXXPT, GJ, JSK, ZJ, BZJ, DLCG, XZCG, SC, PCSJ, GTHZ, XTXX,
		DW_Institutions2, DW_Institutions3, 上市公司年报,
		LSGX, XXLB, REGION, BIG5, SMALL20, DF, HGLX, HZTJ, HZTJLSGX, HZTJXXLB, JKMLXXSGW, SUBJECT,
		GJKYJF_SY, GJKYJF_YS,
		// The reporter signs 041's base-table views set.
		TEST1 = 140, TEST2 = 141, TEST3 = 142, JShareJBDJ = 143, CompanyJBDJ = 144,
		Original_School = 145, Original_Kindergarten = 146,
		// The reporter signs the 2017 views (004) set besides these: the unit registration (JBDJ,
		// LegalController, UnitReporter), the Beijing/Hubei reports and teaching plans, the school
		// collections' two layouts (gz, xx) and the cross-series sum.
		JBDJ = 130, LegalController = 131, UnitReporter = 132, bbdj_bjbs = 133, bbdj_hbbs = 134,
		jb_bjjh = 135, jb_hbjh = 136, gz = 137, xx = 138, 总校统计报表 = 139
	}

	/// <summary>
	/// 高层次选项
	/// </summary>
	public enum GJCFOptions : int
	{
		/// <summary>
		/// Whether a report is a parent, a child or neither in the GJCF relation.
		/// </summary>
		None = 0,//无
		Parent = 1,//父
		Child = 2,//子
	}

	/// <summary>
	/// Loads and saves report tables by unit code dwdm.
	/// </summary>
	public interface IDataAchieve
	{
		ModelJTableDataState AchieveDataState(string dwdm);
		DataSet Achieve(string[] dataTableNames, string dwdm);
		bool Save(ModelJTableDataState DataState, string[] dataTableNames, DataSet dataset);
		string GJCFDQMC(string dqdm);
		string GJCFLSGX(short lsgxdm);
		/// <summary>
		/// 删除错误标志提示
		/// </summary>
		/// <returns></returns>
		bool DeleteValidtip(string dwdm);
		bool DeleteDataStateVaildTipWithJTable(string[] dataTableNames, string dwdm);
		bool DeleteDatatables(string[] dataTableNames, string dwdm);
	}

    public interface IJTableCollection
    {
        Reporters CheckReporter(JTableSetting setting);
        System.Collections.ObjectModel.ObservableCollection<JTableSettingItem> Get(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState);
        /// <summary>
        /// Splits the given data tables among the mappings for one reporter and setting.
        /// </summary>
        bool Spliter(ModelReporter modelReporter, JTableSetting setting, ModelJTableDataState dataState, List<ModelJTableMapping> mappings, DataTable[] datas);
    }



    /// <summary>
    /// Loads comparison data and compares single cells; the token lets concurrent comparisons be
    /// matched to their caller.
    /// </summary>
    public interface IJTableDataComparable
    {
        event Action<object, JTableSetting, string> OnLoadProgressChangedHandler;
        void Load(JTableSetting setting, string[] tableNames);
        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="settingItem">JtableSettingItem</param>
        /// <param name="item">ModelJtableMappingItem</param>
        /// <param name="value">当前值</param>
        /// <param name="token">用户标识便于标识并发比较之间的匹配</param>
        /// <returns></returns>
        ModelJTableCompareData CompareCell(JTableSettingItem settingItem, ModelJTableMappingItem item, object value, object token = null);
    }
}

namespace IxvoLia.JTableLibUnity.Model
{
    /// <summary>
    /// 数据读取选项
    /// </summary>
    public enum ReadWriteOptions
    {
        /// <summary>
        /// UI只读
        /// </summary>
        [XmlEnum("uireadonly")]
        UIReadOnly = 0,
        /// <summary>
        /// 只读
        /// </summary>
        [XmlEnum("readonly")]
        ReadOnly = 1,
        /// <summary>
        /// 隐藏
        /// </summary>
        [XmlEnum("unvisiavle")]
        UNVisiable = 2,
        /// <summary>
        /// 可修改
        /// </summary>
        [XmlEnum("readwrite")]
        ReadWrite = 3,
        /// <summary>
        /// 禁用
        /// </summary>
        [XmlEnum("disable")]
        Disable = 4,
        /// <summary>
        /// The kinds of cell the spreadsheet controls tell apart as well: a formula cell, an
        /// option cell (read-only or writable), and the 2015 edition's monitored, added-row and
        /// special cells.
        /// </summary>
        [XmlEnum("formula")]
        Formula = 5,
        [XmlEnum("option")]
        Option = 6,
        [XmlEnum("option_onlyread")]
        Option_OnlyRead = 7,
        [XmlEnum("option_writeable")]
        Option_WriteAble = 8,
        [XmlEnum("monitor_needfill")]
        Monitor_NeedFill = 9,
        [XmlEnum("no_monitor_nofill")]
        No_Monitor_NoFill = 10,
        [XmlEnum("addrow")]
        addrow = 11,
        [XmlEnum("spical")]
        spical = 12,
        /// <summary>
        /// A cell that formulas may name but whose data column is not read (the IxvoLia formula
        /// editor, 031, maps it to an empty column name).
        /// </summary>
        [XmlEnum("onlyreference")]
        OnlyReference = 13,
        // The options the DBF export (041 dbfsjdc) reads.
        ReadOrUpdate = 101, ReadOrWriteFromSum = 102, WriteConstant = 103
    }
}
