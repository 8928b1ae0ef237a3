using System;

namespace IxvoLia.Model.Enums
{
    public enum AccountTypeOptions
    {
        School = 0,
        Administration = 1,
        /// <summary>
        /// The account kinds the table views set from the report kind (IxvoLia: Zx for the
        /// institutions' reports, All for the others; Beldevo: 常规账套 and the two divide types).
        /// </summary>
        Zx = 2,
        All = 3,
        常规账套 = 4,
        PublicInstitutionBudgetaryDivideType = 5,
        EducationOfficeDevideType = 6,
        /// <summary>
        /// The account kinds the base-table export (041 jbdjExporter) sets from the reporter sign.
        /// </summary>
        Contribution = 7,
        Shareholder = 8,
        /// <summary>
        /// The account kinds the 2017 base-table exports (004 jbdjExporter, jbExporter) set: DwDj for the
        /// unit registration, DaoBan for the Beijing/Hubei report and plan signs, Certain for the others.
        /// </summary>
        DwDj = 9,
        Certain = 10,
        DaoBan = 11
    }
    /// <summary>
    /// Members are declared out of numeric order. The numbers are the stored meaning, so keep each
    /// value when reordering.
    /// </summary>
    public enum DataBaseOptions
    {
        MySql = 1,
        Sqlite = 3,
        SqlServer = 2,
        MsExcel = 4,
        // The engines the 2018 edition (002) and the 2015 views (023) name besides these; DALResolver binds none of them.
        Access = 5,
        Sql2000 = 6,
        Oracle = 7,
        Redis = 8,
        JYKConnection = 9,
        // The options 041's views test for besides these.
        OleDb = 10,
        SqliteInMemory = 11,
        Edu = 12,
        // The options the 2017 views (004) test for besides these.
        Web = 13,
        ConFigDB2 = 14,
        LastYear = 15
    }
    /// <summary>
    /// 复杂区位类型
    /// </summary>
    public enum GuoLuJiBie
    {
        /// <summary>
        /// None = -1 sits outside the 0..4 range of the real levels, so a range check excludes it.
        /// </summary>
        Sheng = 0, Shi = 1, Xian = 2, Xiang = 3, Xiao = 4, None = -1
    }
    /// <summary>
    /// 计算单位
    /// </summary>
    [Flags]
    public enum JiSuanUnit
    {
        Yuan = 0,
        QianYuan = 1,
        WanYuan = 2,
        YiYuan = 3,
        None = 4,
        万亿元 = 5,
        // The units the 2017 views (004) name besides these: the fallback of the summary export
        // (YuanLeiJi) and the starting unit of the transcript table's print (JiSuanUnit_YuanCe).
        YuanLeiJi = 6,
        JiSuanUnit_YuanCe = 7
    }
    public enum PasswordTypeOptions
    {
        SetPassword = 0,
        InputPassword = 1
    }
    /// <summary>
    /// 取数类型
    /// </summary>
    public enum QuShuLeiXing : short
    {
        /// <summary>
        /// Backed by short, so a cast from a 32-bit column needs an explicit conversion.
        /// </summary>
        HeJi = 0, ZhongYang = 1, DiFang = 2, None = 3,
        /// <summary>
        /// The starting fetch type of the 2017 transcript comparison (004 glbdbViewModel).
        /// </summary>
        法定优先 = 4
    }
    /// <summary>
    /// 管辖级别
    /// </summary>
    public enum RegionAdministrationOptions : int
    {
        /// <summary>
        /// Each BenJi member is its level times ten plus one. For example, Shi = 2 gives ShiBenJi =
        /// 21.
        /// </summary>
        Xian = 3, XianBenJi = 31,
        Shi = 2,ShiBenJi=21,
        Sheng = 1, ShengBenJi = 11,  
        JiaoYuBu = 0, None = -1,
        /// <summary>
        /// Xiang = 4 is declared last but continues the level numbering after Xian = 3.
        /// </summary>
        Xiang = 4,
        /// <summary>
        /// The region kinds 041's views tell apart besides the levels (special and office regions,
        /// municipalities, overseas, schools, the check-task regions).
        /// </summary>
        Special_Provence = 101, Special = 102, Office = 103, Office_Independent = 104, Special_Independent = 105,
        School = 106, Village = 107, RegionSub = 108, RegionCountry = 109, 学校 = 110,
        国家级部署校验任务区 = 111, 省部署校验任务区 = 112, 地市部署校验任务区 = 113, 区县部署校验任务区 = 114,
        xxzzqh = 115, OverSeas = 116, 直辖市 = 117, 地级市 = 118,
        /// <summary>
        /// The region kinds the 2017 views (004) tell apart besides these (check ranges, print levels,
        /// the region trees and the base-table template).
        /// </summary>
        Municipality_Invalid = 120, Special_Invalid = 121, OtherNo = 122, OtherNone = 123,
        Level1 = 124, Level2 = 125, 州盟 = 126, 特别行政区 = 127, 直辖下级 = 128, 中央单位 = 129, 深圳 = 130
    }
    public enum SchoolTypeOptions
    {
        GaoXiao = 7, FeiGaoXiao = 8, None = -1,
        // The school-kind filters 041's views set.
        All = 0, J1 = 1, J2 = 2, Merger = 3, OnlyHS = 4, ExceptHS = 5, none111 = 111, none121 = 121,
        部属基础数据 = 9, 非部属基础数据 = 10
    }
    public enum TransferMethodEnum
    {
        /// <summary>
        /// The member names are used as they stand. Renaming one changes its ToString() text.
        /// </summary>
        合并 = 0,
        覆盖 = 1,
        LocAl = 2
    }
    public enum TransferRangeEnum
    {
        全部代码信息及数据 = 0,
        仅基3基4基5 = 1
    }
    public enum TransferRegionEnum
    {
        分省 = 0,
        分市 = 1
    }
    public enum TransferTypeEnum
    {
        逐级接收 = 0,
        指定地区 = 1,
        指定学校 = 2,
        Shangbao = 3
    }
    /// <summary>
    /// 高校，非高校，乡级，县级，市级，市本级，省本级，省级，教育部，其它
    /// </summary>
    public enum UserTypeDetailEnum
    {
        /// <summary>
        /// Members follow the order listed in the summary, numbered 0 to 9.
        /// </summary>
        高校 = 0,
        非高校 = 1,
        乡级 = 2,
        县级 = 3,
        市级 = 4,
        市本级 = 5,
        省本级 = 6,
        省级 = 7,
        教育部 = 8,
        其它 = 9,
        /// <summary>
        /// 初中: a junior middle school user, whose school data MySqlDALsjcs.GetSchoolData reads.
        /// </summary>
        初中 = 10,
        /// <summary>
        /// The user types the data transfer (IxvoLia.DataTransService) tells apart: school users (School,
        /// MergedSchool) send their own unit; Gov and City users send by school code.
        /// </summary>
        School = 11,
        MergedSchool = 12,
        Gov = 13,
        City = 14,
        /// <summary>
        /// The user types 041's views tell apart besides these.
        /// </summary>
        cityEdu = 15, xiaai = 16, vocEdu = 17, provForeignEdu = 18, ProvinceSchool = 19, DataAnalysis = 20,
        D0 = 21, D1 = 22, D8 = 23, J1 = 24, J2 = 25, JShare = 26, Company = 27, Unknow = 28, None = 29,
        /// <summary>
        /// The user types the 2017 views (004) tell apart besides these (exports, base-table
        /// registration, teaching plans, data transfer).
        /// </summary>
        小学 = 30, 总校 = 31, 法人单位 = 32, 填报单位 = 33, xxghy = 34, All_Select = 35, School_Select = 36,
        Hospital_Select = 37, 教学计划_北京 = 38, 教学计划_湖北 = 39
    }
}
