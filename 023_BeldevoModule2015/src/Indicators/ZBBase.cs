using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {   
        /// <summary>
        /// ZBBase is partial, so members declared in other files belong to the same type and share
        /// these fields. This logger is static, so one instance serves every ZBBase object and
        /// subclass. It has no initializer, so it is null until some code assigns it, and a call
        /// through it before then throws NullReferenceException. It is public and writable, so
        /// assigning it from anywhere changes the logger for every instance at once.
        /// </summary>
        public static log4net.ILog log;
        /// <summary>
        /// Private, so only code inside the parts of ZBBase can read or set it; subclasses cannot
        /// reach it directly. The comment below describes this field.
        /// </summary>
        private string indicatorCode;
        //当前组件代码（用于取指标数据结果）
        protected int IndicatorCount;  //IndicatorCount表示主组件，主表组件；IndicatorFormulaCount表示附加的组件
        protected int IndicatorFormulaCount;
        #region//
        /// <summary>
        /// Unlike the two maps that follow, this one has no initializer. It stays null until
        /// assigned, so a lookup or Add before then throws NullReferenceException rather than
        /// KeyNotFoundException.
        /// </summary>
        protected Dictionary<string, DataTable> DataSave;
        /// <summary>
        /// Created with each instance, so every object starts with its own empty map and nothing is
        /// shared between instances. Keys use the default string comparer, which is ordinal and
        /// case-sensitive. Reading a missing key through the indexer throws KeyNotFoundException.
        /// Add with a key already present throws ArgumentException, while assigning through the
        /// indexer replaces the entry.
        /// </summary>
        protected Dictionary<string, DataRow> DJDataRow = new Dictionary<string, DataRow>();
        /// <summary>
        /// The same per-instance and key rules as DJDataRow apply.
        /// </summary>
        protected Dictionary<string, DataTable> DJDataTable = new Dictionary<string, DataTable>();
        /// <summary>
        /// Like DataSave, this map and the next have no initializer and are null until assigned.
        /// </summary>
        protected Dictionary<string, ZBInfodetial> ZbbuildinfoZ;
        protected Dictionary<string, ZBInfodetial> ZbbuildinfoZF;
        /// <summary>
        /// Static, so one cache is shared by every instance in the process and outlives any single
        /// instance. It has no initializer and is null until assigned, and assigning it from one
        /// instance replaces it for all others. Dictionary supports several readers at once only
        /// while no thread is writing, so filling it and reading it from several threads have to be
        /// kept apart.
        /// </summary>
        private static Dictionary<string, DataTable> tableTempleteCache;
        #endregion

        #region//一上年报分表
        /// <summary>
        /// 专业技术人员
        /// </summary>
        protected DataTable j1_3f1table;
        /// <summary>
        /// 自然科学研究人才
        /// </summary>
        protected DataTable j1_1table;
        /// <summary>
        /// 自然科学机构研究与试验发展人员  
        /// </summary>
        protected DataTable j2_1table;
        /// <summary>
        /// 财务统计  
        /// </summary>
        protected DataTable j2_4table;
        /// <summary>
        /// 省份基础数据表  
        /// </summary>
        protected DataTable j1_4table;
        /// <summary>
        /// 专业技术人员(含经济类人才) 
        /// </summary>
        protected DataTable j1_2f1table;
        /// <summary>
        /// 一上年报共用表，有4个高校才有此表
        /// </summary>
        protected DataTable j1_2table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j3table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j4table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable jb1table_nodj;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_2f1table_nodj;
        /// <summary>
        /// 一上年报共用表，类别经济类划分表格样式不同，
        /// </summary>
        protected DataTable j1_2f1table_nodjlike1;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3f2_all_z4table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_3f_all_z4table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_2f2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_2ftable;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable jb1table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j1_3f2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_3table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j2_3ftable;
         /// <summary>
        /// 一上年报共用表，随机表格样式不同，
        /// </summary>
        protected DataTable j5table_nodj;
        protected DataTable z1table;
        #endregion

        #region//一上年报分表
        /// <summary>
        /// 一上年报共用表，随机表格样式不同,地市一上就这一张表，为了与lxzbcx一致，就赋给z1，2
        /// </summary>
        protected DataTable j1_2f2_all_z1_z2table;
        /// <summary>
        /// 一上年报共用表，随机表格样式不同,地市一上就这一张表，为了与lxzbcx一致，就赋给z1，2
        /// </summary>
        protected DataTable j2_2f_all_z1_z2table;
        /// <summary>
        /// 基础标识
        /// </summary>
        protected static readonly string leftbra = "{";
        /// <summary>
        /// Both markers are one-character strings rather than chars, so they join directly with
        /// other strings in concatenation.
        /// </summary>
        protected static readonly string rightbra = "}";
        /// <summary>
        /// 符号变量
        /// </summary>
        protected static readonly string OrOperator = "or";
        /// <summary>
        /// The operator words are lowercase and carry no spaces, so text joined with them needs its
        /// own separators. For example, "a" + and + "b" gives "aandb".
        /// </summary>
        protected static readonly string and = "and"; 
        /// <summary>
        /// 可比性指标
        /// </summary>
        protected static readonly string xxlbdm111 = "FF800180EE3F13EA01EE432A3AA51ACF,FF800180EE3F13EA01EE53BD215867DB";
        /// <summary>
        /// Each code list is one string of codes separated by commas with no spaces. Split on ',',
        /// this one gives two codes, and the longer lists below give up to six. String.Split does
        /// not trim, so a space after a comma would become part of the next code. A trailing comma
        /// would give an empty entry. From here on every field is static readonly rather than
        /// const. The value is read from this assembly at run time, not copied into callers when
        /// they compile, so a changed value reaches other assemblies without rebuilding them.
        /// </summary>
        protected static readonly string xxlbdm112 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE4ED57A6148CA";//(1-1)大类区分
        /// <summary>
        /// Shares its first code with xxlbdm112, xxlbdm113 and xxlbdm12. Only the second code tells
        /// these four lists apart.
        /// </summary>
        protected static readonly string xxlbdm11 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE4ED33F2948A9";
        protected static readonly string xxlbdm113 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE4ED651554851";//(1-1)类型
        protected static readonly string xxlbdm12 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE4ED70AA3484C";
        /// <summary>
        /// xxlbdm21 to xxlbdm24 share their first code and differ only in the second.
        /// </summary>
        protected static readonly string xxlbdm21 = "FF800180EE3F13EA01EE4CE333A60E3D,FF800180EE3F13EA01EE5665E0CC6F53";//(2-1)区分大类 
        protected static readonly string xxlbdm22 = "FF800180EE3F13EA01EE4CE333A60E3D,FF800180EE3F13EA01EE566480C46F57";//(2-1)区分大类 
        protected static readonly string xxlbdm23 = "FF800180EE3F13EA01EE4CE333A60E3D,FF800180EE3F13EA01EE566555F76F5B";//(2-1)区分大类 
        protected static readonly string xxlbdm24 = "FF800180EE3F13EA01EE4CE333A60E3D,FF800180EE3F13EA01EE56661C0B6F5F";
        /// <summary>
        /// xxlbdm411, xxlbdm412, xxlbdm415 and xxlbdm414 share their first code. The second code of
        /// xxlbdm415 is also the first code of xxlbdm421, xxlbdm422 and xxlbdm42, and the second
        /// code of xxlbdm413 and xxlbdm416.
        /// </summary>
        protected static readonly string xxlbdm411 = "FF800180EE3F13EA01EE42ECD32C0848,FF800180EE3F13EA01EE43FBC6B71912";//单位类别经费来源(1-4)
        protected static readonly string xxlbdm412 = "FF800180EE3F13EA01EE42ECD32C0848,FF800180EE3F13EA01EE441E101E3EB3";//单位类别经费使用(2-4)
        protected static readonly string xxlbdm415 = "FF800180EE3F13EA01EE42ECD32C0848,FF800180EE3F13EA01EE450C7A40DC34";
        protected static readonly string xxlbdm414 = "FF800180EE3F13EA01EE42ECD32C0848,FF800180EE3F13EA01EE44091F420CAC";
        /// <summary>
        /// This list and xxlbdm9 each hold a single code with no comma, so splitting gives one
        /// entry.
        /// </summary>
        protected static readonly string xxlbdm7 = "FF800180EE3F13EA01EE43F0A132190C";//单位类型(申科情况)(1-4且7)
        protected static readonly string xxlbdm9 = "FF800180EE3F13EA01EE440354BD2326";//行政级别(单位自成，独立研究开发与试验机构)
        protected static readonly string xxlbdm421 = "FF800180EE3F13EA01EE450C7A40DC34,FF800180EE3F13EA01EE552B253A57D1,FF800180EE3F13EA01EE5668A426712D,FF800180EE3F13EA01EE569178A8734F";//单位类别（2-1中使用，暂时无用）
        /// <summary>
        /// Matches xxlbdm421 in its first three codes and differs only in the fourth.
        /// </summary>
        protected static readonly string xxlbdm422 = "FF800180EE3F13EA01EE450C7A40DC34,FF800180EE3F13EA01EE552B253A57D1,FF800180EE3F13EA01EE5668A426712D,FF800180EE3F13EA01EE56A1BEAA7B5D";//单位类别（2-1中使用）
        /// <summary>
        /// xxlbdm413 and xxlbdm416 differ only in their last code.
        /// </summary>
        protected static readonly string xxlbdm413 = "FF800180EE3F13EA01EE42ECD32C0848,FF800180EE3F13EA01EE450C7A40DC34,FF800180EE3F13EA01EE552B253A57D1,FF800180EE3F13EA01EE55B5F3CA7959";//单位类别（2-1中使用）
        protected static readonly string xxlbdm416 = "FF800180EE3F13EA01EE42ECD32C0848,FF800180EE3F13EA01EE450C7A40DC34,FF800180EE3F13EA01EE552B253A57D1,FF800180EE3F13EA01EE55D0698C7A3B";//单位类别经费使用(2-1中使用)
        /// <summary>
        /// Both codes of this list appear, in the same order, inside xxlbdm421, xxlbdm422,
        /// xxlbdm413 and xxlbdm416.
        /// </summary>
        protected static readonly string xxlbdm42 = "FF800180EE3F13EA01EE450C7A40DC34,FF800180EE3F13EA01EE552B253A57D1";//(2-1中使用) 
        /// <summary>
        /// The second code here is also the second code of xxlbdm91, xxlbdm931, xxlbdm932 and
        /// xxlbdm934. In the same way, the second code of xxlbdm62 recurs in xxlbdm92 and
        /// xxlbdm933.
        /// </summary>
        protected static readonly string xxlbdm61 = "FF800180EE3F13EA01EE50D79E9173EB,FF800180EE3F13EA01EE5C5C5C4A7CF8";//企业按高新区(4-1)
        protected static readonly string xxlbdm62 = "FF800180EE3F13EA01EE50D79E9173EB,FF800180EE3F13EA01EE5C758C537D06";//企业按高新区(4-1)
        /// <summary>
        /// xxlbdm71 and xxlbdm72 share their first code.
        /// </summary>
        protected static readonly string xxlbdm71 = "FF800180EE3F13EA01EE589765537146,FF800180EE3F13EA01EE5A800C437172";//(4-1)区分大类
        /// <summary>
        /// Codes are not all the same length. The second code here has 30 characters where most
        /// have 32, so any parsing has to split on commas rather than cut at fixed widths.
        /// </summary>
        protected static readonly string xxlbdm72 = "FF800180EE3F13EA01EE589765537146,FF800180EE3F13EA01EE5A9DE37D9E";
        /// <summary>
        /// This single code is also the first code of xxlbdm941.
        /// </summary>
        protected static readonly string xxlbdm8 = "FF800180EE3F13EA01EE58E21425717A";//行政级别
        /// <summary>
        /// xxlbdm91 through xxlbdm934 all start with the same code. xxlbdm931 and xxlbdm933 differ
        /// only in their second code.
        /// </summary>
        protected static readonly string xxlbdm91 = "FF800180EE3F13EA01EE5AFEE0BF76C3,FF800180EE3F13EA01EE5C5C5C4A7CF8";//(4-3)高新区划分
        protected static readonly string xxlbdm92 = "FF800180EE3F13EA01EE5AFEE0BF76C3,FF800180EE3F13EA01EE5C758C537D06";
        /// <summary>
        /// xxlbdm934 begins with the whole text of this list followed by a comma. A prefix or
        /// substring test for this string therefore also matches xxlbdm934.
        /// </summary>
        protected static readonly string xxlbdm931 = "FF800180EE3F13EA01EE5AFEE0BF76C3,FF800180EE3F13EA01EE5C5C5C4A7CF8,FF800180EE3F13EA01EE49A551D601C3,FF800180EE3F13EA01EE49A6B8FE02D1";//(4-3)高新区划分(技术类型)
        protected static readonly string xxlbdm932 = "FF800180EE3F13EA01EE5AFEE0BF76C3,FF800180EE3F13EA01EE5C5C5C4A7CF8,FF800180EE3F13EA01EE49A551D601C3,FF800180EE3F13EA01EE49A7038602CF,FF800180EE3F13EA01EE49A8E0CD02DD";//(4-3)高新区划分2
        protected static readonly string xxlbdm933 = "FF800180EE3F13EA01EE5AFEE0BF76C3,FF800180EE3F13EA01EE5C758C537D06,FF800180EE3F13EA01EE49A551D601C3,FF800180EE3F13EA01EE49A6B8FE02D1";//(4-3)高新区划分3
        protected static readonly string xxlbdm934 = "FF800180EE3F13EA01EE5AFEE0BF76C3,FF800180EE3F13EA01EE5C5C5C4A7CF8,FF800180EE3F13EA01EE49A551D601C3,FF800180EE3F13EA01EE49A6B8FE02D1,FF800180EE3F13EA01EE49A78AD402D8,FF800180EE3F13EA01EE49A9152902ED";//(4-3)高新区划分 
        protected static readonly string xxlbdm941 = "FF800180EE3F13EA01EE58E21425717A,FF800180EE3F13EA01EE6043BE897D17";//高新区划分2

        /// <summary>
        /// Its first code is also the first code of xxlbdm111.
        /// </summary>
        protected static readonly string cxfldmnot11 = "FF800180EE3F13EA01EE432A3AA51ACF,FF800180EE3F13EA01EE55067DEF54E7";//创新方法与可持续发展不为其他
     
        /// <summary>
        /// Every lsgxdm list except lsgxdm21 contains the code that starts this one. In lsgxdm25 it
        /// comes second.
        /// </summary>
        protected static readonly string lsgxdm11 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE4405C6B53F91";//历史关系部属高校1.
        protected static readonly string lsgxdm12 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE4406D04A1E05,FF800180EE3F13EA01EE4533D2D257F7";//历史关系地方高校2.
        /// <summary>
        /// A single code, so splitting gives one entry.
        /// </summary>
        protected static readonly string lsgxdm21 = "FF800180EE3F13EA01EE57CF833C7030";//企业历史关系1.
        /// <summary>
        /// A filter fragment, not a code list. It starts with a space and "and", so it can only be
        /// appended after a complete condition, and it ends with a space so the next text stays
        /// separate. In SQL and in DataTable filter expressions, and binds tighter than or. Without
        /// the parentheses, "x = 1 and lsgx = 2 or lsgx = 3" would also match rows where x is not
        /// 1. For example, "where x = 1" + this field gives "where x = 1 and (lsgx = 2 or lsgx = 3
        /// or lsgx = 4) ".
        /// </summary>
        protected static readonly string lsgxdm12Zb = " and (lsgx = 2 or lsgx = 3 or lsgx = 4) ";
        /// <summary>
        /// The same append rule applies. The inner parentheses make the second alternative need
        /// both lsgx = 1 and zkbd = 1. The outer ones keep the whole or-expression under the
        /// leading and. A row with lsgx = 1 and zkbd = 0 does not match.
        /// </summary>
        protected static readonly string lsgxdm22Zb = " and ( ( lsgx  = 2) or ( lsgx = 1 and zkbd = 1 ) ) ";
        protected static readonly string lsgxdm22 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE4406D04A1E05,FF800180EE3F13EA01EE5792A33A6F1E";//企业历史关系2.
        /// <summary>
        /// lsgxdm24 is this list with one more code added at the end, so a prefix test for this
        /// string also matches lsgxdm24.
        /// </summary>
        protected static readonly string lsgxdm14 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE5792A33A6F1E";//企业历史关系3.
        protected static readonly string lsgxdm24 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE5792A33A6F1E,FF800180EE3F13EA01EE58281DDC7010";//主管部门与高校历史变化情况4.
        /// <summary>
        /// This list holds the same first two codes as lsgxdm24, but in the opposite order.
        /// Comparing the whole strings, or testing prefixes, does not relate the two; only a
        /// comparison of the split codes as sets would.
        /// </summary>
        protected static readonly string lsgxdm25 = "FF800180EE3F13EA01EE5792A33A6F1E,FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE58EAC32771F8";//企业历史关系5.
    

        /// <summary>
        /// Each source field repeats, character for character, the value of the lsgxdm field with
        /// the same suffix. They are separate fields, so an edit to one does not carry over to the
        /// other.
        /// </summary>
        protected static readonly string sourcelsgxdm21 = "FF800180EE3F13EA01EE57CF833C7030";
        protected static readonly string sourcelsgxdm22 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE4406D04A1E05,FF800180EE3F13EA01EE5792A33A6F1E";
        protected static readonly string sourcelsgxdm24 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE5792A33A6F1E,FF800180EE3F13EA01EE58281DDC7010";
        protected static readonly string sourcelsgxdm25 = "FF800180EE3F13EA01EE5792A33A6F1E,FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE58EAC32771F8";
        protected static readonly string sourcelsgxdm11 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE4405C6B53F91";//历史关系部属高校1.
        protected static readonly string sourcelsgxdm12 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE4406D04A1E05,FF800180EE3F13EA01EE4533D2D257F7";//历史关系地方高校2.
        protected static readonly string sourcelsgxdm14 = "FF800180EE3F13EA01EE43D2F0EE1899,FF800180EE3F13EA01EE5792A33A6F1E";//企业历史关系3.
        /// <summary>
        /// An append-only fragment shaped like lsgxdm12Zb. It keeps the three lsgx alternatives and
        /// adds rows with lsgx = 1 when zzhaccept = 2. The outer parentheses hold both alternatives
        /// under the leading and. A row with lsgx = 1 and zzhaccept = 1 does not match.
        /// </summary>
        protected static readonly string lsgxdmlike1 = " and ( (lsgx = 2 or lsgx = 3 or lsgx = 4) or (lsgx = 1 and zzhaccept = 2) ) ";//企业历史关系1
        /// <summary>
        /// Same shape as lsgxdm22Zb, with ssbordnature = 2 in place of zkbd = 1 as the second test
        /// on lsgx = 1 rows. The extra trailing space makes no difference to the query.
        /// </summary>
        protected static readonly string lsgxdmlike2 = " and (( lsgx  = 2) or ( lsgx = 1 and ssbordnature = 2))  ";//企业历史关系2
        #endregion

        #region//无用
        protected static readonly string jb1_12 = "FF800180EE3F13EA01EE4529593C16C2";
        protected static readonly string jb1_22 = "FF800180EE3F13EA01EE4687EA176D51";//高校区分表内6表8行

        //五上年报无用
        protected static readonly string j1_2_11_12_21_22 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE47ACEF0F208C,FF800180EE3F13EA01EE47440C07171D,FF800180EE3F13EA01EE451F38F53F09";
        protected static readonly string j1_2f2_11_12_14 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE47ACEF0F208C,FF800180EE3F13EA01EE47440C07171D";
        protected static readonly string j1_2f2_21_22_24_25 = "FF800180EE3F13EA01EE451F38F53F09,FF800180EE3F13EA01EE47EB86413F40,FF800180EE3F13EA01EE4847CE3370A1";
        protected static readonly string j1_2_14_24 = "FF800180EE3F13EA01EE47ACEF0F208C,FF800180EE3F13EA01EE4847CE3370A1";
        protected static readonly string j1_2_11_21 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE451F38F53F09";
        protected static readonly string j1_2_11_12 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE47ACEF0F208C";
        protected static readonly string j2_2_11_12 = "FF800180EE3F13EA01EE47440C07171D,FF800180EE3F13EA01EE47ACEF0F208C";
        protected static readonly string j1_2f2_11_12 = "FF800180EE3F13EA01EE42DFC8EB0777,FF800180EE3F13EA01EE47EB86413F40";
        protected static readonly string j2_2f_11_12 = "FF800180EE3F13EA01EE451F38F53F09,FF800180EE3F13EA01EE47EB86413F40";
        protected static readonly string j1_2_11 = "FF800180EE3F13EA01EE42DFC8EB0777";
        protected static readonly string j2_2_11 = "FF800180EE3F13EA01EE47440C07171D";
        protected static readonly string j1_2f2_11 = "FF800180EE3F13EA01EE42DFC8EB0777";
        protected static readonly string j2_2f_11 = "FF800180EE3F13EA01EE451F38F53F09";
        protected static readonly string j1_2_21 = "FF800180EE3F13EA01EE451F38F53F09";
        protected static readonly string j2_2_21 = "FF800180EE3F13EA01EE47EB86413F40";
        protected static readonly string j1_2f2_21 = "FF800180EE3F13EA01EE451F38F53F09";
        protected static readonly string j2_2f_21 = "FF800180EE3F13EA01EE47EB86413F40";
        protected static readonly string j1_2_21_22 = "FF800180EE3F13EA01EE451F38F53F09,FF800180EE3F13EA01EE47CDEA253D2C";
        protected static readonly string j2_2_21_22 = "FF800180EE3F13EA01EE47EB86413F40,FF800180EE3F13EA01EE47693DAE3F61";
        protected static readonly string j1_2f2_21_22 = "FF800180EE3F13EA01EE451F38F53F09,FF800180EE3F13EA01EE47CDEA253D2C";
        protected static readonly string j2_2f_21_22 = "FF800180EE3F13EA01EE47EB86413F40,FF800180EE3F13EA01EE47693DAE3F61";
        protected static readonly string J5Variable = "FF800180EE3F13EA01EE5F4F0DA47C56";
        protected static readonly string j1_2_14 = "FF800180EE3F13EA01EE47ACEF0F208C";
        protected static readonly string j2_2_14 = "FF800180EE3F13EA01EE47440C07171D";
        protected static readonly string j1_2f2_14 = "FF800180EE3F13EA01EE47ACEF0F208C";
        protected static readonly string j2_2f_14 = "FF800180EE3F13EA01EE47440C07171D";
        protected static readonly string j1_2_24 = "FF800180EE3F13EA01EE4847CE3370A1";
        protected static readonly string j2_2_24 = "FF800180EE3F13EA01EE48377675C50";
        protected static readonly string j1_2f2_24 = "FF800180EE3F13EA01EE4847CE3370A1";
        protected static readonly string j2_2f_24 = "FF800180EE3F13EA01EE48377675C50";
        protected static readonly string j1_2_25 = "FF800180EE3F13EA01EE48694BAA70B1";
        protected static readonly string j2_2_25 = "FF800180EE3F13EA01EE4856149C89A";
        protected static readonly string j1_2f2_25 = "FF800180EE3F13EA01EE48694BAA70B1";
        protected static readonly string j2_2f_25 = "FF800180EE3F13EA01EE4856149C89A";
        #endregion

        #region//一上32表

        #region//jb1表
        //jb1表
        protected static readonly string var_jb1_1_1_var = "jb1_1_1".Trim();  //是按年度大中小划分还是
        /// <summary>
        /// Each name field holds the text between its var_ prefix and its _var suffix; for example,
        /// var_jb1_2_1_var holds "jb1_2_1". Trim() gives back the same text because none of these
        /// literals has leading or trailing whitespace, and it runs only once, when the type
        /// initializes. Within one file, static initializers run in the order written. Across the
        /// files of a partial class the order between parts is unspecified, so a static initializer
        /// in another part should not read these fields.
        /// </summary>
        protected static readonly string var_jb1_2_1_var = "jb1_2_1".Trim();
        protected static readonly string var_jb1_3_1_var = "jb1_3_1".Trim();
        protected static readonly string var_jb1_4_1_var = "jb1_4_1".Trim();
        #endregion

        #region//j1_1表
        protected static readonly string var_j1_1_1_1_var = "j1_1_1_1".Trim();
        protected static readonly string var_j1_1_7_1_var = "j1_1_7_1".Trim();
        protected static readonly string var_j1_1_8_1_var = "j1_1_8_1".Trim();
        protected static readonly string var_j1_1_9_1_var = "j1_1_9_1".Trim();
        protected static readonly string var_j1_1_10_1_var = "j1_1_10_1".Trim();
        protected static readonly string var_j1_1_11_1_var = "j1_1_11_1".Trim();
        protected static readonly string var_j1_1_12_1_var = "j1_1_12_1".Trim();
        protected static readonly string var_j1_1_13_1_var = "j1_1_13_1".Trim();
        protected static readonly string var_j1_1_52_1_var = "j1_1_52_1".Trim();
        protected static readonly string var_j1_1_27_1_var = "j1_1_27_1".Trim();
        
        #endregion

        #region//j2_1表
        protected static readonly string var_j2_1_1_1_var = "j2_1_1_1".Trim();
        protected static readonly string var_j2_1_4_1_var = "j2_1_4_1".Trim();
        protected static readonly string var_j2_1_5_1_var = "j2_1_5_1".Trim();
        protected static readonly string var_j2_1_6_1_var = "j2_1_6_1".Trim();
        protected static readonly string var_j2_1_7_1_var = "j2_1_7_1".Trim();//16表去.3才有
        protected static readonly string var_j2_1_16_1_var = "j2_1_16_1".Trim();
        protected static readonly string var_j2_1_20_1_var = "j2_1_20_1".Trim();
        //来源类型1表("3-4")
        protected static readonly string var_j1_1_21_1_var = "j1_1_21_1".Trim();
        //来源类型2表("3-4")
        protected static readonly string var_j1_1_29_1_var = "j1_1_29_1".Trim();
        //三大类别
        protected static readonly string var_j1_1_jzg_avg_var = "j1_1_jzg_avg".Trim();
        protected static readonly string var_j1_1_zrjs_avg_var = "j1_1_zrjs_avg".Trim();
        protected static readonly string var_j1_1_kyry_avg_var = "j1_1_kyry_avg".Trim();
        protected static readonly string var_j1_1_xzry_avg_var = "j1_1_xzry_avg".Trim();
        protected static readonly string var_j1_1_hqry_avg_var = "j1_1_hqry_avg".Trim();
        protected static readonly string var_j1_1_zhxss_avg_var = "j1_1_zhxss_avg".Trim();
        protected static readonly string var_j1_1_hsyds_avg_var = "j1_1_hsyds_avg".Trim();
        protected static readonly string var_j1_1_xss_avg_var = "j1_1_xss_avg".Trim();
        protected static readonly string var_j1_1_sbjd_avg_var = "j1_1_sbjd_avg".Trim();

        //j2_1三大类别
        protected static readonly string var_j2_1_jzg_avg_var = "j2_1_jzg_avg".Trim();
        protected static readonly string var_j2_1_zrjs_avg_var = "j2_1_zrjs_avg".Trim();
        protected static readonly string var_j2_1_xss_avg_var = "j2_1_xss_avg".Trim();
        protected static readonly string var_j2_1_sbjd_avg_var = "j2_1_sbjd_avg".Trim();

        #endregion

        #region//j1_2表
       
        /// <summary>
        /// This region holds j1_1_ names that continue the j1_1 list from 30 onward. Search by
        /// value rather than by region heading.
        /// </summary>
        protected static readonly string var_j1_1_30_1_var = "j1_1_30_1".Trim();
        protected static readonly string var_j1_1_31_1_var = "j1_1_31_1".Trim();
        protected static readonly string var_j1_1_32_1_var = "j1_1_32_1".Trim();
        protected static readonly string var_j1_1_33_1_var = "j1_1_33_1".Trim();
        protected static readonly string var_j1_1_34_1_var = "j1_1_34_1".Trim();
        protected static readonly string var_j1_1_35_1_var = "j1_1_35_1".Trim();
        protected static readonly string var_j1_1_36_1_var = "j1_1_36_1".Trim();
        protected static readonly string var_j1_1_38_1_var = "j1_1_38_1".Trim();
        protected static readonly string var_j1_1_39_1_var = "j1_1_39_1".Trim();
        protected static readonly string var_j1_1_40_1_var = "j1_1_40_1".Trim();
        protected static readonly string var_j1_1_41_1_var = "j1_1_41_1".Trim();
        protected static readonly string var_j1_1_42_1_var = "j1_1_42_1".Trim();
        protected static readonly string var_j1_1_43_1_var = "j1_1_43_1".Trim();
        protected static readonly string var_j1_1_44_1_var = "j1_1_44_1".Trim();
        protected static readonly string var_j1_1_45_1_var = "j1_1_45_1".Trim();
        protected static readonly string var_j1_1_46_1_var = "j1_1_46_1".Trim();
        protected static readonly string var_j1_1_47_1_var = "j1_1_47_1".Trim();
        protected static readonly string var_j1_1_48_1_var = "j1_1_48_1".Trim();
        protected static readonly string var_j1_1_49_1_var = "j1_1_49_1".Trim();
        protected static readonly string var_j1_1_50_1_var = "j1_1_50_1".Trim();
      

        #endregion

        #region//j2_2表
    
        /// <summary>
        /// j2_1_ names continue here under the j2_2 heading.
        /// </summary>
        protected static readonly string var_j2_1_24_1_var = "j2_1_24_1".Trim();
        protected static readonly string var_j2_1_25_1_var = "j2_1_25_1".Trim();
        protected static readonly string var_j2_1_26_1_var = "j2_1_26_1".Trim();
        protected static readonly string var_j2_1_27_1_var = "j2_1_27_1".Trim();
        protected static readonly string var_j2_1_28_1_var = "j2_1_28_1".Trim();
        protected static readonly string var_j2_1_29_1_var = "j2_1_29_1".Trim();
        protected static readonly string var_j2_1_30_1_var = "j2_1_30_1".Trim();
        protected static readonly string var_j2_1_32_1_var = "j2_1_32_1".Trim();
        protected static readonly string var_j2_1_33_1_var = "j2_1_33_1".Trim();
        protected static readonly string var_j2_1_34_1_var = "j2_1_34_1".Trim();
        protected static readonly string var_j2_1_35_1_var = "j2_1_35_1".Trim();
        protected static readonly string var_j2_1_36_1_var = "j2_1_36_1".Trim();
        protected static readonly string var_j2_1_37_1_var = "j2_1_37_1".Trim();
        protected static readonly string var_j2_1_38_1_var = "j2_1_38_1".Trim();

        #endregion

        #region//16表
        protected static readonly string var_j1_2_16_1_var = "j1_2_16_1".Trim();
        protected static readonly string var_j1_2_18_1_var = "j1_2_18_1".Trim();
        protected static readonly string var_j1_2_20_1_var = "j1_2_20_1".Trim();
        #endregion

        #region//j1_3表
        protected static readonly string var_j1_3_2_1_var = "j1_3_2_1".Trim();
        protected static readonly string var_j1_3_63_1_var = "j1_3_63_1".Trim();
        #endregion

        #region//j3表

        protected static readonly string var_j3_1_1_var = "j3_1_1".Trim();
        protected static readonly string var_j3_2_1_var = "j3_2_1".Trim();
        protected static readonly string var_j3_3_1_var = "j3_3_1".Trim();
        protected static readonly string var_j3_4_1_var = "j3_4_1".Trim();
        protected static readonly string var_j3_5_1_var = "j3_5_1".Trim();
        protected static readonly string var_j3_6_1_var = "j3_6_1".Trim();
        protected static readonly string var_j3_7_1_var = "j3_7_1".Trim();
        protected static readonly string var_j3_8_1_var = "j3_8_1".Trim();
        #endregion
        #region//j4表
        protected static readonly string var_j4_1_1_var = "j4_1_1".Trim();
        protected static readonly string var_j4_2_1_var = "j4_2_1".Trim();
        protected static readonly string var_j4_3_1_var = "j4_3_1".Trim();
        protected static readonly string var_j4_4_1_var = "j4_4_1".Trim();
        protected static readonly string var_j4_5_1_var = "j4_5_1".Trim();
        protected static readonly string var_j4_6_1_var = "j4_6_1".Trim();
        protected static readonly string var_j4_7_1_var = "j4_7_1".Trim();
        protected static readonly string var_j4_8_1_var = "j4_8_1".Trim();
        protected static readonly string var_j4_9_1_var = "j4_9_1".Trim();
        protected static readonly string var_j4_10_1_var = "j4_10_1".Trim();
        protected static readonly string var_j4_11_1_var = "j4_11_1".Trim();
        protected static readonly string var_j4_12_1_var = "j4_12_1".Trim();
        protected static readonly string var_j4_13_1_var = "j4_13_1".Trim();
        #endregion
        #region//j5表
        protected static readonly string var_j5_1_1_var = "j5_1_1".Trim();
        protected static readonly string var_j5_2_1_var = "j5_2_1".Trim();
        protected static readonly string var_j5_3_1_var = "j5_3_1".Trim();
        protected static readonly string var_j5_5_1_var = "j5_5_1".Trim();
        protected static readonly string var_j5_7_1_var = "j5_7_1".Trim();
        protected static readonly string var_j5_9_1_var = "j5_9_1".Trim();
        protected static readonly string var_j5_10_1_var = "j5_10_1".Trim();
        protected static readonly string var_j5_11_1_var = "j5_11_1".Trim();
        protected static readonly string var_j5_12_1_var = "j5_12_1".Trim();
        #endregion

        #region//j1_4表
        protected static readonly string var_j1_4_2_1_var = "j1_4_2_1".Trim();
        protected static readonly string var_j1_4_3_1_var = "j1_4_3_1".Trim();
        protected static readonly string var_j1_4_4_1_var = "j1_4_4_1".Trim();
        protected static readonly string var_j1_4_5_1_var = "j1_4_5_1".Trim();
        protected static readonly string var_j1_4_6_1_var = "j1_4_6_1".Trim();
        protected static readonly string var_j1_4_7_1_var = "j1_4_7_1".Trim();
        protected static readonly string var_j1_4_9_1_var = "j1_4_9_1".Trim();
        protected static readonly string var_j1_4_10_1_var = "j1_4_10_1".Trim();
        protected static readonly string var_j1_4_11_1_var = "j1_4_11_1".Trim();
        protected static readonly string var_j1_4_12_1_var = "j1_4_12_1".Trim();
        protected static readonly string var_j1_4_14_1_var = "j1_4_14_1".Trim();
        protected static readonly string var_j1_4_15_1_var = "j1_4_15_1".Trim();
        #endregion

        #region//j2_4表
        protected static readonly string var_j2_4_2_1_var = "j2_4_2_1".Trim();
        protected static readonly string var_j2_4_3_1_var = "j2_4_3_1".Trim();
        protected static readonly string var_j2_4_4_1_var = "j2_4_4_1".Trim();
        protected static readonly string var_j2_4_5_1_var = "j2_4_5_1".Trim();
        protected static readonly string var_j2_4_6_1_var = "j2_4_6_1".Trim();
        protected static readonly string var_j2_4_7_1_var = "j2_4_7_1".Trim();
        protected static readonly string var_j2_4_9_1_var = "j2_4_9_1".Trim();
        protected static readonly string var_j2_4_10_1_var = "j2_4_10_1".Trim();
        protected static readonly string var_j2_4_11_1_var = "j2_4_11_1".Trim();
        protected static readonly string var_j2_4_12_1_var = "j2_4_12_1".Trim();
        protected static readonly string var_j2_4_14_1_var = "j2_4_14_1".Trim();
        protected static readonly string var_j2_4_15_1_var = "j2_4_15_1".Trim();
        #endregion

        #region//j1_4表col2
        protected static readonly string var_j1_4_2_2_var = "j1_4_2_2".Trim();
        protected static readonly string var_j1_4_3_2_var = "j1_4_3_2".Trim();
        protected static readonly string var_j1_4_4_2_var = "j1_4_4_2".Trim();
        protected static readonly string var_j1_4_5_2_var = "j1_4_5_2".Trim();
        protected static readonly string var_j1_4_6_2_var = "j1_4_6_2".Trim();
        protected static readonly string var_j1_4_7_2_var = "j1_4_7_2".Trim();
        protected static readonly string var_j1_4_9_2_var = "j1_4_9_2".Trim();
        protected static readonly string var_j1_4_10_2_var = "j1_4_10_2".Trim();
        protected static readonly string var_j1_4_11_2_var = "j1_4_11_2".Trim();
        protected static readonly string var_j1_4_12_2_var = "j1_4_12_2".Trim();
        protected static readonly string var_j1_4_14_2_var = "j1_4_14_2".Trim();
        protected static readonly string var_j1_4_15_2_var = "j1_4_15_2".Trim();
        #endregion

        #region//j2_4表col2
        protected static readonly string var_j2_4_2_2_var = "j2_4_2_2".Trim();
        protected static readonly string var_j2_4_3_2_var = "j2_4_3_2".Trim();
        protected static readonly string var_j2_4_4_2_var = "j2_4_4_2".Trim();
        protected static readonly string var_j2_4_5_2_var = "j2_4_5_2".Trim();
        protected static readonly string var_j2_4_6_2_var = "j2_4_6_2".Trim();
        protected static readonly string var_j2_4_7_2_var = "j2_4_7_2".Trim();
        protected static readonly string var_j2_4_9_2_var = "j2_4_9_2".Trim();
        protected static readonly string var_j2_4_10_2_var = "j2_4_10_2".Trim();
        protected static readonly string var_j2_4_11_2_var = "j2_4_11_2".Trim();
        protected static readonly string var_j2_4_12_2_var = "j2_4_12_2".Trim();
        protected static readonly string var_j2_4_14_2_var = "j2_4_14_2".Trim();
        protected static readonly string var_j2_4_15_2_var = "j2_4_15_2".Trim();
        #endregion

        #region //j1_2f1表
        protected static readonly string var_j1_2f1_3_1_var = "j1_2f1_3_1".Trim();
        protected static readonly string var_j1_2f1_4_1_var = "j1_2f1_4_1".Trim();
        protected static readonly string var_j1_2f1_2_2_var = "j1_2f1_2_2".Trim();
        protected static readonly string var_j1_2f1_5_1_var = "j1_2f1_5_1".Trim();
        protected static readonly string var_j1_2f1_6_1_var = "j1_2f1_6_1".Trim();
        protected static readonly string var_j1_2f1_6_2_var = "j1_2f1_6_2".Trim();
        protected static readonly string var_j1_2f1_7_1_var = "j1_2f1_7_1".Trim();
        protected static readonly string var_j1_2f1_7_2_var = "j1_2f1_7_2".Trim();
        protected static readonly string var_j1_2f1_8_1_var = "j1_2f1_8_1".Trim();
        protected static readonly string var_j1_2f1_8_2_var = "j1_2f1_8_2".Trim();
        protected static readonly string var_j1_2f1_10_1_var = "j1_2f1_10_1".Trim();
        protected static readonly string var_j1_2f1_11_1_var = "j1_2f1_11_1".Trim();
        protected static readonly string var_j1_2f1_12_1_var = "j1_2f1_12_1".Trim();
        protected static readonly string var_j1_2f1_14_1_var = "j1_2f1_14_1".Trim();
        protected static readonly string var_j1_2f1_14_2_var = "j1_2f1_14_2".Trim();
        protected static readonly string var_j1_2f1_15_1_var = "j1_2f1_15_1".Trim();
        protected static readonly string var_j1_2f1_17_1_var = "j1_2f1_17_1".Trim();
        protected static readonly string var_j1_2f1_17_2_var = "j1_2f1_17_2".Trim();
        protected static readonly string var_j1_2f1_18_1_var = "j1_2f1_18_1".Trim();
        protected static readonly string var_j1_2f1_20_1_var = "j1_2f1_20_1".Trim();
        protected static readonly string var_j1_2f1_21_1_var = "j1_2f1_21_1".Trim();
        protected static readonly string var_j1_2f1_22_1_var = "j1_2f1_22_1".Trim();
        protected static readonly string var_j1_2f1_23_1_var = "j1_2f1_23_1".Trim();
        protected static readonly string var_j1_2f1_24_1_var = "j1_2f1_24_1".Trim();
        protected static readonly string var_j1_2f1_25_1_var = "j1_2f1_25_1".Trim();
        protected static readonly string var_j1_2f1_26_1_var = "j1_2f1_26_1".Trim();
        protected static readonly string var_j1_2f1_27_1_var = "j1_2f1_27_1".Trim();
        protected static readonly string var_j1_2f1_28_1_var = "j1_2f1_28_1".Trim();
        protected static readonly string var_j1_2f1_4_2_var = "j1_2f1_4_2".Trim();
        #endregion

        #region//j1_3f2表
        /// <summary>
        /// Only var_j1_3f2_3_1_var carries the f2 prefix; every other name here starts with j1_3_.
        /// </summary>
        protected static readonly string var_j1_3_3_2_var = "j1_3_3_2".Trim();
        protected static readonly string var_j1_3f2_3_1_var = "j1_3f2_3_1".Trim();
        protected static readonly string var_j1_3_12_2_var = "j1_3_12_2".Trim();
        protected static readonly string var_j1_3_30_2_var = "j1_3_30_2".Trim();
        protected static readonly string var_j1_3_62_2_var = "j1_3_62_2".Trim();
        protected static readonly string var_j1_3_65_2_var = "j1_3_65_2".Trim();
        protected static readonly string var_j1_3_66_2_var = "j1_3_66_2".Trim();
        protected static readonly string var_j1_3_68_2_var = "j1_3_68_2".Trim();
        protected static readonly string var_j1_3_69_2_var = "j1_3_69_2".Trim();
        protected static readonly string var_j1_3_70_2_var = "j1_3_70_2".Trim();
        protected static readonly string var_j1_3_71_2_var = "j1_3_71_2".Trim();
        protected static readonly string var_j1_3_64_2_var = "j1_3_64_2".Trim();
        protected static readonly string var_j1_3_67_2_var = "j1_3_67_2".Trim();
        protected static readonly string var_j1_3_73_2_var = "j1_3_73_2".Trim();
        protected static readonly string var_j1_3_80_2_var = "j1_3_80_2".Trim();
        protected static readonly string var_j1_3_81_2_var = "j1_3_81_2".Trim();
        protected static readonly string var_j1_3_82_2_var = "j1_3_82_2".Trim();
        protected static readonly string var_j1_3_85_2_var = "j1_3_85_2".Trim();
        protected static readonly string var_j1_3_86_2_var = "j1_3_86_2".Trim();
        protected static readonly string var_j1_3_88_2_var = "j1_3_88_2".Trim();
        protected static readonly string var_j1_3_89_2_var = "j1_3_89_2".Trim();
        protected static readonly string var_j1_3_90_2_var = "j1_3_90_2".Trim();
        protected static readonly string var_j1_3_91_2_var = "j1_3_91_2".Trim();
        protected static readonly string var_j1_3_84_2_var = "j1_3_84_2".Trim();
        protected static readonly string var_j1_3_87_2_var = "j1_3_87_2".Trim();
        protected static readonly string var_j1_3_93_2_var = "j1_3_93_2".Trim();
        protected static readonly string var_j1_3_77_2_var = "j1_3_77_2".Trim();
        protected static readonly string var_j1_3_78_2_var = "j1_3_78_2".Trim();
        #endregion

        #region//j2_3f表
        /// <summary>
        /// Apart from var_j2_3f_76_2_var, every name here starts with j2_3_, not j2_3f_.
        /// </summary>
        protected static readonly string var_j2_3_3_2_var = "j2_3_3_2".Trim();
        protected static readonly string var_j2_3_12_2_var = "j2_3_12_2".Trim();
        protected static readonly string var_j2_3_30_2_var = "j2_3_30_2".Trim();
        protected static readonly string var_j2_3_68_2_var = "j2_3_68_2".Trim();
        protected static readonly string var_j2_3_71_2_var = "j2_3_71_2".Trim();
        protected static readonly string var_j2_3_72_2_var = "j2_3_72_2".Trim();
        protected static readonly string var_j2_3_74_2_var = "j2_3_74_2".Trim();
        protected static readonly string var_j2_3_75_2_var = "j2_3_75_2".Trim();
        protected static readonly string var_j2_3f_76_2_var = "j2_3f_76_2".Trim();
        protected static readonly string var_j2_3_77_2_var = "j2_3_77_2".Trim();
        protected static readonly string var_j2_3_70_2_var = "j2_3_70_2".Trim();
        protected static readonly string var_j2_3_73_2_var = "j2_3_73_2".Trim();
        protected static readonly string var_j2_3_79_2_var = "j2_3_79_2".Trim();
        protected static readonly string var_j2_3_86_2_var = "j2_3_86_2".Trim();
        protected static readonly string var_j2_3_87_2_var = "j2_3_87_2".Trim();
        protected static readonly string var_j2_3_88_2_var = "j2_3_88_2".Trim();
        protected static readonly string var_j2_3_91_2_var = "j2_3_91_2".Trim();
        protected static readonly string var_j2_3_92_2_var = "j2_3_92_2".Trim();
        protected static readonly string var_j2_3_94_2_var = "j2_3_94_2".Trim();
        protected static readonly string var_j2_3_95_2_var = "j2_3_95_2".Trim();
        protected static readonly string var_j2_3_96_2_var = "j2_3_96_2".Trim();
        protected static readonly string var_j2_3_97_2_var = "j2_3_97_2".Trim();
        protected static readonly string var_j2_3_90_2_var = "j2_3_90_2".Trim();
        protected static readonly string var_j2_3_93_2_var = "j2_3_93_2".Trim();
        protected static readonly string var_j2_3_99_2_var = "j2_3_99_2".Trim();
        protected static readonly string var_j2_3_83_2_var = "j2_3_83_2".Trim();
        protected static readonly string var_j2_3_84_2_var = "j2_3_84_2".Trim();
        #endregion

        #region//j1_3表col3
        /// <summary>
        /// Apart from the first, j1_3_3_3, every name here starts with j1_3f2_. They are listed in
        /// the same order as the j1_3 names two regions up. Up to 73 the middle number is the same;
        /// from j1_3 77 on it is three lower. For example, j1_3_80_2 above sits in the same
        /// position as j1_3f2_77_2 here.
        /// </summary>
        protected static readonly string var_j1_3_3_3_var = "j1_3_3_3".Trim();
        protected static readonly string var_j1_3f2_12_2_var = "j1_3f2_12_2".Trim();
        protected static readonly string var_j1_3f2_30_2_var = "j1_3f2_30_2".Trim();
        protected static readonly string var_j1_3f2_62_2_var = "j1_3f2_62_2".Trim();
        protected static readonly string var_j1_3f2_65_2_var = "j1_3f2_65_2".Trim();
        protected static readonly string var_j1_3f2_66_2_var = "j1_3f2_66_2".Trim();
        protected static readonly string var_j1_3f2_68_2_var = "j1_3f2_68_2".Trim();
        protected static readonly string var_j1_3f2_69_2_var = "j1_3f2_69_2".Trim();
        protected static readonly string var_j1_3f2_70_2_var = "j1_3f2_70_2".Trim();
        protected static readonly string var_j1_3f2_71_2_var = "j1_3f2_71_2".Trim();
        protected static readonly string var_j1_3f2_64_2_var = "j1_3f2_64_2".Trim();
        protected static readonly string var_j1_3f2_67_2_var = "j1_3f2_67_2".Trim();
        protected static readonly string var_j1_3f2_73_2_var = "j1_3f2_73_2".Trim();
        protected static readonly string var_j1_3f2_77_2_var = "j1_3f2_77_2".Trim();
        protected static readonly string var_j1_3f2_78_2_var = "j1_3f2_78_2".Trim();
        protected static readonly string var_j1_3f2_79_2_var = "j1_3f2_79_2".Trim();
        protected static readonly string var_j1_3f2_82_2_var = "j1_3f2_82_2".Trim();
        protected static readonly string var_j1_3f2_83_2_var = "j1_3f2_83_2".Trim();
        protected static readonly string var_j1_3f2_85_2_var = "j1_3f2_85_2".Trim();
        protected static readonly string var_j1_3f2_86_2_var = "j1_3f2_86_2".Trim();
        protected static readonly string var_j1_3f2_87_2_var = "j1_3f2_87_2".Trim();
        protected static readonly string var_j1_3f2_88_2_var = "j1_3f2_88_2".Trim();
        protected static readonly string var_j1_3f2_81_2_var = "j1_3f2_81_2".Trim();
        protected static readonly string var_j1_3f2_84_2_var = "j1_3f2_84_2".Trim();
        protected static readonly string var_j1_3f2_90_2_var = "j1_3f2_90_2".Trim();
        protected static readonly string var_j1_3f2_74_2_var = "j1_3f2_74_2".Trim();
        protected static readonly string var_j1_3f2_75_2_var = "j1_3f2_75_2".Trim();
        #endregion

        #region//j2_3f表col3
        /// <summary>
        /// Listed in the same order as the j2_3 names in the j2_3f region above. From j2_3 83 on
        /// the middle number here is three lower; for example, j2_3_86_2 above sits in the same
        /// position as j2_3f_83_2 here.
        /// </summary>
        protected static readonly string var_j2_3f_3_2_var = "j2_3f_3_2".Trim();
        protected static readonly string var_j2_3f_12_2_var = "j2_3f_12_2".Trim();
        protected static readonly string var_j2_3f_30_2_var = "j2_3f_30_2".Trim();
        protected static readonly string var_j2_3f_68_2_var = "j2_3f_68_2".Trim();
        protected static readonly string var_j2_3f_71_2_var = "j2_3f_71_2".Trim();
        protected static readonly string var_j2_3f_72_2_var = "j2_3f_72_2".Trim();
        protected static readonly string var_j2_3f_74_2_var = "j2_3f_74_2".Trim();
        protected static readonly string var_j2_3f_75_2_var = "j2_3f_75_2".Trim();
        protected static readonly string var_j2_3f_77_2_var = "j2_3f_77_2".Trim();
        protected static readonly string var_j2_3f_70_2_var = "j2_3f_70_2".Trim();
        protected static readonly string var_j2_3f_73_2_var = "j2_3f_73_2".Trim();
        protected static readonly string var_j2_3f_79_2_var = "j2_3f_79_2".Trim();
        protected static readonly string var_j2_3f_83_2_var = "j2_3f_83_2".Trim();
        protected static readonly string var_j2_3f_84_2_var = "j2_3f_84_2".Trim();
        protected static readonly string var_j2_3f_85_2_var = "j2_3f_85_2".Trim();
        protected static readonly string var_j2_3f_88_2_var = "j2_3f_88_2".Trim();
        protected static readonly string var_j2_3f_89_2_var = "j2_3f_89_2".Trim();
        protected static readonly string var_j2_3f_91_2_var = "j2_3f_91_2".Trim();
        protected static readonly string var_j2_3f_92_2_var = "j2_3f_92_2".Trim();
        protected static readonly string var_j2_3f_93_2_var = "j2_3f_93_2".Trim();
        protected static readonly string var_j2_3f_94_2_var = "j2_3f_94_2".Trim();
        protected static readonly string var_j2_3f_87_2_var = "j2_3f_87_2".Trim();
        protected static readonly string var_j2_3f_90_2_var = "j2_3f_90_2".Trim();
        protected static readonly string var_j2_3f_96_2_var = "j2_3f_96_2".Trim();
        protected static readonly string var_j2_3f_80_2_var = "j2_3f_80_2".Trim();
        protected static readonly string var_j2_3f_81_2_var = "j2_3f_81_2".Trim();
        #endregion

        #region//j1_3表col4
        /// <summary>
        /// Apart from the first, j1_3f2_3_2, every name here starts with j1_3_ and ends in 3.
        /// </summary>
        protected static readonly string var_j1_3f2_3_2_var = "j1_3f2_3_2".Trim();
        protected static readonly string var_j1_3_12_3_var = "j1_3_12_3".Trim();
        protected static readonly string var_j1_3_30_3_var = "j1_3_30_3".Trim();
        protected static readonly string var_j1_3_62_3_var = "j1_3_62_3".Trim();
        protected static readonly string var_j1_3_65_3_var = "j1_3_65_3".Trim();
        protected static readonly string var_j1_3_66_3_var = "j1_3_66_3".Trim();
        protected static readonly string var_j1_3_68_3_var = "j1_3_68_3".Trim();
        protected static readonly string var_j1_3_69_3_var = "j1_3_69_3".Trim();
        protected static readonly string var_j1_3_70_3_var = "j1_3_70_3".Trim();
        protected static readonly string var_j1_3_71_3_var = "j1_3_71_3".Trim();
        protected static readonly string var_j1_3_64_3_var = "j1_3_64_3".Trim();
        protected static readonly string var_j1_3_67_3_var = "j1_3_67_3".Trim();
        protected static readonly string var_j1_3_73_3_var = "j1_3_73_3".Trim();
        protected static readonly string var_j1_3_80_3_var = "j1_3_80_3".Trim();
        protected static readonly string var_j1_3_81_3_var = "j1_3_81_3".Trim();
        protected static readonly string var_j1_3_82_3_var = "j1_3_82_3".Trim();
        protected static readonly string var_j1_3_85_3_var = "j1_3_85_3".Trim();
        protected static readonly string var_j1_3_86_3_var = "j1_3_86_3".Trim();
        protected static readonly string var_j1_3_88_3_var = "j1_3_88_3".Trim();
        protected static readonly string var_j1_3_89_3_var = "j1_3_89_3".Trim();
        protected static readonly string var_j1_3_90_3_var = "j1_3_90_3".Trim();
        protected static readonly string var_j1_3_91_3_var = "j1_3_91_3".Trim();
        protected static readonly string var_j1_3_84_3_var = "j1_3_84_3".Trim();
        protected static readonly string var_j1_3_87_3_var = "j1_3_87_3".Trim();
        protected static readonly string var_j1_3_93_3_var = "j1_3_93_3".Trim();
        protected static readonly string var_j1_3_77_3_var = "j1_3_77_3".Trim();
        protected static readonly string var_j1_3_78_3_var = "j1_3_78_3".Trim();
        #endregion

        #region//j2_3f表col4
        protected static readonly string var_j2_3_3_3_var = "j2_3_3_3".Trim();
        protected static readonly string var_j2_3_12_3_var = "j2_3_12_3".Trim();
        protected static readonly string var_j2_3_30_3_var = "j2_3_30_3".Trim();
        protected static readonly string var_j2_3_68_3_var = "j2_3_68_3".Trim();
        protected static readonly string var_j2_3_71_3_var = "j2_3_71_3".Trim();
        protected static readonly string var_j2_3_72_3_var = "j2_3_72_3".Trim();
        protected static readonly string var_j2_3_74_3_var = "j2_3_74_3".Trim();
        protected static readonly string var_j2_3_75_3_var = "j2_3_75_3".Trim();
        protected static readonly string var_j2_3f_76_3_var = "j2_3f_76_3".Trim();
        protected static readonly string var_j2_3_77_3_var = "j2_3_77_3".Trim();
        protected static readonly string var_j2_3_70_3_var = "j2_3_70_3".Trim();
        protected static readonly string var_j2_3_73_3_var = "j2_3_73_3".Trim();
        protected static readonly string var_j2_3_79_3_var = "j2_3_79_3".Trim();
        protected static readonly string var_j2_3_86_3_var = "j2_3_86_3".Trim();
        protected static readonly string var_j2_3_87_3_var = "j2_3_87_3".Trim();
        protected static readonly string var_j2_3_88_3_var = "j2_3_88_3".Trim();
        protected static readonly string var_j2_3_91_3_var = "j2_3_91_3".Trim();
        protected static readonly string var_j2_3_92_3_var = "j2_3_92_3".Trim();
        protected static readonly string var_j2_3_94_3_var = "j2_3_94_3".Trim();
        protected static readonly string var_j2_3_95_3_var = "j2_3_95_3".Trim();
        protected static readonly string var_j2_3_96_3_var = "j2_3_96_3".Trim();
        protected static readonly string var_j2_3_97_3_var = "j2_3_97_3".Trim();
        protected static readonly string var_j2_3_90_3_var = "j2_3_90_3".Trim();
        protected static readonly string var_j2_3_93_3_var = "j2_3_93_3".Trim();
        protected static readonly string var_j2_3_99_3_var = "j2_3_99_3".Trim();
        protected static readonly string var_j2_3_83_3_var = "j2_3_83_3".Trim();
        protected static readonly string var_j2_3_84_3_var = "j2_3_84_3".Trim();
        #endregion

        #region //j1_3表col5
        /// <summary>
        /// Here j1_3 names ending in 4 alternate in small groups with j1_3f2 names ending in 3. The
        /// middle number matches up to 73 and is three lower from j1_3 77 on. For example,
        /// var_j1_3_80_4_var is followed by var_j1_3f2_77_3_var.
        /// </summary>
        protected static readonly string var_j1_3_3_4_var = "j1_3_3_4".Trim();
        protected static readonly string var_j1_3f2_3_3_var = "j1_3f2_3_3".Trim();
        protected static readonly string var_j1_3_12_4_var = "j1_3_12_4".Trim();
        protected static readonly string var_j1_3f2_12_3_var = "j1_3f2_12_3".Trim();
        protected static readonly string var_j1_3_30_4_var = "j1_3_30_4".Trim();
        protected static readonly string var_j1_3_62_4_var = "j1_3_62_4".Trim();
        protected static readonly string var_j1_3f2_30_3_var = "j1_3f2_30_3".Trim();
        protected static readonly string var_j1_3f2_62_3_var = "j1_3f2_62_3".Trim();
        protected static readonly string var_j1_3_65_4_var = "j1_3_65_4".Trim();
        protected static readonly string var_j1_3_66_4_var = "j1_3_66_4".Trim();
        protected static readonly string var_j1_3_68_4_var = "j1_3_68_4".Trim();
        protected static readonly string var_j1_3_69_4_var = "j1_3_69_4".Trim();
        protected static readonly string var_j1_3_70_4_var = "j1_3_70_4".Trim();
        protected static readonly string var_j1_3_71_4_var = "j1_3_71_4".Trim();
        protected static readonly string var_j1_3f2_65_3_var = "j1_3f2_65_3".Trim();
        protected static readonly string var_j1_3f2_66_3_var = "j1_3f2_66_3".Trim();
        protected static readonly string var_j1_3f2_68_3_var = "j1_3f2_68_3".Trim();
        protected static readonly string var_j1_3f2_69_3_var = "j1_3f2_69_3".Trim();
        protected static readonly string var_j1_3f2_70_3_var = "j1_3f2_70_3".Trim();
        protected static readonly string var_j1_3f2_71_3_var = "j1_3f2_71_3".Trim();
        protected static readonly string var_j1_3_64_4_var = "j1_3_64_4".Trim();
        protected static readonly string var_j1_3_67_4_var = "j1_3_67_4".Trim();
        protected static readonly string var_j1_3f2_64_3_var = "j1_3f2_64_3".Trim();
        protected static readonly string var_j1_3f2_67_3_var = "j1_3f2_67_3".Trim();
        protected static readonly string var_j1_3_73_4_var = "j1_3_73_4".Trim();
        protected static readonly string var_j1_3f2_73_3_var = "j1_3f2_73_3".Trim();
        protected static readonly string var_j1_3_80_4_var = "j1_3_80_4".Trim();
        protected static readonly string var_j1_3f2_77_3_var = "j1_3f2_77_3".Trim();
        protected static readonly string var_j1_3_81_4_var = "j1_3_81_4".Trim();
        protected static readonly string var_j1_3f2_78_3_var = "j1_3f2_78_3".Trim();
        protected static readonly string var_j1_3_82_4_var = "j1_3_82_4".Trim();
        protected static readonly string var_j1_3f2_79_3_var = "j1_3f2_79_3".Trim();
        protected static readonly string var_j1_3_85_4_var = "j1_3_85_4".Trim();
        protected static readonly string var_j1_3_86_4_var = "j1_3_86_4".Trim();
        protected static readonly string var_j1_3_88_4_var = "j1_3_88_4".Trim();
        protected static readonly string var_j1_3_89_4_var = "j1_3_89_4".Trim();
        protected static readonly string var_j1_3_90_4_var = "j1_3_90_4".Trim();
        protected static readonly string var_j1_3_91_4_var = "j1_3_91_4".Trim();
        protected static readonly string var_j1_3f2_82_3_var = "j1_3f2_82_3".Trim();
        protected static readonly string var_j1_3f2_83_3_var = "j1_3f2_83_3".Trim();
        protected static readonly string var_j1_3f2_85_3_var = "j1_3f2_85_3".Trim();
        protected static readonly string var_j1_3f2_86_3_var = "j1_3f2_86_3".Trim();
        protected static readonly string var_j1_3f2_87_3_var = "j1_3f2_87_3".Trim();
        protected static readonly string var_j1_3f2_88_3_var = "j1_3f2_88_3".Trim();
        protected static readonly string var_j1_3_84_4_var = "j1_3_84_4".Trim();
        protected static readonly string var_j1_3_87_4_var = "j1_3_87_4".Trim();
        protected static readonly string var_j1_3f2_81_3_var = "j1_3f2_81_3".Trim();
        protected static readonly string var_j1_3f2_84_3_var = "j1_3f2_84_3".Trim();
        protected static readonly string var_j1_3_93_4_var = "j1_3_93_4".Trim();
        protected static readonly string var_j1_3f2_90_3_var = "j1_3f2_90_3".Trim();
        protected static readonly string var_j1_3_77_4_var = "j1_3_77_4".Trim();
        protected static readonly string var_j1_3f2_74_3_var = "j1_3f2_74_3".Trim();
        protected static readonly string var_j1_3_78_4_var = "j1_3_78_4".Trim();
        protected static readonly string var_j1_3f2_75_3_var = "j1_3f2_75_3".Trim();
        #endregion

        #region//j2_3表col5
        /// <summary>
        /// j2_3 names ending in 4 alternate with j2_3f names ending in 3. From j2_3 83 on, the
        /// j2_3f middle number is three lower; for example, j2_3_86_4 is followed by j2_3f_83_3.
        /// var_j2_3f_76_4_var ends in 4 and sits among the j2_3 names.
        /// </summary>
        protected static readonly string var_j2_3_3_4_var = "j2_3_3_4".Trim();
        protected static readonly string var_j2_3f_3_3_var = "j2_3f_3_3".Trim();
        protected static readonly string var_j2_3_12_4_var = "j2_3_12_4".Trim();
        protected static readonly string var_j2_3f_12_3_var = "j2_3f_12_3".Trim();
        protected static readonly string var_j2_3_30_4_var = "j2_3_30_4".Trim();
        protected static readonly string var_j2_3_68_4_var = "j2_3_68_4".Trim();
        protected static readonly string var_j2_3f_30_3_var = "j2_3f_30_3".Trim();
        protected static readonly string var_j2_3f_68_3_var = "j2_3f_68_3".Trim();
        protected static readonly string var_j2_3_71_4_var = "j2_3_71_4".Trim();
        protected static readonly string var_j2_3_72_4_var = "j2_3_72_4".Trim();
        protected static readonly string var_j2_3_74_4_var = "j2_3_74_4".Trim();
        protected static readonly string var_j2_3_75_4_var = "j2_3_75_4".Trim();
        protected static readonly string var_j2_3f_76_4_var = "j2_3f_76_4".Trim();
        protected static readonly string var_j2_3_77_4_var = "j2_3_77_4".Trim();
        protected static readonly string var_j2_3f_71_3_var = "j2_3f_71_3".Trim();
        protected static readonly string var_j2_3f_72_3_var = "j2_3f_72_3".Trim();
        protected static readonly string var_j2_3f_74_3_var = "j2_3f_74_3".Trim();
        protected static readonly string var_j2_3f_75_3_var = "j2_3f_75_3".Trim();
        protected static readonly string var_j2_3f_77_3_var = "j2_3f_77_3".Trim();
        protected static readonly string var_j2_3_70_4_var = "j2_3_70_4".Trim();
        protected static readonly string var_j2_3_73_4_var = "j2_3_73_4".Trim();
        protected static readonly string var_j2_3f_70_3_var = "j2_3f_70_3".Trim();
        protected static readonly string var_j2_3f_73_3_var = "j2_3f_73_3".Trim();
        protected static readonly string var_j2_3_79_4_var = "j2_3_79_4".Trim();
        protected static readonly string var_j2_3f_79_3_var = "j2_3f_79_3".Trim();
        protected static readonly string var_j2_3_86_4_var = "j2_3_86_4".Trim();
        protected static readonly string var_j2_3f_83_3_var = "j2_3f_83_3".Trim();
        protected static readonly string var_j2_3_87_4_var = "j2_3_87_4".Trim();
        protected static readonly string var_j2_3f_84_3_var = "j2_3f_84_3".Trim();
        protected static readonly string var_j2_3_88_4_var = "j2_3_88_4".Trim();
        protected static readonly string var_j2_3f_85_3_var = "j2_3f_85_3".Trim();
        protected static readonly string var_j2_3_91_4_var = "j2_3_91_4".Trim();
        protected static readonly string var_j2_3_92_4_var = "j2_3_92_4".Trim();
        protected static readonly string var_j2_3_94_4_var = "j2_3_94_4".Trim();
        protected static readonly string var_j2_3_95_4_var = "j2_3_95_4".Trim();
        protected static readonly string var_j2_3_96_4_var = "j2_3_96_4".Trim();
        protected static readonly string var_j2_3_97_4_var = "j2_3_97_4".Trim();
        protected static readonly string var_j2_3f_88_3_var = "j2_3f_88_3".Trim();
        protected static readonly string var_j2_3f_89_3_var = "j2_3f_89_3".Trim();
        protected static readonly string var_j2_3f_91_3_var = "j2_3f_91_3".Trim();
        protected static readonly string var_j2_3f_92_3_var = "j2_3f_92_3".Trim();
        protected static readonly string var_j2_3f_93_3_var = "j2_3f_93_3".Trim();
        protected static readonly string var_j2_3f_94_3_var = "j2_3f_94_3".Trim();
        protected static readonly string var_j2_3_90_4_var = "j2_3_90_4".Trim();
        protected static readonly string var_j2_3_93_4_var = "j2_3_93_4".Trim();
        protected static readonly string var_j2_3f_87_3_var = "j2_3f_87_3".Trim();
        protected static readonly string var_j2_3f_90_3_var = "j2_3f_90_3".Trim();
        protected static readonly string var_j2_3_99_4_var = "j2_3_99_4".Trim();
        protected static readonly string var_j2_3f_96_3_var = "j2_3f_96_3".Trim();
        protected static readonly string var_j2_3_83_4_var = "j2_3_83_4".Trim();
        protected static readonly string var_j2_3f_80_3_var = "j2_3f_80_3".Trim();
        protected static readonly string var_j2_3_84_4_var = "j2_3_84_4".Trim();
        protected static readonly string var_j2_3f_81_3_var = "j2_3f_81_3".Trim();
        #endregion

        #region//j1_3表col6
        /// <summary>
        /// Same layout as the col5 region, with final numbers 5 and 4; for example, j1_3_80_5 is
        /// followed by j1_3f2_77_4.
        /// </summary>
        protected static readonly string var_j1_3_3_5_var = "j1_3_3_5".Trim();
        protected static readonly string var_j1_3f2_3_4_var = "j1_3f2_3_4".Trim();
        protected static readonly string var_j1_3_12_5_var = "j1_3_12_5".Trim();
        protected static readonly string var_j1_3f2_12_4_var = "j1_3f2_12_4".Trim();
        protected static readonly string var_j1_3_30_5_var = "j1_3_30_5".Trim();
        protected static readonly string var_j1_3_62_5_var = "j1_3_62_5".Trim();
        protected static readonly string var_j1_3f2_30_4_var = "j1_3f2_30_4".Trim();
        protected static readonly string var_j1_3f2_62_4_var = "j1_3f2_62_4".Trim();
        protected static readonly string var_j1_3_65_5_var = "j1_3_65_5".Trim();
        protected static readonly string var_j1_3_66_5_var = "j1_3_66_5".Trim();
        protected static readonly string var_j1_3_68_5_var = "j1_3_68_5".Trim();
        protected static readonly string var_j1_3_69_5_var = "j1_3_69_5".Trim();
        protected static readonly string var_j1_3_70_5_var = "j1_3_70_5".Trim();
        protected static readonly string var_j1_3_71_5_var = "j1_3_71_5".Trim();
        protected static readonly string var_j1_3f2_65_4_var = "j1_3f2_65_4".Trim();
        protected static readonly string var_j1_3f2_66_4_var = "j1_3f2_66_4".Trim();
        protected static readonly string var_j1_3f2_68_4_var = "j1_3f2_68_4".Trim();
        protected static readonly string var_j1_3f2_69_4_var = "j1_3f2_69_4".Trim();
        protected static readonly string var_j1_3f2_70_4_var = "j1_3f2_70_4".Trim();
        protected static readonly string var_j1_3f2_71_4_var = "j1_3f2_71_4".Trim();
        protected static readonly string var_j1_3_64_5_var = "j1_3_64_5".Trim();
        protected static readonly string var_j1_3_67_5_var = "j1_3_67_5".Trim();
        protected static readonly string var_j1_3f2_64_4_var = "j1_3f2_64_4".Trim();
        protected static readonly string var_j1_3f2_67_4_var = "j1_3f2_67_4".Trim();
        protected static readonly string var_j1_3_73_5_var = "j1_3_73_5".Trim();
        protected static readonly string var_j1_3f2_73_4_var = "j1_3f2_73_4".Trim();
        protected static readonly string var_j1_3_80_5_var = "j1_3_80_5".Trim();
        protected static readonly string var_j1_3f2_77_4_var = "j1_3f2_77_4".Trim();
        protected static readonly string var_j1_3_81_5_var = "j1_3_81_5".Trim();
        protected static readonly string var_j1_3f2_78_4_var = "j1_3f2_78_4".Trim();
        protected static readonly string var_j1_3_82_5_var = "j1_3_82_5".Trim();
        protected static readonly string var_j1_3f2_79_4_var = "j1_3f2_79_4".Trim();
        protected static readonly string var_j1_3_85_5_var = "j1_3_85_5".Trim();
        protected static readonly string var_j1_3_86_5_var = "j1_3_86_5".Trim();
        protected static readonly string var_j1_3_88_5_var = "j1_3_88_5".Trim();
        protected static readonly string var_j1_3_89_5_var = "j1_3_89_5".Trim();
        protected static readonly string var_j1_3_90_5_var = "j1_3_90_5".Trim();
        protected static readonly string var_j1_3_91_5_var = "j1_3_91_5".Trim();
        protected static readonly string var_j1_3f2_82_4_var = "j1_3f2_82_4".Trim();
        protected static readonly string var_j1_3f2_83_4_var = "j1_3f2_83_4".Trim();
        protected static readonly string var_j1_3f2_85_4_var = "j1_3f2_85_4".Trim();
        protected static readonly string var_j1_3f2_86_4_var = "j1_3f2_86_4".Trim();
        protected static readonly string var_j1_3f2_87_4_var = "j1_3f2_87_4".Trim();
        protected static readonly string var_j1_3f2_88_4_var = "j1_3f2_88_4".Trim();
        protected static readonly string var_j1_3_84_5_var = "j1_3_84_5".Trim();
        protected static readonly string var_j1_3_87_5_var = "j1_3_87_5".Trim();
        protected static readonly string var_j1_3f2_81_4_var = "j1_3f2_81_4".Trim();
        protected static readonly string var_j1_3f2_84_4_var = "j1_3f2_84_4".Trim();
        protected static readonly string var_j1_3_93_5_var = "j1_3_93_5".Trim();
        protected static readonly string var_j1_3f2_90_4_var = "j1_3f2_90_4".Trim();
        protected static readonly string var_j1_3_77_5_var = "j1_3_77_5".Trim();
        protected static readonly string var_j1_3f2_74_4_var = "j1_3f2_74_4".Trim();
        protected static readonly string var_j1_3_78_5_var = "j1_3_78_5".Trim();
        protected static readonly string var_j1_3f2_75_4_var = "j1_3f2_75_4".Trim();
        #endregion

        #region//j2_3表col6
        /// <summary>
        /// Same layout as the j2_3 col5 region, with final numbers 5 and 4; for example, j2_3_86_5
        /// is followed by j2_3f_83_4.
        /// </summary>
        protected static readonly string var_j2_3_3_5_var = "j2_3_3_5".Trim();
        protected static readonly string var_j2_3f_3_4_var = "j2_3f_3_4".Trim();
        protected static readonly string var_j2_3_12_5_var = "j2_3_12_5".Trim();
        protected static readonly string var_j2_3f_12_4_var = "j2_3f_12_4".Trim();
        protected static readonly string var_j2_3_30_5_var = "j2_3_30_5".Trim();
        protected static readonly string var_j2_3_68_5_var = "j2_3_68_5".Trim();
        protected static readonly string var_j2_3f_30_4_var = "j2_3f_30_4".Trim();
        protected static readonly string var_j2_3f_68_4_var = "j2_3f_68_4".Trim();
        protected static readonly string var_j2_3_71_5_var = "j2_3_71_5".Trim();
        protected static readonly string var_j2_3_72_5_var = "j2_3_72_5".Trim();
        protected static readonly string var_j2_3_74_5_var = "j2_3_74_5".Trim();
        protected static readonly string var_j2_3_75_5_var = "j2_3_75_5".Trim();
        protected static readonly string var_j2_3f_76_5_var = "j2_3f_76_5".Trim();
        protected static readonly string var_j2_3_77_5_var = "j2_3_77_5".Trim();
        protected static readonly string var_j2_3f_71_4_var = "j2_3f_71_4".Trim();
        protected static readonly string var_j2_3f_72_4_var = "j2_3f_72_4".Trim();
        protected static readonly string var_j2_3f_74_4_var = "j2_3f_74_4".Trim();
        protected static readonly string var_j2_3f_75_4_var = "j2_3f_75_4".Trim();
        protected static readonly string var_j2_3f_77_4_var = "j2_3f_77_4".Trim();
        protected static readonly string var_j2_3_70_5_var = "j2_3_70_5".Trim();
        protected static readonly string var_j2_3_73_5_var = "j2_3_73_5".Trim();
        protected static readonly string var_j2_3f_70_4_var = "j2_3f_70_4".Trim();
        protected static readonly string var_j2_3f_73_4_var = "j2_3f_73_4".Trim();
        protected static readonly string var_j2_3_79_5_var = "j2_3_79_5".Trim();
        protected static readonly string var_j2_3f_79_4_var = "j2_3f_79_4".Trim();
        protected static readonly string var_j2_3_86_5_var = "j2_3_86_5".Trim();
        protected static readonly string var_j2_3f_83_4_var = "j2_3f_83_4".Trim();
        protected static readonly string var_j2_3_87_5_var = "j2_3_87_5".Trim();
        protected static readonly string var_j2_3f_84_4_var = "j2_3f_84_4".Trim();
        protected static readonly string var_j2_3_88_5_var = "j2_3_88_5".Trim();
        protected static readonly string var_j2_3f_85_4_var = "j2_3f_85_4".Trim();
        protected static readonly string var_j2_3_91_5_var = "j2_3_91_5".Trim();
        protected static readonly string var_j2_3_92_5_var = "j2_3_92_5".Trim();
        protected static readonly string var_j2_3_94_5_var = "j2_3_94_5".Trim();
        protected static readonly string var_j2_3_95_5_var = "j2_3_95_5".Trim();
        protected static readonly string var_j2_3_96_5_var = "j2_3_96_5".Trim();
        protected static readonly string var_j2_3_97_5_var = "j2_3_97_5".Trim();
        protected static readonly string var_j2_3f_88_4_var = "j2_3f_88_4".Trim();
        protected static readonly string var_j2_3f_89_4_var = "j2_3f_89_4".Trim();
        protected static readonly string var_j2_3f_91_4_var = "j2_3f_91_4".Trim();
        protected static readonly string var_j2_3f_92_4_var = "j2_3f_92_4".Trim();
        protected static readonly string var_j2_3f_93_4_var = "j2_3f_93_4".Trim();
        protected static readonly string var_j2_3f_94_4_var = "j2_3f_94_4".Trim();
        protected static readonly string var_j2_3_90_5_var = "j2_3_90_5".Trim();
        protected static readonly string var_j2_3_93_5_var = "j2_3_93_5".Trim();
        protected static readonly string var_j2_3f_87_4_var = "j2_3f_87_4".Trim();
        protected static readonly string var_j2_3f_90_4_var = "j2_3f_90_4".Trim();
        protected static readonly string var_j2_3_99_5_var = "j2_3_99_5".Trim();
        protected static readonly string var_j2_3f_96_4_var = "j2_3f_96_4".Trim();
        protected static readonly string var_j2_3_83_5_var = "j2_3_83_5".Trim();
        protected static readonly string var_j2_3f_80_4_var = "j2_3f_80_4".Trim();
        protected static readonly string var_j2_3_84_5_var = "j2_3_84_5".Trim();
        protected static readonly string var_j2_3f_81_4_var = "j2_3f_81_4".Trim();
        #endregion

        #region//j1_2表
        protected static readonly string var_j1_2_3_1_var = "j1_2_3_1".Trim();//自然科学研究和试验发展经费支出主要来源
        protected static readonly string var_j1_2_4_1_var = "j1_2_4_1".Trim();
        protected static readonly string var_j1_2_5_1_var = "j1_2_5_1".Trim();
        protected static readonly string var_j1_2_6_1_var = "j1_2_6_1".Trim();
        protected static readonly string var_j1_2_7_1_var = "j1_2_7_1".Trim();
        protected static readonly string var_j1_2_8_1_var = "j1_2_8_1".Trim();
        protected static readonly string var_j1_2_9_1_var = "j1_2_9_1".Trim();
        protected static readonly string var_j1_2_10_1_var = "j1_2_10_1".Trim();
        protected static readonly string var_j1_2_11_1_var = "j1_2_11_1".Trim();
        protected static readonly string var_j1_2_12_1_var = "j1_2_12_1".Trim();
        protected static readonly string var_j1_2_13_1_var = "j1_2_13_1".Trim();
        protected static readonly string var_j1_2_14_1_var = "j1_2_14_1".Trim();//自然科学研究和试验发展经费支出来源构成
        protected static readonly string var_j1_2_15_1_var = "j1_2_15_1".Trim();
        protected static readonly string var_j1_2_19_1_var = "j1_2_19_1".Trim();
        protected static readonly string var_j1_2_21_1_var = "j1_2_21_1".Trim();
        protected static readonly string var_j1_2_22_1_var = "j1_2_22_1".Trim();
        protected static readonly string var_j1_2_23_1_var = "j1_2_23_1".Trim();
        protected static readonly string var_j1_2_24_1_var = "j1_2_24_1".Trim();
        protected static readonly string var_j1_2_25_1_var = "j1_2_25_1".Trim();
        protected static readonly string var_j1_2_26_1_var = "j1_2_26_1".Trim();
        protected static readonly string var_j1_2_27_1_var = "j1_2_27_1".Trim();
        protected static readonly string var_j1_2_28_1_var = "j1_2_28_1".Trim();
        protected static readonly string var_j1_2_29_1_var = "j1_2_29_1".Trim();
        protected static readonly string var_j1_2_30_1_var = "j1_2_30_1".Trim();
        protected static readonly string var_j1_2_31_1_var = "j1_2_31_1".Trim();
        protected static readonly string var_j1_2_32_1_var = "j1_2_32_1".Trim();
        protected static readonly string var_j1_2_33_1_var = "j1_2_33_1".Trim();
        protected static readonly string var_j1_2_34_1_var = "j1_2_34_1".Trim();
        protected static readonly string var_j1_2_35_1_var = "j1_2_35_1".Trim();
        protected static readonly string var_j1_2_36_1_var = "j1_2_36_1".Trim();
        protected static readonly string var_j1_2_calculate1_var = "j1_2_calculate1".Trim();
        #endregion

        #region//j1_2f2表
        protected static readonly string var_j1_2f2_3_1_var = "j1_2f2_3_1".Trim();
        protected static readonly string var_j1_2f2_4_1_var = "j1_2f2_4_1".Trim();
        protected static readonly string var_j1_2f2_5_1_var = "j1_2f2_5_1".Trim();
        protected static readonly string var_j1_2f2_6_1_var = "j1_2f2_6_1".Trim();
        protected static readonly string var_j1_2f2_7_1_var = "j1_2f2_7_1".Trim();
        protected static readonly string var_j1_2f2_8_1_var = "j1_2f2_8_1".Trim();
        protected static readonly string var_j1_2f2_9_1_var = "j1_2f2_9_1".Trim();
        protected static readonly string var_j1_2f2_10_1_var = "j1_2f2_10_1".Trim();
        #endregion

        #region//j2_2表
        protected static readonly string var_j2_2_3_1_var = "j2_2_3_1".Trim();
        protected static readonly string var_j2_2_4_1_var = "j2_2_4_1".Trim();
        protected static readonly string var_j2_2_5_1_var = "j2_2_5_1".Trim();
        protected static readonly string var_j2_2_6_1_var = "j2_2_6_1".Trim();
        protected static readonly string var_j2_2_7_1_var = "j2_2_7_1".Trim();
        protected static readonly string var_j2_2_8_1_var = "j2_2_8_1".Trim();
        protected static readonly string var_j2_2_9_1_var = "j2_2_9_1".Trim();
        protected static readonly string var_j2_2_10_1_var = "j2_2_10_1".Trim();
        protected static readonly string var_j2_2_11_1_var = "j2_2_11_1".Trim();
        protected static readonly string var_j2_2_12_1_var = "j2_2_12_1".Trim();
        protected static readonly string var_j2_2_13_1_var = "j2_2_13_1".Trim();
        protected static readonly string var_j2_2_15_1_var = "j2_2_15_1".Trim();
        protected static readonly string var_j2_2_17_1_var = "j2_2_17_1".Trim();
        protected static readonly string var_j2_2_18_1_var = "j2_2_18_1".Trim();
        protected static readonly string var_j2_2_19_1_var = "j2_2_19_1".Trim();
        protected static readonly string var_j2_2_20_1_var = "j2_2_20_1".Trim();
        protected static readonly string var_j2_2_21_1_var = "j2_2_21_1".Trim();
        protected static readonly string var_j2_2_22_1_var = "j2_2_22_1".Trim();
        protected static readonly string var_j2_2_23_1_var = "j2_2_23_1".Trim();
        protected static readonly string var_j2_2_24_1_var = "j2_2_24_1".Trim();
        protected static readonly string var_j2_2_25_1_var = "j2_2_25_1".Trim();
        protected static readonly string var_j2_2_26_1_var = "j2_2_26_1".Trim();
        protected static readonly string var_j2_2_27_1_var = "j2_2_27_1".Trim();
        protected static readonly string var_j2_2_28_1_var = "j2_2_28_1".Trim();
        protected static readonly string var_j2_2_29_1_var = "j2_2_29_1".Trim();
        protected static readonly string var_j2_2_calculate1_var = "j2_2_calculate1".Trim();
        #endregion

        #region//j2_2f表
        protected static readonly string var_j2_2f_3_1_var = "j2_2f_3_1".Trim();
        protected static readonly string var_j2_2f_4_1_var = "j2_2f_4_1".Trim();
        protected static readonly string var_j2_2f_5_1_var = "j2_2f_5_1".Trim();
        protected static readonly string var_j2_2f_6_1_var = "j2_2f_6_1".Trim();
        protected static readonly string var_j2_2f_7_1_var = "j2_2f_7_1".Trim();
        protected static readonly string var_j2_2f_8_1_var = "j2_2f_8_1".Trim();
        protected static readonly string var_j2_2f_9_1_var = "j2_2f_9_1".Trim();
        protected static readonly string var_j2_2f_10_1_var = "j2_2f_10_1".Trim();
        #endregion

        #region//j1_4表
        /// <summary>
        /// These are j5_ names under a j1_4 heading. Together with the j5 block above, they cover 1
        /// to 12 plus 16 and 20.
        /// </summary>
        protected static readonly string var_j5_16_1_var = "j5_16_1".Trim();
        protected static readonly string var_j5_20_1_var = "j5_20_1".Trim();
        protected static readonly string var_j5_4_1_var = "j5_4_1".Trim();
        protected static readonly string var_j5_6_1_var = "j5_6_1".Trim();
        protected static readonly string var_j5_8_1_var = "j5_8_1".Trim();
        #endregion
        #region//j1_3表
        protected static readonly string var_j1_3_4_1_var = "j1_3_4_1".Trim();
        protected static readonly string var_j1_3f2_4_1_var = "j1_3f2_4_1".Trim();
        protected static readonly string var_j1_3_5_1_var = "j1_3_5_1".Trim();
        protected static readonly string var_j1_3f2_5_1_var = "j1_3f2_5_1".Trim();
        protected static readonly string var_j1_3_6_1_var = "j1_3_6_1".Trim();
        protected static readonly string var_j1_3f2_6_1_var = "j1_3f2_6_1".Trim();
        protected static readonly string var_j1_3_7_1_var = "j1_3_7_1".Trim();
        protected static readonly string var_j1_3f2_7_1_var = "j1_3f2_7_1".Trim();
        protected static readonly string var_j1_3_8_1_var = "j1_3_8_1".Trim();
        protected static readonly string var_j1_3f2_8_1_var = "j1_3f2_8_1".Trim();
        protected static readonly string var_j1_3_9_1_var = "j1_3_9_1".Trim();
        protected static readonly string var_j1_3f2_9_1_var = "j1_3f2_9_1".Trim();
        protected static readonly string var_j1_3_10_1_var = "j1_3_10_1".Trim();
        protected static readonly string var_j1_3f2_10_1_var = "j1_3f2_10_1".Trim();
        protected static readonly string var_j1_3_11_1_var = "j1_3_11_1".Trim();
        protected static readonly string var_j1_3f2_11_1_var = "j1_3f2_11_1".Trim();
        protected static readonly string var_j1_3_13_1_var = "j1_3_13_1".Trim();
        protected static readonly string var_j1_3f2_13_1_var = "j1_3f2_13_1".Trim();
        protected static readonly string var_j1_3_14_1_var = "j1_3_14_1".Trim();
        protected static readonly string var_j1_3f2_14_1_var = "j1_3f2_14_1".Trim();
        protected static readonly string var_j1_3_15_1_var = "j1_3_15_1".Trim();
        protected static readonly string var_j1_3f2_15_1_var = "j1_3f2_15_1".Trim();
        protected static readonly string var_j1_3_16_1_var = "j1_3_16_1".Trim();
        protected static readonly string var_j1_3f2_16_1_var = "j1_3f2_16_1".Trim();
        protected static readonly string var_j1_3_17_1_var = "j1_3_17_1".Trim();
        protected static readonly string var_j1_3f2_17_1_var = "j1_3f2_17_1".Trim();
        protected static readonly string var_j1_3_18_1_var = "j1_3_18_1".Trim();
        protected static readonly string var_j1_3f2_18_1_var = "j1_3f2_18_1".Trim();
        protected static readonly string var_j1_3_19_1_var = "j1_3_19_1".Trim();
        protected static readonly string var_j1_3f2_19_1_var = "j1_3f2_19_1".Trim();
        protected static readonly string var_j1_3_20_1_var = "j1_3_20_1".Trim();
        protected static readonly string var_j1_3f2_20_1_var = "j1_3f2_20_1".Trim();
        protected static readonly string var_j1_3_21_1_var = "j1_3_21_1".Trim();
        protected static readonly string var_j1_3f2_21_1_var = "j1_3f2_21_1".Trim();
        protected static readonly string var_j1_3_22_1_var = "j1_3_22_1".Trim();
        protected static readonly string var_j1_3f2_22_1_var = "j1_3f2_22_1".Trim();
        protected static readonly string var_j1_3_23_1_var = "j1_3_23_1".Trim();
        protected static readonly string var_j1_3f2_23_1_var = "j1_3f2_23_1".Trim();
        protected static readonly string var_j1_3_24_1_var = "j1_3_24_1".Trim();
        protected static readonly string var_j1_3f2_24_1_var = "j1_3f2_24_1".Trim();
        protected static readonly string var_j1_3_25_1_var = "j1_3_25_1".Trim();
        protected static readonly string var_j1_3f2_25_1_var = "j1_3f2_25_1".Trim();
        protected static readonly string var_j1_3_26_1_var = "j1_3_26_1".Trim();
        protected static readonly string var_j1_3f2_26_1_var = "j1_3f2_26_1".Trim();
        protected static readonly string var_j1_3_27_1_var = "j1_3_27_1".Trim();
        protected static readonly string var_j1_3f2_27_1_var = "j1_3f2_27_1".Trim();
        protected static readonly string var_j1_3_28_1_var = "j1_3_28_1".Trim();
        protected static readonly string var_j1_3f2_28_1_var = "j1_3f2_28_1".Trim();
        protected static readonly string var_j1_3_29_1_var = "j1_3_29_1".Trim();
        protected static readonly string var_j1_3f2_29_1_var = "j1_3f2_29_1".Trim();
        protected static readonly string var_j1_3_31_1_var = "j1_3_31_1".Trim();
        protected static readonly string var_j1_3f2_31_1_var = "j1_3f2_31_1".Trim();
        protected static readonly string var_j1_3_32_1_var = "j1_3_32_1".Trim();
        protected static readonly string var_j1_3f2_32_1_var = "j1_3f2_32_1".Trim();
        protected static readonly string var_j1_3_33_1_var = "j1_3_33_1".Trim();
        protected static readonly string var_j1_3f2_33_1_var = "j1_3f2_33_1".Trim();
        protected static readonly string var_j1_3_34_1_var = "j1_3_34_1".Trim();
        protected static readonly string var_j1_3f2_34_1_var = "j1_3f2_34_1".Trim();
        protected static readonly string var_j1_3_35_1_var = "j1_3_35_1".Trim();
        protected static readonly string var_j1_3f2_35_1_var = "j1_3f2_35_1".Trim();
        protected static readonly string var_j1_3_36_1_var = "j1_3_36_1".Trim();
        protected static readonly string var_j1_3f2_36_1_var = "j1_3f2_36_1".Trim();
        protected static readonly string var_j1_3_37_1_var = "j1_3_37_1".Trim();
        protected static readonly string var_j1_3f2_37_1_var = "j1_3f2_37_1".Trim();
        protected static readonly string var_j1_3_38_1_var = "j1_3_38_1".Trim();
        protected static readonly string var_j1_3f2_38_1_var = "j1_3f2_38_1".Trim();
        protected static readonly string var_j1_3_39_1_var = "j1_3_39_1".Trim();
        protected static readonly string var_j1_3f2_39_1_var = "j1_3f2_39_1".Trim();
        protected static readonly string var_j1_3_40_1_var = "j1_3_40_1".Trim();
        protected static readonly string var_j1_3f2_40_1_var = "j1_3f2_40_1".Trim();
        protected static readonly string var_j1_3_41_1_var = "j1_3_41_1".Trim();
        protected static readonly string var_j1_3f2_41_1_var = "j1_3f2_41_1".Trim();
        protected static readonly string var_j1_3_42_1_var = "j1_3_42_1".Trim();
        protected static readonly string var_j1_3f2_42_1_var = "j1_3f2_42_1".Trim();
        protected static readonly string var_j1_3_43_1_var = "j1_3_43_1".Trim();
        protected static readonly string var_j1_3f2_43_1_var = "j1_3f2_43_1".Trim();
        protected static readonly string var_j1_3_44_1_var = "j1_3_44_1".Trim();
        protected static readonly string var_j1_3f2_44_1_var = "j1_3f2_44_1".Trim();
        protected static readonly string var_j1_3_45_1_var = "j1_3_45_1".Trim();
        protected static readonly string var_j1_3f2_45_1_var = "j1_3f2_45_1".Trim();
        protected static readonly string var_j1_3_46_1_var = "j1_3_46_1".Trim();
        protected static readonly string var_j1_3f2_46_1_var = "j1_3f2_46_1".Trim();
        protected static readonly string var_j1_3_47_1_var = "j1_3_47_1".Trim();
        protected static readonly string var_j1_3f2_47_1_var = "j1_3f2_47_1".Trim();
        protected static readonly string var_j1_3_48_1_var = "j1_3_48_1".Trim();
        protected static readonly string var_j1_3f2_48_1_var = "j1_3f2_48_1".Trim();
        protected static readonly string var_j1_3_49_1_var = "j1_3_49_1".Trim();
        protected static readonly string var_j1_3f2_49_1_var = "j1_3f2_49_1".Trim();
        protected static readonly string var_j1_3_50_1_var = "j1_3_50_1".Trim();
        protected static readonly string var_j1_3f2_50_1_var = "j1_3f2_50_1".Trim();
        protected static readonly string var_j1_3_51_1_var = "j1_3_51_1".Trim();
        protected static readonly string var_j1_3f2_51_1_var = "j1_3f2_51_1".Trim();
        protected static readonly string var_j1_3_52_1_var = "j1_3_52_1".Trim();
        protected static readonly string var_j1_3f2_52_1_var = "j1_3f2_52_1".Trim();
        protected static readonly string var_j1_3_53_1_var = "j1_3_53_1".Trim();
        protected static readonly string var_j1_3f2_53_1_var = "j1_3f2_53_1".Trim();
        protected static readonly string var_j1_3_54_1_var = "j1_3_54_1".Trim();
        protected static readonly string var_j1_3f2_54_1_var = "j1_3f2_54_1".Trim();
        protected static readonly string var_j1_3_55_1_var = "j1_3_55_1".Trim();
        protected static readonly string var_j1_3f2_55_1_var = "j1_3f2_55_1".Trim();
        protected static readonly string var_j1_3_56_1_var = "j1_3_56_1".Trim();
        protected static readonly string var_j1_3f2_56_1_var = "j1_3f2_56_1".Trim();
        protected static readonly string var_j1_3_57_1_var = "j1_3_57_1".Trim();
        protected static readonly string var_j1_3f2_57_1_var = "j1_3f2_57_1".Trim();
        protected static readonly string var_j1_3_58_1_var = "j1_3_58_1".Trim();
        protected static readonly string var_j1_3f2_58_1_var = "j1_3f2_58_1".Trim();
        protected static readonly string var_j1_3_60_1_var = "j1_3_60_1".Trim();
        protected static readonly string var_j1_3f2_60_1_var = "j1_3f2_60_1".Trim();
        protected static readonly string var_j1_3_61_1_var = "j1_3_61_1".Trim();
        protected static readonly string var_j1_3f2_61_1_var = "j1_3f2_61_1".Trim();
        protected static readonly string var_j1_3_65_1_var = "j1_3_65_1".Trim();
        protected static readonly string var_j1_3f2_65_1_var = "j1_3f2_65_1".Trim();
        protected static readonly string var_j1_3_66_1_var = "j1_3_66_1".Trim();
        protected static readonly string var_j1_3f2_66_1_var = "j1_3f2_66_1".Trim();
        protected static readonly string var_j1_3_68_1_var = "j1_3_68_1".Trim();
        protected static readonly string var_j1_3f2_68_1_var = "j1_3f2_68_1".Trim();
        protected static readonly string var_j1_3_69_1_var = "j1_3_69_1".Trim();
        protected static readonly string var_j1_3f2_69_1_var = "j1_3f2_69_1".Trim();
        protected static readonly string var_j1_3_70_1_var = "j1_3_70_1".Trim();
        protected static readonly string var_j1_3f2_70_1_var = "j1_3f2_70_1".Trim();
        protected static readonly string var_j1_3_71_1_var = "j1_3_71_1".Trim();
        protected static readonly string var_j1_3f2_71_1_var = "j1_3f2_71_1".Trim();
        protected static readonly string var_j1_3_72_1_var = "j1_3_72_1".Trim();
        protected static readonly string var_j1_3f2_72_1_var = "j1_3f2_72_1".Trim();
        protected static readonly string var_j1_3_64_1_var = "j1_3_64_1".Trim();
        protected static readonly string var_j1_3f2_64_1_var = "j1_3f2_64_1".Trim();
        protected static readonly string var_j1_3_67_1_var = "j1_3_67_1".Trim();
        protected static readonly string var_j1_3f2_67_1_var = "j1_3f2_67_1".Trim();
        protected static readonly string var_j1_3_73_1_var = "j1_3_73_1".Trim();
        protected static readonly string var_j1_3f2_73_1_var = "j1_3f2_73_1".Trim();
        protected static readonly string var_j1_3_74_1_var = "j1_3_74_1".Trim();
        protected static readonly string var_j1_3_75_1_var = "j1_3_75_1".Trim();
        protected static readonly string var_j1_3_76_1_var = "j1_3_76_1".Trim();
        protected static readonly string var_j1_3_77_1_var = "j1_3_77_1".Trim();
        protected static readonly string var_j1_3f2_74_1_var = "j1_3f2_74_1".Trim();
        protected static readonly string var_j1_3_78_1_var = "j1_3_78_1".Trim();
        protected static readonly string var_j1_3f2_75_1_var = "j1_3f2_75_1".Trim();
        protected static readonly string var_j1_3_59_1_var = "j1_3_59_1".Trim();
        protected static readonly string var_j1_3_62_1_var = "j1_3_62_1".Trim();
        protected static readonly string var_j1_3f2_59_1_var = "j1_3f2_59_1".Trim();
        protected static readonly string var_j1_3f2_62_1_var = "j1_3f2_62_1".Trim();
        #endregion

        #region//j2_3表
        protected static readonly string var_j2_3_4_1_var = "j2_3_4_1".Trim();
        protected static readonly string var_j2_3f_4_1_var = "j2_3f_4_1".Trim();
        protected static readonly string var_j2_3_5_1_var = "j2_3_5_1".Trim();
        protected static readonly string var_j2_3f_5_1_var = "j2_3f_5_1".Trim();
        protected static readonly string var_j2_3_6_1_var = "j2_3_6_1".Trim();
        protected static readonly string var_j2_3f_6_1_var = "j2_3f_6_1".Trim();
        protected static readonly string var_j2_3_7_1_var = "j2_3_7_1".Trim();
        protected static readonly string var_j2_3f_7_1_var = "j2_3f_7_1".Trim();
        protected static readonly string var_j2_3_8_1_var = "j2_3_8_1".Trim();
        protected static readonly string var_j2_3f_8_1_var = "j2_3f_8_1".Trim();
        protected static readonly string var_j2_3_9_1_var = "j2_3_9_1".Trim();
        protected static readonly string var_j2_3f_9_1_var = "j2_3f_9_1".Trim();
        protected static readonly string var_j2_3_10_1_var = "j2_3_10_1".Trim();
        protected static readonly string var_j2_3f_10_1_var = "j2_3f_10_1".Trim();
        protected static readonly string var_j2_3_11_1_var = "j2_3_11_1".Trim();
        protected static readonly string var_j2_3f_11_1_var = "j2_3f_11_1".Trim();
        protected static readonly string var_j2_3_13_1_var = "j2_3_13_1".Trim();
        protected static readonly string var_j2_3f_13_1_var = "j2_3f_13_1".Trim();
        protected static readonly string var_j2_3_14_1_var = "j2_3_14_1".Trim();
        protected static readonly string var_j2_3f_14_1_var = "j2_3f_14_1".Trim();
        protected static readonly string var_j2_3_15_1_var = "j2_3_15_1".Trim();
        protected static readonly string var_j2_3f_15_1_var = "j2_3f_15_1".Trim();
        protected static readonly string var_j2_3_16_1_var = "j2_3_16_1".Trim();
        protected static readonly string var_j2_3f_16_1_var = "j2_3f_16_1".Trim();
        protected static readonly string var_j2_3_17_1_var = "j2_3_17_1".Trim();
        protected static readonly string var_j2_3f_17_1_var = "j2_3f_17_1".Trim();
        protected static readonly string var_j2_3_18_1_var = "j2_3_18_1".Trim();
        protected static readonly string var_j2_3f_18_1_var = "j2_3f_18_1".Trim();
        protected static readonly string var_j2_3_19_1_var = "j2_3_19_1".Trim();
        protected static readonly string var_j2_3f_19_1_var = "j2_3f_19_1".Trim();
        protected static readonly string var_j2_3_20_1_var = "j2_3_20_1".Trim();
        protected static readonly string var_j2_3f_20_1_var = "j2_3f_20_1".Trim();
        protected static readonly string var_j2_3_21_1_var = "j2_3_21_1".Trim();
        protected static readonly string var_j2_3f_21_1_var = "j2_3f_21_1".Trim();
        protected static readonly string var_j2_3_22_1_var = "j2_3_22_1".Trim();
        protected static readonly string var_j2_3f_22_1_var = "j2_3f_22_1".Trim();
        protected static readonly string var_j2_3_23_1_var = "j2_3_23_1".Trim();
        protected static readonly string var_j2_3f_23_1_var = "j2_3f_23_1".Trim();
        protected static readonly string var_j2_3_24_1_var = "j2_3_24_1".Trim();
        protected static readonly string var_j2_3f_24_1_var = "j2_3f_24_1".Trim();
        protected static readonly string var_j2_3_25_1_var = "j2_3_25_1".Trim();
        protected static readonly string var_j2_3f_25_1_var = "j2_3f_25_1".Trim();
        protected static readonly string var_j2_3_26_1_var = "j2_3_26_1".Trim();
        protected static readonly string var_j2_3f_26_1_var = "j2_3f_26_1".Trim();
        protected static readonly string var_j2_3_27_1_var = "j2_3_27_1".Trim();
        protected static readonly string var_j2_3f_27_1_var = "j2_3f_27_1".Trim();
        protected static readonly string var_j2_3_28_1_var = "j2_3_28_1".Trim();
        protected static readonly string var_j2_3f_28_1_var = "j2_3f_28_1".Trim();
        protected static readonly string var_j2_3_29_1_var = "j2_3_29_1".Trim();
        protected static readonly string var_j2_3f_29_1_var = "j2_3f_29_1".Trim();
        protected static readonly string var_j2_3_31_1_var = "j2_3_31_1".Trim();
        protected static readonly string var_j2_3f_31_1_var = "j2_3f_31_1".Trim();
        protected static readonly string var_j2_3_32_1_var = "j2_3_32_1".Trim();
        protected static readonly string var_j2_3f_32_1_var = "j2_3f_32_1".Trim();
        protected static readonly string var_j2_3_33_1_var = "j2_3_33_1".Trim();
        protected static readonly string var_j2_3f_33_1_var = "j2_3f_33_1".Trim();
        protected static readonly string var_j2_3_34_1_var = "j2_3_34_1".Trim();
        protected static readonly string var_j2_3f_34_1_var = "j2_3f_34_1".Trim();
        protected static readonly string var_j2_3_35_1_var = "j2_3_35_1".Trim();
        protected static readonly string var_j2_3f_35_1_var = "j2_3f_35_1".Trim();
        protected static readonly string var_j2_3_36_1_var = "j2_3_36_1".Trim();
        protected static readonly string var_j2_3f_36_1_var = "j2_3f_36_1".Trim();
        protected static readonly string var_j2_3_37_1_var = "j2_3_37_1".Trim();
        protected static readonly string var_j2_3f_37_1_var = "j2_3f_37_1".Trim();
        protected static readonly string var_j2_3_38_1_var = "j2_3_38_1".Trim();
        protected static readonly string var_j2_3f_38_1_var = "j2_3f_38_1".Trim();
        protected static readonly string var_j2_3_39_1_var = "j2_3_39_1".Trim();
        protected static readonly string var_j2_3f_39_1_var = "j2_3f_39_1".Trim();
        protected static readonly string var_j2_3_40_1_var = "j2_3_40_1".Trim();
        protected static readonly string var_j2_3f_40_1_var = "j2_3f_40_1".Trim();
        protected static readonly string var_j2_3_41_1_var = "j2_3_41_1".Trim();
        protected static readonly string var_j2_3f_41_1_var = "j2_3f_41_1".Trim();
        protected static readonly string var_j2_3_42_1_var = "j2_3_42_1".Trim();
        protected static readonly string var_j2_3f_42_1_var = "j2_3f_42_1".Trim();
        protected static readonly string var_j2_3_43_1_var = "j2_3_43_1".Trim();
        protected static readonly string var_j2_3f_43_1_var = "j2_3f_43_1".Trim();
        protected static readonly string var_j2_3_44_1_var = "j2_3_44_1".Trim();
        protected static readonly string var_j2_3f_44_1_var = "j2_3f_44_1".Trim();
        protected static readonly string var_j2_3_45_1_var = "j2_3_45_1".Trim();
        protected static readonly string var_j2_3f_45_1_var = "j2_3f_45_1".Trim();
        protected static readonly string var_j2_3_46_1_var = "j2_3_46_1".Trim();
        protected static readonly string var_j2_3f_46_1_var = "j2_3f_46_1".Trim();
        protected static readonly string var_j2_3_47_1_var = "j2_3_47_1".Trim();
        protected static readonly string var_j2_3f_47_1_var = "j2_3f_47_1".Trim();
        protected static readonly string var_j2_3_48_1_var = "j2_3_48_1".Trim();
        protected static readonly string var_j2_3f_48_1_var = "j2_3f_48_1".Trim();
        protected static readonly string var_j2_3_49_1_var = "j2_3_49_1".Trim();
        protected static readonly string var_j2_3f_49_1_var = "j2_3f_49_1".Trim();
        protected static readonly string var_j2_3_50_1_var = "j2_3_50_1".Trim();
        protected static readonly string var_j2_3f_50_1_var = "j2_3f_50_1".Trim();
        protected static readonly string var_j2_3_51_1_var = "j2_3_51_1".Trim();
        protected static readonly string var_j2_3f_51_1_var = "j2_3f_51_1".Trim();
        protected static readonly string var_j2_3_52_1_var = "j2_3_52_1".Trim();
        protected static readonly string var_j2_3f_52_1_var = "j2_3f_52_1".Trim();
        protected static readonly string var_j2_3_53_1_var = "j2_3_53_1".Trim();
        protected static readonly string var_j2_3f_53_1_var = "j2_3f_53_1".Trim();
        protected static readonly string var_j2_3_54_1_var = "j2_3_54_1".Trim();
        protected static readonly string var_j2_3f_54_1_var = "j2_3f_54_1".Trim();
        protected static readonly string var_j2_3_55_1_var = "j2_3_55_1".Trim();
        protected static readonly string var_j2_3f_55_1_var = "j2_3f_55_1".Trim();
        protected static readonly string var_j2_3_56_1_var = "j2_3_56_1".Trim();
        protected static readonly string var_j2_3f_56_1_var = "j2_3f_56_1".Trim();
        protected static readonly string var_j2_3_57_1_var = "j2_3_57_1".Trim();
        protected static readonly string var_j2_3f_57_1_var = "j2_3f_57_1".Trim();
        protected static readonly string var_j2_3_58_1_var = "j2_3_58_1".Trim();
        protected static readonly string var_j2_3f_58_1_var = "j2_3f_58_1".Trim();
        protected static readonly string var_j2_3_59_1_var = "j2_3_59_1".Trim();
        protected static readonly string var_j2_3f_59_1_var = "j2_3f_59_1".Trim();
        protected static readonly string var_j2_3_60_1_var = "j2_3_60_1".Trim();
        protected static readonly string var_j2_3f_60_1_var = "j2_3f_60_1".Trim();
        protected static readonly string var_j2_3_61_1_var = "j2_3_61_1".Trim();
        protected static readonly string var_j2_3f_61_1_var = "j2_3f_61_1".Trim();
        protected static readonly string var_j2_3_62_1_var = "j2_3_62_1".Trim();
        protected static readonly string var_j2_3f_62_1_var = "j2_3f_62_1".Trim();
        protected static readonly string var_j2_3_63_1_var = "j2_3_63_1".Trim();
        protected static readonly string var_j2_3f_63_1_var = "j2_3f_63_1".Trim();
        protected static readonly string var_j2_3_64_1_var = "j2_3_64_1".Trim();
        protected static readonly string var_j2_3f_64_1_var = "j2_3f_64_1".Trim();
        protected static readonly string var_j2_3_65_1_var = "j2_3_65_1".Trim();
        protected static readonly string var_j2_3f_65_1_var = "j2_3f_65_1".Trim();
        protected static readonly string var_j2_3_68_1_var = "j2_3_68_1".Trim();
        protected static readonly string var_j2_3f_68_1_var = "j2_3f_68_1".Trim();
        protected static readonly string var_j2_3_66_1_var = "j2_3_66_1".Trim();
        protected static readonly string var_j2_3f_66_1_var = "j2_3f_66_1".Trim();
        protected static readonly string var_j2_3_67_1_var = "j2_3_67_1".Trim();
        protected static readonly string var_j2_3f_67_1_var = "j2_3f_67_1".Trim();
        protected static readonly string var_j2_3_71_1_var = "j2_3_71_1".Trim();
        protected static readonly string var_j2_3f_71_1_var = "j2_3f_71_1".Trim();
        protected static readonly string var_j2_3_72_1_var = "j2_3_72_1".Trim();
        protected static readonly string var_j2_3f_72_1_var = "j2_3f_72_1".Trim();
        protected static readonly string var_j2_3_74_1_var = "j2_3_74_1".Trim();
        protected static readonly string var_j2_3f_74_1_var = "j2_3f_74_1".Trim();
        protected static readonly string var_j2_3_75_1_var = "j2_3_75_1".Trim();
        protected static readonly string var_j2_3f_75_1_var = "j2_3f_75_1".Trim();
        protected static readonly string var_j2_3_76_1_var = "j2_3_76_1".Trim();
        protected static readonly string var_j2_3f_76_1_var = "j2_3f_76_1".Trim();
        protected static readonly string var_j2_3_77_1_var = "j2_3_77_1".Trim();
        protected static readonly string var_j2_3f_77_1_var = "j2_3f_77_1".Trim();
        protected static readonly string var_j2_3_78_1_var = "j2_3_78_1".Trim();
        protected static readonly string var_j2_3f_78_1_var = "j2_3f_78_1".Trim();
        protected static readonly string var_j2_3_70_1_var = "j2_3_70_1".Trim();
        protected static readonly string var_j2_3f_70_1_var = "j2_3f_70_1".Trim();
        protected static readonly string var_j2_3_73_1_var = "j2_3_73_1".Trim();
        protected static readonly string var_j2_3f_73_1_var = "j2_3f_73_1".Trim();
        protected static readonly string var_j2_3_79_1_var = "j2_3_79_1".Trim();
        protected static readonly string var_j2_3f_79_1_var = "j2_3f_79_1".Trim();
        protected static readonly string var_j2_3_80_1_var = "j2_3_80_1".Trim();
        protected static readonly string var_j2_3_81_1_var = "j2_3_81_1".Trim();
        protected static readonly string var_j2_3_82_1_var = "j2_3_82_1".Trim();
        protected static readonly string var_j2_3_83_1_var = "j2_3_83_1".Trim();
        protected static readonly string var_j2_3f_80_1_var = "j2_3f_80_1".Trim();
        protected static readonly string var_j2_3_84_1_var = "j2_3_84_1".Trim();
        protected static readonly string var_j2_3f_81_1_var = "j2_3f_81_1".Trim();
        #endregion

        #region//基本变量
        /// <summary>
        /// Every name here ends in 1, and j1_3, j1_3f2, j2_3 and j2_3f names sit together. From 77
        /// on, the same three-lower offset holds: j1_3_80_1 is followed by j1_3f2_77_1.
        /// </summary>
        protected static readonly string var_j1_3_3_1_var = "j1_3_3_1".Trim();
        protected static readonly string var_j1_3f2_2_1_var = "j1_3f2_2_1".Trim();
        protected static readonly string var_j1_3_12_1_var = "j1_3_12_1".Trim();
        protected static readonly string var_j1_3f2_12_1_var = "j1_3f2_12_1".Trim();
        protected static readonly string var_j1_3_30_1_var = "j1_3_30_1".Trim();
        protected static readonly string var_j1_3f2_30_1_var = "j1_3f2_30_1".Trim();
        protected static readonly string var_j1_3_80_1_var = "j1_3_80_1".Trim();
        protected static readonly string var_j1_3f2_77_1_var = "j1_3f2_77_1".Trim();
        protected static readonly string var_j1_3_81_1_var = "j1_3_81_1".Trim();
        protected static readonly string var_j1_3f2_78_1_var = "j1_3f2_78_1".Trim();
        protected static readonly string var_j1_3_82_1_var = "j1_3_82_1".Trim();
        protected static readonly string var_j1_3f2_79_1_var = "j1_3f2_79_1".Trim();
        protected static readonly string var_j1_3_85_1_var = "j1_3_85_1".Trim();
        protected static readonly string var_j1_3_86_1_var = "j1_3_86_1".Trim();
        protected static readonly string var_j1_3_88_1_var = "j1_3_88_1".Trim();
        protected static readonly string var_j1_3_89_1_var = "j1_3_89_1".Trim();
        protected static readonly string var_j1_3_90_1_var = "j1_3_90_1".Trim();
        protected static readonly string var_j1_3_91_1_var = "j1_3_91_1".Trim();
        protected static readonly string var_j1_3f2_82_1_var = "j1_3f2_82_1".Trim();
        protected static readonly string var_j1_3f2_83_1_var = "j1_3f2_83_1".Trim();
        protected static readonly string var_j1_3f2_85_1_var = "j1_3f2_85_1".Trim();
        protected static readonly string var_j1_3f2_86_1_var = "j1_3f2_86_1".Trim();
        protected static readonly string var_j1_3f2_87_1_var = "j1_3f2_87_1".Trim();
        protected static readonly string var_j1_3f2_88_1_var = "j1_3f2_88_1".Trim();
        protected static readonly string var_j1_3_84_1_var = "j1_3_84_1".Trim();
        protected static readonly string var_j1_3_87_1_var = "j1_3_87_1".Trim();
        protected static readonly string var_j1_3f2_81_1_var = "j1_3f2_81_1".Trim();
        protected static readonly string var_j1_3f2_84_1_var = "j1_3f2_84_1".Trim();
        protected static readonly string var_j1_3_93_1_var = "j1_3_93_1".Trim();
        protected static readonly string var_j1_3f2_90_1_var = "j1_3f2_90_1".Trim();
        protected static readonly string var_j2_3_3_1_var = "j2_3_3_1".Trim();
        protected static readonly string var_j2_3f_3_1_var = "j2_3f_3_1".Trim();
        protected static readonly string var_j2_3_12_1_var = "j2_3_12_1".Trim();
        protected static readonly string var_j2_3f_12_1_var = "j2_3f_12_1".Trim();
        protected static readonly string var_j2_3_30_1_var = "j2_3_30_1".Trim();
        protected static readonly string var_j2_3f_30_1_var = "j2_3f_30_1".Trim();
        protected static readonly string var_j2_3_86_1_var = "j2_3_86_1".Trim();
        protected static readonly string var_j2_3f_83_1_var = "j2_3f_83_1".Trim();
        protected static readonly string var_j2_3_87_1_var = "j2_3_87_1".Trim();
        protected static readonly string var_j2_3f_84_1_var = "j2_3f_84_1".Trim();
        protected static readonly string var_j2_3_88_1_var = "j2_3_88_1".Trim();
        protected static readonly string var_j2_3f_85_1_var = "j2_3f_85_1".Trim();
        protected static readonly string var_j2_3_91_1_var = "j2_3_91_1".Trim();
        protected static readonly string var_j2_3_92_1_var = "j2_3_92_1".Trim();
        protected static readonly string var_j2_3_94_1_var = "j2_3_94_1".Trim();
        protected static readonly string var_j2_3_95_1_var = "j2_3_95_1".Trim();
        protected static readonly string var_j2_3_96_1_var = "j2_3_96_1".Trim();
        protected static readonly string var_j2_3_97_1_var = "j2_3_97_1".Trim();
        protected static readonly string var_j2_3f_88_1_var = "j2_3f_88_1".Trim();
        protected static readonly string var_j2_3f_89_1_var = "j2_3f_89_1".Trim();
        protected static readonly string var_j2_3f_91_1_var = "j2_3f_91_1".Trim();
        protected static readonly string var_j2_3f_92_1_var = "j2_3f_92_1".Trim();
        protected static readonly string var_j2_3f_93_1_var = "j2_3f_93_1".Trim();
        protected static readonly string var_j2_3f_94_1_var = "j2_3f_94_1".Trim();
        protected static readonly string var_j2_3_90_1_var = "j2_3_90_1".Trim();
        protected static readonly string var_j2_3_93_1_var = "j2_3_93_1".Trim();
        protected static readonly string var_j2_3f_87_1_var = "j2_3f_87_1".Trim();
        protected static readonly string var_j2_3f_90_1_var = "j2_3f_90_1".Trim();
        protected static readonly string var_j2_3_99_1_var = "j2_3_99_1".Trim();
        protected static readonly string var_j2_3f_96_1_var = "j2_3f_96_1".Trim();
        #endregion

        #region//j1_3表col7
        /// <summary>
        /// The middle numbers run from 4 to 61 and skip 12 and 30. Names with those two numbers are
        /// listed in the other regions.
        /// </summary>
        protected static readonly string var_j1_3_4_2_var = "j1_3_4_2".Trim();
        protected static readonly string var_j1_3_5_2_var = "j1_3_5_2".Trim();
        protected static readonly string var_j1_3_6_2_var = "j1_3_6_2".Trim();
        protected static readonly string var_j1_3_7_2_var = "j1_3_7_2".Trim();
        protected static readonly string var_j1_3_8_2_var = "j1_3_8_2".Trim();
        protected static readonly string var_j1_3_9_2_var = "j1_3_9_2".Trim();
        protected static readonly string var_j1_3_10_2_var = "j1_3_10_2".Trim();
        protected static readonly string var_j1_3_11_2_var = "j1_3_11_2".Trim();
        protected static readonly string var_j1_3_13_2_var = "j1_3_13_2".Trim();
        protected static readonly string var_j1_3_14_2_var = "j1_3_14_2".Trim();
        protected static readonly string var_j1_3_15_2_var = "j1_3_15_2".Trim();
        protected static readonly string var_j1_3_16_2_var = "j1_3_16_2".Trim();
        protected static readonly string var_j1_3_17_2_var = "j1_3_17_2".Trim();
        protected static readonly string var_j1_3_18_2_var = "j1_3_18_2".Trim();
        protected static readonly string var_j1_3_19_2_var = "j1_3_19_2".Trim();
        protected static readonly string var_j1_3_20_2_var = "j1_3_20_2".Trim();
        protected static readonly string var_j1_3_21_2_var = "j1_3_21_2".Trim();
        protected static readonly string var_j1_3_22_2_var = "j1_3_22_2".Trim();
        protected static readonly string var_j1_3_23_2_var = "j1_3_23_2".Trim();
        protected static readonly string var_j1_3_24_2_var = "j1_3_24_2".Trim();
        protected static readonly string var_j1_3_25_2_var = "j1_3_25_2".Trim();
        protected static readonly string var_j1_3_26_2_var = "j1_3_26_2".Trim();
        protected static readonly string var_j1_3_27_2_var = "j1_3_27_2".Trim();
        protected static readonly string var_j1_3_28_2_var = "j1_3_28_2".Trim();
        protected static readonly string var_j1_3_29_2_var = "j1_3_29_2".Trim();
        protected static readonly string var_j1_3_31_2_var = "j1_3_31_2".Trim();
        protected static readonly string var_j1_3_32_2_var = "j1_3_32_2".Trim();
        protected static readonly string var_j1_3_33_2_var = "j1_3_33_2".Trim();
        protected static readonly string var_j1_3_34_2_var = "j1_3_34_2".Trim();
        protected static readonly string var_j1_3_35_2_var = "j1_3_35_2".Trim();
        protected static readonly string var_j1_3_36_2_var = "j1_3_36_2".Trim();
        protected static readonly string var_j1_3_37_2_var = "j1_3_37_2".Trim();
        protected static readonly string var_j1_3_38_2_var = "j1_3_38_2".Trim();
        protected static readonly string var_j1_3_39_2_var = "j1_3_39_2".Trim();
        protected static readonly string var_j1_3_40_2_var = "j1_3_40_2".Trim();
        protected static readonly string var_j1_3_41_2_var = "j1_3_41_2".Trim();
        protected static readonly string var_j1_3_42_2_var = "j1_3_42_2".Trim();
        protected static readonly string var_j1_3_43_2_var = "j1_3_43_2".Trim();
        protected static readonly string var_j1_3_44_2_var = "j1_3_44_2".Trim();
        protected static readonly string var_j1_3_45_2_var = "j1_3_45_2".Trim();
        protected static readonly string var_j1_3_46_2_var = "j1_3_46_2".Trim();
        protected static readonly string var_j1_3_47_2_var = "j1_3_47_2".Trim();
        protected static readonly string var_j1_3_48_2_var = "j1_3_48_2".Trim();
        protected static readonly string var_j1_3_49_2_var = "j1_3_49_2".Trim();
        protected static readonly string var_j1_3_50_2_var = "j1_3_50_2".Trim();
        protected static readonly string var_j1_3_51_2_var = "j1_3_51_2".Trim();
        protected static readonly string var_j1_3_52_2_var = "j1_3_52_2".Trim();
        protected static readonly string var_j1_3_53_2_var = "j1_3_53_2".Trim();
        protected static readonly string var_j1_3_54_2_var = "j1_3_54_2".Trim();
        protected static readonly string var_j1_3_55_2_var = "j1_3_55_2".Trim();
        protected static readonly string var_j1_3_56_2_var = "j1_3_56_2".Trim();
        protected static readonly string var_j1_3_57_2_var = "j1_3_57_2".Trim();
        protected static readonly string var_j1_3_58_2_var = "j1_3_58_2".Trim();
        protected static readonly string var_j1_3_59_2_var = "j1_3_59_2".Trim();
        protected static readonly string var_j1_3_60_2_var = "j1_3_60_2".Trim();
        protected static readonly string var_j1_3_61_2_var = "j1_3_61_2".Trim();
        #endregion

        #region//j2_3表col7
        /// <summary>
        /// Like the j1_3 block above, 12 and 30 are skipped. The list runs to 67 and adds 76 and
        /// 78.
        /// </summary>
        protected static readonly string var_j2_3_4_2_var = "j2_3_4_2".Trim();
        protected static readonly string var_j2_3_5_2_var = "j2_3_5_2".Trim();
        protected static readonly string var_j2_3_6_2_var = "j2_3_6_2".Trim();
        protected static readonly string var_j2_3_7_2_var = "j2_3_7_2".Trim();
        protected static readonly string var_j2_3_8_2_var = "j2_3_8_2".Trim();
        protected static readonly string var_j2_3_9_2_var = "j2_3_9_2".Trim();
        protected static readonly string var_j2_3_10_2_var = "j2_3_10_2".Trim();
        protected static readonly string var_j2_3_11_2_var = "j2_3_11_2".Trim();
        protected static readonly string var_j2_3_13_2_var = "j2_3_13_2".Trim();
        protected static readonly string var_j2_3_14_2_var = "j2_3_14_2".Trim();
        protected static readonly string var_j2_3_15_2_var = "j2_3_15_2".Trim();
        protected static readonly string var_j2_3_16_2_var = "j2_3_16_2".Trim();
        protected static readonly string var_j2_3_17_2_var = "j2_3_17_2".Trim();
        protected static readonly string var_j2_3_18_2_var = "j2_3_18_2".Trim();
        protected static readonly string var_j2_3_19_2_var = "j2_3_19_2".Trim();
        protected static readonly string var_j2_3_20_2_var = "j2_3_20_2".Trim();
        protected static readonly string var_j2_3_21_2_var = "j2_3_21_2".Trim();
        protected static readonly string var_j2_3_22_2_var = "j2_3_22_2".Trim();
        protected static readonly string var_j2_3_23_2_var = "j2_3_23_2".Trim();
        protected static readonly string var_j2_3_24_2_var = "j2_3_24_2".Trim();
        protected static readonly string var_j2_3_25_2_var = "j2_3_25_2".Trim();
        protected static readonly string var_j2_3_26_2_var = "j2_3_26_2".Trim();
        protected static readonly string var_j2_3_27_2_var = "j2_3_27_2".Trim();
        protected static readonly string var_j2_3_28_2_var = "j2_3_28_2".Trim();
        protected static readonly string var_j2_3_29_2_var = "j2_3_29_2".Trim();
        protected static readonly string var_j2_3_31_2_var = "j2_3_31_2".Trim();
        protected static readonly string var_j2_3_32_2_var = "j2_3_32_2".Trim();
        protected static readonly string var_j2_3_33_2_var = "j2_3_33_2".Trim();
        protected static readonly string var_j2_3_34_2_var = "j2_3_34_2".Trim();
        protected static readonly string var_j2_3_35_2_var = "j2_3_35_2".Trim();
        protected static readonly string var_j2_3_36_2_var = "j2_3_36_2".Trim();
        protected static readonly string var_j2_3_37_2_var = "j2_3_37_2".Trim();
        protected static readonly string var_j2_3_38_2_var = "j2_3_38_2".Trim();
        protected static readonly string var_j2_3_39_2_var = "j2_3_39_2".Trim();
        protected static readonly string var_j2_3_40_2_var = "j2_3_40_2".Trim();
        protected static readonly string var_j2_3_41_2_var = "j2_3_41_2".Trim();
        protected static readonly string var_j2_3_42_2_var = "j2_3_42_2".Trim();
        protected static readonly string var_j2_3_43_2_var = "j2_3_43_2".Trim();
        protected static readonly string var_j2_3_44_2_var = "j2_3_44_2".Trim();
        protected static readonly string var_j2_3_45_2_var = "j2_3_45_2".Trim();
        protected static readonly string var_j2_3_46_2_var = "j2_3_46_2".Trim();
        protected static readonly string var_j2_3_47_2_var = "j2_3_47_2".Trim();
        protected static readonly string var_j2_3_48_2_var = "j2_3_48_2".Trim();
        protected static readonly string var_j2_3_49_2_var = "j2_3_49_2".Trim();
        protected static readonly string var_j2_3_50_2_var = "j2_3_50_2".Trim();
        protected static readonly string var_j2_3_51_2_var = "j2_3_51_2".Trim();
        protected static readonly string var_j2_3_52_2_var = "j2_3_52_2".Trim();
        protected static readonly string var_j2_3_53_2_var = "j2_3_53_2".Trim();
        protected static readonly string var_j2_3_54_2_var = "j2_3_54_2".Trim();
        protected static readonly string var_j2_3_55_2_var = "j2_3_55_2".Trim();
        protected static readonly string var_j2_3_56_2_var = "j2_3_56_2".Trim();
        protected static readonly string var_j2_3_57_2_var = "j2_3_57_2".Trim();
        protected static readonly string var_j2_3_58_2_var = "j2_3_58_2".Trim();
        protected static readonly string var_j2_3_59_2_var = "j2_3_59_2".Trim();
        protected static readonly string var_j2_3_60_2_var = "j2_3_60_2".Trim();
        protected static readonly string var_j2_3_61_2_var = "j2_3_61_2".Trim();
        protected static readonly string var_j2_3_62_2_var = "j2_3_62_2".Trim();
        protected static readonly string var_j2_3_63_2_var = "j2_3_63_2".Trim();
        protected static readonly string var_j2_3_64_2_var = "j2_3_64_2".Trim();
        protected static readonly string var_j2_3_65_2_var = "j2_3_65_2".Trim();
        protected static readonly string var_j2_3_66_2_var = "j2_3_66_2".Trim();
        protected static readonly string var_j2_3_67_2_var = "j2_3_67_2".Trim();
        protected static readonly string var_j2_3_76_2_var = "j2_3_76_2".Trim();
        protected static readonly string var_j2_3_78_2_var = "j2_3_78_2".Trim();
        #endregion

        #region//j1_3表col8
        protected static readonly string var_j1_3_4_3_var = "j1_3_4_3".Trim();
        protected static readonly string var_j1_3_5_3_var = "j1_3_5_3".Trim();
        protected static readonly string var_j1_3_6_3_var = "j1_3_6_3".Trim();
        protected static readonly string var_j1_3_7_3_var = "j1_3_7_3".Trim();
        protected static readonly string var_j1_3_8_3_var = "j1_3_8_3".Trim();
        protected static readonly string var_j1_3_9_3_var = "j1_3_9_3".Trim();
        protected static readonly string var_j1_3_10_3_var = "j1_3_10_3".Trim();
        protected static readonly string var_j1_3_11_3_var = "j1_3_11_3".Trim();
        protected static readonly string var_j1_3_13_3_var = "j1_3_13_3".Trim();
        protected static readonly string var_j1_3_14_3_var = "j1_3_14_3".Trim();
        protected static readonly string var_j1_3_15_3_var = "j1_3_15_3".Trim();
        protected static readonly string var_j1_3_16_3_var = "j1_3_16_3".Trim();
        protected static readonly string var_j1_3_17_3_var = "j1_3_17_3".Trim();
        protected static readonly string var_j1_3_18_3_var = "j1_3_18_3".Trim();
        protected static readonly string var_j1_3_19_3_var = "j1_3_19_3".Trim();
        protected static readonly string var_j1_3_20_3_var = "j1_3_20_3".Trim();
        protected static readonly string var_j1_3_21_3_var = "j1_3_21_3".Trim();
        protected static readonly string var_j1_3_22_3_var = "j1_3_22_3".Trim();
        protected static readonly string var_j1_3_23_3_var = "j1_3_23_3".Trim();
        protected static readonly string var_j1_3_24_3_var = "j1_3_24_3".Trim();
        protected static readonly string var_j1_3_25_3_var = "j1_3_25_3".Trim();
        protected static readonly string var_j1_3_26_3_var = "j1_3_26_3".Trim();
        protected static readonly string var_j1_3_27_3_var = "j1_3_27_3".Trim();
        protected static readonly string var_j1_3_28_3_var = "j1_3_28_3".Trim();
        protected static readonly string var_j1_3_29_3_var = "j1_3_29_3".Trim();
        protected static readonly string var_j1_3_31_3_var = "j1_3_31_3".Trim();
        protected static readonly string var_j1_3_32_3_var = "j1_3_32_3".Trim();
        protected static readonly string var_j1_3_33_3_var = "j1_3_33_3".Trim();
        protected static readonly string var_j1_3_34_3_var = "j1_3_34_3".Trim();
        protected static readonly string var_j1_3_35_3_var = "j1_3_35_3".Trim();
        protected static readonly string var_j1_3_36_3_var = "j1_3_36_3".Trim();
        protected static readonly string var_j1_3_37_3_var = "j1_3_37_3".Trim();
        protected static readonly string var_j1_3_38_3_var = "j1_3_38_3".Trim();
        protected static readonly string var_j1_3_39_3_var = "j1_3_39_3".Trim();
        protected static readonly string var_j1_3_40_3_var = "j1_3_40_3".Trim();
        protected static readonly string var_j1_3_41_3_var = "j1_3_41_3".Trim();
        protected static readonly string var_j1_3_42_3_var = "j1_3_42_3".Trim();
        protected static readonly string var_j1_3_43_3_var = "j1_3_43_3".Trim();
        protected static readonly string var_j1_3_44_3_var = "j1_3_44_3".Trim();
        protected static readonly string var_j1_3_45_3_var = "j1_3_45_3".Trim();
        protected static readonly string var_j1_3_46_3_var = "j1_3_46_3".Trim();
        protected static readonly string var_j1_3_47_3_var = "j1_3_47_3".Trim();
        protected static readonly string var_j1_3_48_3_var = "j1_3_48_3".Trim();
        protected static readonly string var_j1_3_49_3_var = "j1_3_49_3".Trim();
        protected static readonly string var_j1_3_50_3_var = "j1_3_50_3".Trim();
        protected static readonly string var_j1_3_51_3_var = "j1_3_51_3".Trim();
        protected static readonly string var_j1_3_52_3_var = "j1_3_52_3".Trim();
        protected static readonly string var_j1_3_53_3_var = "j1_3_53_3".Trim();
        protected static readonly string var_j1_3_54_3_var = "j1_3_54_3".Trim();
        protected static readonly string var_j1_3_55_3_var = "j1_3_55_3".Trim();
        protected static readonly string var_j1_3_56_3_var = "j1_3_56_3".Trim();
        protected static readonly string var_j1_3_57_3_var = "j1_3_57_3".Trim();
        protected static readonly string var_j1_3_58_3_var = "j1_3_58_3".Trim();
        protected static readonly string var_j1_3_59_3_var = "j1_3_59_3".Trim();
        protected static readonly string var_j1_3_60_3_var = "j1_3_60_3".Trim();
        protected static readonly string var_j1_3_61_3_var = "j1_3_61_3".Trim();
        protected static readonly string var_j1_3_72_3_var = "j1_3_72_3".Trim();

        /// <summary>
        /// The same middle numbers as the j1_3 names above, plus 72, with final number 2.
        /// </summary>
        protected static readonly string var_j1_3f2_4_2_var = "j1_3f2_4_2".Trim();
        protected static readonly string var_j1_3f2_5_2_var = "j1_3f2_5_2".Trim();
        protected static readonly string var_j1_3f2_6_2_var = "j1_3f2_6_2".Trim();
        protected static readonly string var_j1_3f2_7_2_var = "j1_3f2_7_2".Trim();
        protected static readonly string var_j1_3f2_8_2_var = "j1_3f2_8_2".Trim();
        protected static readonly string var_j1_3f2_9_2_var = "j1_3f2_9_2".Trim();
        protected static readonly string var_j1_3f2_10_2_var = "j1_3f2_10_2".Trim();
        protected static readonly string var_j1_3f2_11_2_var = "j1_3f2_11_2".Trim();
        protected static readonly string var_j1_3f2_13_2_var = "j1_3f2_13_2".Trim();
        protected static readonly string var_j1_3f2_14_2_var = "j1_3f2_14_2".Trim();
        protected static readonly string var_j1_3f2_15_2_var = "j1_3f2_15_2".Trim();
        protected static readonly string var_j1_3f2_16_2_var = "j1_3f2_16_2".Trim();
        protected static readonly string var_j1_3f2_17_2_var = "j1_3f2_17_2".Trim();
        protected static readonly string var_j1_3f2_18_2_var = "j1_3f2_18_2".Trim();
        protected static readonly string var_j1_3f2_19_2_var = "j1_3f2_19_2".Trim();
        protected static readonly string var_j1_3f2_20_2_var = "j1_3f2_20_2".Trim();
        protected static readonly string var_j1_3f2_21_2_var = "j1_3f2_21_2".Trim();
        protected static readonly string var_j1_3f2_22_2_var = "j1_3f2_22_2".Trim();
        protected static readonly string var_j1_3f2_23_2_var = "j1_3f2_23_2".Trim();
        protected static readonly string var_j1_3f2_24_2_var = "j1_3f2_24_2".Trim();
        protected static readonly string var_j1_3f2_25_2_var = "j1_3f2_25_2".Trim();
        protected static readonly string var_j1_3f2_26_2_var = "j1_3f2_26_2".Trim();
        protected static readonly string var_j1_3f2_27_2_var = "j1_3f2_27_2".Trim();
        protected static readonly string var_j1_3f2_28_2_var = "j1_3f2_28_2".Trim();
        protected static readonly string var_j1_3f2_29_2_var = "j1_3f2_29_2".Trim();
        protected static readonly string var_j1_3f2_31_2_var = "j1_3f2_31_2".Trim();
        protected static readonly string var_j1_3f2_32_2_var = "j1_3f2_32_2".Trim();
        protected static readonly string var_j1_3f2_33_2_var = "j1_3f2_33_2".Trim();
        protected static readonly string var_j1_3f2_34_2_var = "j1_3f2_34_2".Trim();
        protected static readonly string var_j1_3f2_35_2_var = "j1_3f2_35_2".Trim();
        protected static readonly string var_j1_3f2_36_2_var = "j1_3f2_36_2".Trim();
        protected static readonly string var_j1_3f2_37_2_var = "j1_3f2_37_2".Trim();
        protected static readonly string var_j1_3f2_38_2_var = "j1_3f2_38_2".Trim();
        protected static readonly string var_j1_3f2_39_2_var = "j1_3f2_39_2".Trim();
        protected static readonly string var_j1_3f2_40_2_var = "j1_3f2_40_2".Trim();
        protected static readonly string var_j1_3f2_41_2_var = "j1_3f2_41_2".Trim();
        protected static readonly string var_j1_3f2_42_2_var = "j1_3f2_42_2".Trim();
        protected static readonly string var_j1_3f2_43_2_var = "j1_3f2_43_2".Trim();
        protected static readonly string var_j1_3f2_44_2_var = "j1_3f2_44_2".Trim();
        protected static readonly string var_j1_3f2_45_2_var = "j1_3f2_45_2".Trim();
        protected static readonly string var_j1_3f2_46_2_var = "j1_3f2_46_2".Trim();
        protected static readonly string var_j1_3f2_47_2_var = "j1_3f2_47_2".Trim();
        protected static readonly string var_j1_3f2_48_2_var = "j1_3f2_48_2".Trim();
        protected static readonly string var_j1_3f2_49_2_var = "j1_3f2_49_2".Trim();
        protected static readonly string var_j1_3f2_50_2_var = "j1_3f2_50_2".Trim();
        protected static readonly string var_j1_3f2_51_2_var = "j1_3f2_51_2".Trim();
        protected static readonly string var_j1_3f2_52_2_var = "j1_3f2_52_2".Trim();
        protected static readonly string var_j1_3f2_53_2_var = "j1_3f2_53_2".Trim();
        protected static readonly string var_j1_3f2_54_2_var = "j1_3f2_54_2".Trim();
        protected static readonly string var_j1_3f2_55_2_var = "j1_3f2_55_2".Trim();
        protected static readonly string var_j1_3f2_56_2_var = "j1_3f2_56_2".Trim();
        protected static readonly string var_j1_3f2_57_2_var = "j1_3f2_57_2".Trim();
        protected static readonly string var_j1_3f2_58_2_var = "j1_3f2_58_2".Trim();
        protected static readonly string var_j1_3f2_59_2_var = "j1_3f2_59_2".Trim();
        protected static readonly string var_j1_3f2_60_2_var = "j1_3f2_60_2".Trim();
        protected static readonly string var_j1_3f2_61_2_var = "j1_3f2_61_2".Trim();
        protected static readonly string var_j1_3f2_72_2_var = "j1_3f2_72_2".Trim();
        #endregion

        #region//j2_3表col8
        protected static readonly string var_j2_3_4_3_var = "j2_3_4_3".Trim();
        protected static readonly string var_j2_3_5_3_var = "j2_3_5_3".Trim();
        protected static readonly string var_j2_3_6_3_var = "j2_3_6_3".Trim();
        protected static readonly string var_j2_3_7_3_var = "j2_3_7_3".Trim();
        protected static readonly string var_j2_3_8_3_var = "j2_3_8_3".Trim();
        protected static readonly string var_j2_3_9_3_var = "j2_3_9_3".Trim();
        protected static readonly string var_j2_3_10_3_var = "j2_3_10_3".Trim();
        protected static readonly string var_j2_3_11_3_var = "j2_3_11_3".Trim();
        protected static readonly string var_j2_3_13_3_var = "j2_3_13_3".Trim();
        protected static readonly string var_j2_3_14_3_var = "j2_3_14_3".Trim();
        protected static readonly string var_j2_3_15_3_var = "j2_3_15_3".Trim();
        protected static readonly string var_j2_3_16_3_var = "j2_3_16_3".Trim();
        protected static readonly string var_j2_3_17_3_var = "j2_3_17_3".Trim();
        protected static readonly string var_j2_3_18_3_var = "j2_3_18_3".Trim();
        protected static readonly string var_j2_3_19_3_var = "j2_3_19_3".Trim();
        protected static readonly string var_j2_3_20_3_var = "j2_3_20_3".Trim();
        protected static readonly string var_j2_3_21_3_var = "j2_3_21_3".Trim();
        protected static readonly string var_j2_3_22_3_var = "j2_3_22_3".Trim();
        protected static readonly string var_j2_3_23_3_var = "j2_3_23_3".Trim();
        protected static readonly string var_j2_3_24_3_var = "j2_3_24_3".Trim();
        protected static readonly string var_j2_3_25_3_var = "j2_3_25_3".Trim();
        protected static readonly string var_j2_3_26_3_var = "j2_3_26_3".Trim();
        protected static readonly string var_j2_3_27_3_var = "j2_3_27_3".Trim();
        protected static readonly string var_j2_3_28_3_var = "j2_3_28_3".Trim();
        protected static readonly string var_j2_3_29_3_var = "j2_3_29_3".Trim();
        protected static readonly string var_j2_3_31_3_var = "j2_3_31_3".Trim();
        protected static readonly string var_j2_3_32_3_var = "j2_3_32_3".Trim();
        protected static readonly string var_j2_3_33_3_var = "j2_3_33_3".Trim();
        protected static readonly string var_j2_3_34_3_var = "j2_3_34_3".Trim();
        protected static readonly string var_j2_3_35_3_var = "j2_3_35_3".Trim();
        protected static readonly string var_j2_3_36_3_var = "j2_3_36_3".Trim();
        protected static readonly string var_j2_3_37_3_var = "j2_3_37_3".Trim();
        protected static readonly string var_j2_3_38_3_var = "j2_3_38_3".Trim();
        protected static readonly string var_j2_3_39_3_var = "j2_3_39_3".Trim();
        protected static readonly string var_j2_3_40_3_var = "j2_3_40_3".Trim();
        protected static readonly string var_j2_3_41_3_var = "j2_3_41_3".Trim();
        protected static readonly string var_j2_3_42_3_var = "j2_3_42_3".Trim();
        protected static readonly string var_j2_3_43_3_var = "j2_3_43_3".Trim();
        protected static readonly string var_j2_3_44_3_var = "j2_3_44_3".Trim();
        protected static readonly string var_j2_3_45_3_var = "j2_3_45_3".Trim();
        protected static readonly string var_j2_3_46_3_var = "j2_3_46_3".Trim();
        protected static readonly string var_j2_3_47_3_var = "j2_3_47_3".Trim();
        protected static readonly string var_j2_3_48_3_var = "j2_3_48_3".Trim();
        protected static readonly string var_j2_3_49_3_var = "j2_3_49_3".Trim();
        protected static readonly string var_j2_3_50_3_var = "j2_3_50_3".Trim();
        protected static readonly string var_j2_3_51_3_var = "j2_3_51_3".Trim();
        protected static readonly string var_j2_3_52_3_var = "j2_3_52_3".Trim();
        protected static readonly string var_j2_3_53_3_var = "j2_3_53_3".Trim();
        protected static readonly string var_j2_3_54_3_var = "j2_3_54_3".Trim();
        protected static readonly string var_j2_3_55_3_var = "j2_3_55_3".Trim();
        protected static readonly string var_j2_3_56_3_var = "j2_3_56_3".Trim();
        protected static readonly string var_j2_3_57_3_var = "j2_3_57_3".Trim();
        protected static readonly string var_j2_3_58_3_var = "j2_3_58_3".Trim();
        protected static readonly string var_j2_3_59_3_var = "j2_3_59_3".Trim();
        protected static readonly string var_j2_3_60_3_var = "j2_3_60_3".Trim();
        protected static readonly string var_j2_3_61_3_var = "j2_3_61_3".Trim();
        protected static readonly string var_j2_3_62_3_var = "j2_3_62_3".Trim();
        protected static readonly string var_j2_3_63_3_var = "j2_3_63_3".Trim();
        protected static readonly string var_j2_3_64_3_var = "j2_3_64_3".Trim();
        protected static readonly string var_j2_3_65_3_var = "j2_3_65_3".Trim();
        protected static readonly string var_j2_3_66_3_var = "j2_3_66_3".Trim();
        protected static readonly string var_j2_3_67_3_var = "j2_3_67_3".Trim();
        protected static readonly string var_j2_3_76_3_var = "j2_3_76_3".Trim();
        protected static readonly string var_j2_3_78_3_var = "j2_3_78_3".Trim();

        protected static readonly string var_j2_3f_65_2_var = "j2_3f_65_2".Trim();
        protected static readonly string var_j2_3f_4_2_var = "j2_3f_4_2".Trim();
        protected static readonly string var_j2_3f_5_2_var = "j2_3f_5_2".Trim();
        protected static readonly string var_j2_3f_6_2_var = "j2_3f_6_2".Trim();
        protected static readonly string var_j2_3f_7_2_var = "j2_3f_7_2".Trim();
        protected static readonly string var_j2_3f_8_2_var = "j2_3f_8_2".Trim();
        protected static readonly string var_j2_3f_9_2_var = "j2_3f_9_2".Trim();
        protected static readonly string var_j2_3f_10_2_var = "j2_3f_10_2".Trim();
        protected static readonly string var_j2_3f_11_2_var = "j2_3f_11_2".Trim();
        protected static readonly string var_j2_3f_13_2_var = "j2_3f_13_2".Trim();
        protected static readonly string var_j2_3f_14_2_var = "j2_3f_14_2".Trim();
        protected static readonly string var_j2_3f_15_2_var = "j2_3f_15_2".Trim();
        protected static readonly string var_j2_3f_16_2_var = "j2_3f_16_2".Trim();
        protected static readonly string var_j2_3f_17_2_var = "j2_3f_17_2".Trim();
        protected static readonly string var_j2_3f_18_2_var = "j2_3f_18_2".Trim();
        protected static readonly string var_j2_3f_19_2_var = "j2_3f_19_2".Trim();
        protected static readonly string var_j2_3f_20_2_var = "j2_3f_20_2".Trim();
        protected static readonly string var_j2_3f_21_2_var = "j2_3f_21_2".Trim();
        protected static readonly string var_j2_3f_22_2_var = "j2_3f_22_2".Trim();
        protected static readonly string var_j2_3f_23_2_var = "j2_3f_23_2".Trim();
        protected static readonly string var_j2_3f_24_2_var = "j2_3f_24_2".Trim();
        protected static readonly string var_j2_3f_25_2_var = "j2_3f_25_2".Trim();
        protected static readonly string var_j2_3f_26_2_var = "j2_3f_26_2".Trim();
        protected static readonly string var_j2_3f_27_2_var = "j2_3f_27_2".Trim();
        protected static readonly string var_j2_3f_28_2_var = "j2_3f_28_2".Trim();
        protected static readonly string var_j2_3f_29_2_var = "j2_3f_29_2".Trim();
        protected static readonly string var_j2_3f_31_2_var = "j2_3f_31_2".Trim();
        protected static readonly string var_j2_3f_32_2_var = "j2_3f_32_2".Trim();
        protected static readonly string var_j2_3f_33_2_var = "j2_3f_33_2".Trim();
        protected static readonly string var_j2_3f_34_2_var = "j2_3f_34_2".Trim();
        protected static readonly string var_j2_3f_35_2_var = "j2_3f_35_2".Trim();
        protected static readonly string var_j2_3f_36_2_var = "j2_3f_36_2".Trim();
        protected static readonly string var_j2_3f_37_2_var = "j2_3f_37_2".Trim();
        protected static readonly string var_j2_3f_38_2_var = "j2_3f_38_2".Trim();
        protected static readonly string var_j2_3f_39_2_var = "j2_3f_39_2".Trim();
        protected static readonly string var_j2_3f_40_2_var = "j2_3f_40_2".Trim();
        protected static readonly string var_j2_3f_41_2_var = "j2_3f_41_2".Trim();
        protected static readonly string var_j2_3f_42_2_var = "j2_3f_42_2".Trim();
        protected static readonly string var_j2_3f_43_2_var = "j2_3f_43_2".Trim();
        protected static readonly string var_j2_3f_44_2_var = "j2_3f_44_2".Trim();
        protected static readonly string var_j2_3f_45_2_var = "j2_3f_45_2".Trim();
        protected static readonly string var_j2_3f_46_2_var = "j2_3f_46_2".Trim();
        protected static readonly string var_j2_3f_47_2_var = "j2_3f_47_2".Trim();
        protected static readonly string var_j2_3f_48_2_var = "j2_3f_48_2".Trim();
        protected static readonly string var_j2_3f_49_2_var = "j2_3f_49_2".Trim();
        protected static readonly string var_j2_3f_50_2_var = "j2_3f_50_2".Trim();
        protected static readonly string var_j2_3f_51_2_var = "j2_3f_51_2".Trim();
        protected static readonly string var_j2_3f_52_2_var = "j2_3f_52_2".Trim();
        protected static readonly string var_j2_3f_53_2_var = "j2_3f_53_2".Trim();
        protected static readonly string var_j2_3f_54_2_var = "j2_3f_54_2".Trim();
        protected static readonly string var_j2_3f_55_2_var = "j2_3f_55_2".Trim();
        protected static readonly string var_j2_3f_56_2_var = "j2_3f_56_2".Trim();
        protected static readonly string var_j2_3f_57_2_var = "j2_3f_57_2".Trim();
        protected static readonly string var_j2_3f_58_2_var = "j2_3f_58_2".Trim();
        protected static readonly string var_j2_3f_59_2_var = "j2_3f_59_2".Trim();
        protected static readonly string var_j2_3f_60_2_var = "j2_3f_60_2".Trim();
        protected static readonly string var_j2_3f_61_2_var = "j2_3f_61_2".Trim();
        protected static readonly string var_j2_3f_62_2_var = "j2_3f_62_2".Trim();
        protected static readonly string var_j2_3f_63_2_var = "j2_3f_63_2".Trim();
        protected static readonly string var_j2_3f_64_2_var = "j2_3f_64_2".Trim();
        protected static readonly string var_j2_3f_66_2_var = "j2_3f_66_2".Trim();
        protected static readonly string var_j2_3f_67_2_var = "j2_3f_67_2".Trim();
        protected static readonly string var_j2_3f_78_2_var = "j2_3f_78_2".Trim();
        #endregion

        #region//j1_3表col9
        protected static readonly string var_j1_3_4_4_var = "j1_3_4_4".Trim();
        protected static readonly string var_j1_3_5_4_var = "j1_3_5_4".Trim();
        protected static readonly string var_j1_3_6_4_var = "j1_3_6_4".Trim();
        protected static readonly string var_j1_3_7_4_var = "j1_3_7_4".Trim();
        protected static readonly string var_j1_3_8_4_var = "j1_3_8_4".Trim();
        protected static readonly string var_j1_3_9_4_var = "j1_3_9_4".Trim();
        protected static readonly string var_j1_3_10_4_var = "j1_3_10_4".Trim();
        protected static readonly string var_j1_3_11_4_var = "j1_3_11_4".Trim();
        protected static readonly string var_j1_3_13_4_var = "j1_3_13_4".Trim();
        protected static readonly string var_j1_3_14_4_var = "j1_3_14_4".Trim();
        protected static readonly string var_j1_3_15_4_var = "j1_3_15_4".Trim();
        protected static readonly string var_j1_3_16_4_var = "j1_3_16_4".Trim();
        protected static readonly string var_j1_3_17_4_var = "j1_3_17_4".Trim();
        protected static readonly string var_j1_3_18_4_var = "j1_3_18_4".Trim();
        protected static readonly string var_j1_3_19_4_var = "j1_3_19_4".Trim();
        protected static readonly string var_j1_3_20_4_var = "j1_3_20_4".Trim();
        protected static readonly string var_j1_3_21_4_var = "j1_3_21_4".Trim();
        protected static readonly string var_j1_3_22_4_var = "j1_3_22_4".Trim();
        protected static readonly string var_j1_3_23_4_var = "j1_3_23_4".Trim();
        protected static readonly string var_j1_3_24_4_var = "j1_3_24_4".Trim();
        protected static readonly string var_j1_3_25_4_var = "j1_3_25_4".Trim();
        protected static readonly string var_j1_3_26_4_var = "j1_3_26_4".Trim();
        protected static readonly string var_j1_3_27_4_var = "j1_3_27_4".Trim();
        protected static readonly string var_j1_3_28_4_var = "j1_3_28_4".Trim();
        protected static readonly string var_j1_3_29_4_var = "j1_3_29_4".Trim();
        protected static readonly string var_j1_3_31_4_var = "j1_3_31_4".Trim();
        protected static readonly string var_j1_3_32_4_var = "j1_3_32_4".Trim();
        protected static readonly string var_j1_3_33_4_var = "j1_3_33_4".Trim();
        protected static readonly string var_j1_3_34_4_var = "j1_3_34_4".Trim();
        protected static readonly string var_j1_3_35_4_var = "j1_3_35_4".Trim();
        protected static readonly string var_j1_3_36_4_var = "j1_3_36_4".Trim();
        protected static readonly string var_j1_3_37_4_var = "j1_3_37_4".Trim();
        protected static readonly string var_j1_3_38_4_var = "j1_3_38_4".Trim();
        protected static readonly string var_j1_3_39_4_var = "j1_3_39_4".Trim();
        protected static readonly string var_j1_3_40_4_var = "j1_3_40_4".Trim();
        protected static readonly string var_j1_3_41_4_var = "j1_3_41_4".Trim();
        protected static readonly string var_j1_3_42_4_var = "j1_3_42_4".Trim();
        protected static readonly string var_j1_3_43_4_var = "j1_3_43_4".Trim();
        protected static readonly string var_j1_3_44_4_var = "j1_3_44_4".Trim();
        protected static readonly string var_j1_3_45_4_var = "j1_3_45_4".Trim();
        protected static readonly string var_j1_3_46_4_var = "j1_3_46_4".Trim();
        protected static readonly string var_j1_3_47_4_var = "j1_3_47_4".Trim();
        protected static readonly string var_j1_3_48_4_var = "j1_3_48_4".Trim();
        protected static readonly string var_j1_3_49_4_var = "j1_3_49_4".Trim();
        protected static readonly string var_j1_3_50_4_var = "j1_3_50_4".Trim();
        protected static readonly string var_j1_3_51_4_var = "j1_3_51_4".Trim();
        protected static readonly string var_j1_3_52_4_var = "j1_3_52_4".Trim();
        protected static readonly string var_j1_3_53_4_var = "j1_3_53_4".Trim();
        protected static readonly string var_j1_3_54_4_var = "j1_3_54_4".Trim();
        protected static readonly string var_j1_3_55_4_var = "j1_3_55_4".Trim();
        protected static readonly string var_j1_3_56_4_var = "j1_3_56_4".Trim();
        protected static readonly string var_j1_3_57_4_var = "j1_3_57_4".Trim();
        protected static readonly string var_j1_3_58_4_var = "j1_3_58_4".Trim();
        protected static readonly string var_j1_3_59_4_var = "j1_3_59_4".Trim();
        protected static readonly string var_j1_3_60_4_var = "j1_3_60_4".Trim();
        protected static readonly string var_j1_3_61_4_var = "j1_3_61_4".Trim();
        protected static readonly string var_j1_3_72_4_var = "j1_3_72_4".Trim();

        protected static readonly string var_j1_3f2_4_3_var = "j1_3f2_4_3".Trim();
        protected static readonly string var_j1_3f2_5_3_var = "j1_3f2_5_3".Trim();
        protected static readonly string var_j1_3f2_6_3_var = "j1_3f2_6_3".Trim();
        protected static readonly string var_j1_3f2_7_3_var = "j1_3f2_7_3".Trim();
        protected static readonly string var_j1_3f2_8_3_var = "j1_3f2_8_3".Trim();
        protected static readonly string var_j1_3f2_9_3_var = "j1_3f2_9_3".Trim();
        protected static readonly string var_j1_3f2_10_3_var = "j1_3f2_10_3".Trim();
        protected static readonly string var_j1_3f2_11_3_var = "j1_3f2_11_3".Trim();
        protected static readonly string var_j1_3f2_13_3_var = "j1_3f2_13_3".Trim();
        protected static readonly string var_j1_3f2_14_3_var = "j1_3f2_14_3".Trim();
        protected static readonly string var_j1_3f2_15_3_var = "j1_3f2_15_3".Trim();
        protected static readonly string var_j1_3f2_16_3_var = "j1_3f2_16_3".Trim();
        protected static readonly string var_j1_3f2_17_3_var = "j1_3f2_17_3".Trim();
        protected static readonly string var_j1_3f2_18_3_var = "j1_3f2_18_3".Trim();
        protected static readonly string var_j1_3f2_19_3_var = "j1_3f2_19_3".Trim();
        protected static readonly string var_j1_3f2_20_3_var = "j1_3f2_20_3".Trim();
        protected static readonly string var_j1_3f2_21_3_var = "j1_3f2_21_3".Trim();
        protected static readonly string var_j1_3f2_22_3_var = "j1_3f2_22_3".Trim();
        protected static readonly string var_j1_3f2_23_3_var = "j1_3f2_23_3".Trim();
        protected static readonly string var_j1_3f2_24_3_var = "j1_3f2_24_3".Trim();
        protected static readonly string var_j1_3f2_25_3_var = "j1_3f2_25_3".Trim();
        protected static readonly string var_j1_3f2_26_3_var = "j1_3f2_26_3".Trim();
        protected static readonly string var_j1_3f2_27_3_var = "j1_3f2_27_3".Trim();
        protected static readonly string var_j1_3f2_28_3_var = "j1_3f2_28_3".Trim();
        protected static readonly string var_j1_3f2_29_3_var = "j1_3f2_29_3".Trim();
        protected static readonly string var_j1_3f2_31_3_var = "j1_3f2_31_3".Trim();
        protected static readonly string var_j1_3f2_32_3_var = "j1_3f2_32_3".Trim();
        protected static readonly string var_j1_3f2_33_3_var = "j1_3f2_33_3".Trim();
        protected static readonly string var_j1_3f2_34_3_var = "j1_3f2_34_3".Trim();
        protected static readonly string var_j1_3f2_35_3_var = "j1_3f2_35_3".Trim();
        protected static readonly string var_j1_3f2_36_3_var = "j1_3f2_36_3".Trim();
        protected static readonly string var_j1_3f2_37_3_var = "j1_3f2_37_3".Trim();
        protected static readonly string var_j1_3f2_38_3_var = "j1_3f2_38_3".Trim();
        protected static readonly string var_j1_3f2_39_3_var = "j1_3f2_39_3".Trim();
        protected static readonly string var_j1_3f2_40_3_var = "j1_3f2_40_3".Trim();
        protected static readonly string var_j1_3f2_41_3_var = "j1_3f2_41_3".Trim();
        protected static readonly string var_j1_3f2_42_3_var = "j1_3f2_42_3".Trim();
        protected static readonly string var_j1_3f2_43_3_var = "j1_3f2_43_3".Trim();
        protected static readonly string var_j1_3f2_44_3_var = "j1_3f2_44_3".Trim();
        protected static readonly string var_j1_3f2_45_3_var = "j1_3f2_45_3".Trim();
        protected static readonly string var_j1_3f2_46_3_var = "j1_3f2_46_3".Trim();
        protected static readonly string var_j1_3f2_47_3_var = "j1_3f2_47_3".Trim();
        protected static readonly string var_j1_3f2_48_3_var = "j1_3f2_48_3".Trim();
        protected static readonly string var_j1_3f2_49_3_var = "j1_3f2_49_3".Trim();
        protected static readonly string var_j1_3f2_50_3_var = "j1_3f2_50_3".Trim();
        protected static readonly string var_j1_3f2_51_3_var = "j1_3f2_51_3".Trim();
        protected static readonly string var_j1_3f2_52_3_var = "j1_3f2_52_3".Trim();
        protected static readonly string var_j1_3f2_53_3_var = "j1_3f2_53_3".Trim();
        protected static readonly string var_j1_3f2_54_3_var = "j1_3f2_54_3".Trim();
        protected static readonly string var_j1_3f2_55_3_var = "j1_3f2_55_3".Trim();
        protected static readonly string var_j1_3f2_56_3_var = "j1_3f2_56_3".Trim();
        protected static readonly string var_j1_3f2_57_3_var = "j1_3f2_57_3".Trim();
        protected static readonly string var_j1_3f2_58_3_var = "j1_3f2_58_3".Trim();
        protected static readonly string var_j1_3f2_59_3_var = "j1_3f2_59_3".Trim();
        protected static readonly string var_j1_3f2_60_3_var = "j1_3f2_60_3".Trim();
        protected static readonly string var_j1_3f2_61_3_var = "j1_3f2_61_3".Trim();
        protected static readonly string var_j1_3f2_72_3_var = "j1_3f2_72_3".Trim();
        #endregion

        #region//j2_3表col9
        protected static readonly string var_j2_3_4_4_var = "j2_3_4_4".Trim();
        protected static readonly string var_j2_3_5_4_var = "j2_3_5_4".Trim();
        protected static readonly string var_j2_3_6_4_var = "j2_3_6_4".Trim();
        protected static readonly string var_j2_3_7_4_var = "j2_3_7_4".Trim();
        protected static readonly string var_j2_3_8_4_var = "j2_3_8_4".Trim();
        protected static readonly string var_j2_3_9_4_var = "j2_3_9_4".Trim();
        protected static readonly string var_j2_3_10_4_var = "j2_3_10_4".Trim();
        protected static readonly string var_j2_3_11_4_var = "j2_3_11_4".Trim();
        protected static readonly string var_j2_3_13_4_var = "j2_3_13_4".Trim();
        protected static readonly string var_j2_3_14_4_var = "j2_3_14_4".Trim();
        protected static readonly string var_j2_3_15_4_var = "j2_3_15_4".Trim();
        protected static readonly string var_j2_3_16_4_var = "j2_3_16_4".Trim();
        protected static readonly string var_j2_3_17_4_var = "j2_3_17_4".Trim();
        protected static readonly string var_j2_3_18_4_var = "j2_3_18_4".Trim();
        protected static readonly string var_j2_3_19_4_var = "j2_3_19_4".Trim();
        protected static readonly string var_j2_3_20_4_var = "j2_3_20_4".Trim();
        protected static readonly string var_j2_3_21_4_var = "j2_3_21_4".Trim();
        protected static readonly string var_j2_3_22_4_var = "j2_3_22_4".Trim();
        protected static readonly string var_j2_3_23_4_var = "j2_3_23_4".Trim();
        protected static readonly string var_j2_3_24_4_var = "j2_3_24_4".Trim();
        protected static readonly string var_j2_3_25_4_var = "j2_3_25_4".Trim();
        protected static readonly string var_j2_3_26_4_var = "j2_3_26_4".Trim();
        protected static readonly string var_j2_3_27_4_var = "j2_3_27_4".Trim();
        protected static readonly string var_j2_3_28_4_var = "j2_3_28_4".Trim();
        protected static readonly string var_j2_3_29_4_var = "j2_3_29_4".Trim();
        protected static readonly string var_j2_3_31_4_var = "j2_3_31_4".Trim();
        protected static readonly string var_j2_3_32_4_var = "j2_3_32_4".Trim();
        protected static readonly string var_j2_3_33_4_var = "j2_3_33_4".Trim();
        protected static readonly string var_j2_3_34_4_var = "j2_3_34_4".Trim();
        protected static readonly string var_j2_3_35_4_var = "j2_3_35_4".Trim();
        protected static readonly string var_j2_3_36_4_var = "j2_3_36_4".Trim();
        protected static readonly string var_j2_3_37_4_var = "j2_3_37_4".Trim();
        protected static readonly string var_j2_3_38_4_var = "j2_3_38_4".Trim();
        protected static readonly string var_j2_3_39_4_var = "j2_3_39_4".Trim();
        protected static readonly string var_j2_3_40_4_var = "j2_3_40_4".Trim();
        protected static readonly string var_j2_3_41_4_var = "j2_3_41_4".Trim();
        protected static readonly string var_j2_3_42_4_var = "j2_3_42_4".Trim();
        protected static readonly string var_j2_3_43_4_var = "j2_3_43_4".Trim();
        protected static readonly string var_j2_3_44_4_var = "j2_3_44_4".Trim();
        protected static readonly string var_j2_3_45_4_var = "j2_3_45_4".Trim();
        protected static readonly string var_j2_3_46_4_var = "j2_3_46_4".Trim();
        protected static readonly string var_j2_3_47_4_var = "j2_3_47_4".Trim();
        protected static readonly string var_j2_3_48_4_var = "j2_3_48_4".Trim();
        protected static readonly string var_j2_3_49_4_var = "j2_3_49_4".Trim();
        protected static readonly string var_j2_3_50_4_var = "j2_3_50_4".Trim();
        protected static readonly string var_j2_3_51_4_var = "j2_3_51_4".Trim();
        protected static readonly string var_j2_3_52_4_var = "j2_3_52_4".Trim();
        protected static readonly string var_j2_3_53_4_var = "j2_3_53_4".Trim();
        protected static readonly string var_j2_3_54_4_var = "j2_3_54_4".Trim();
        protected static readonly string var_j2_3_55_4_var = "j2_3_55_4".Trim();
        protected static readonly string var_j2_3_56_4_var = "j2_3_56_4".Trim();
        protected static readonly string var_j2_3_57_4_var = "j2_3_57_4".Trim();
        protected static readonly string var_j2_3_58_4_var = "j2_3_58_4".Trim();
        protected static readonly string var_j2_3_59_4_var = "j2_3_59_4".Trim();
        protected static readonly string var_j2_3_60_4_var = "j2_3_60_4".Trim();
        protected static readonly string var_j2_3_61_4_var = "j2_3_61_4".Trim();
        protected static readonly string var_j2_3_62_4_var = "j2_3_62_4".Trim();
        protected static readonly string var_j2_3_63_4_var = "j2_3_63_4".Trim();
        protected static readonly string var_j2_3_64_4_var = "j2_3_64_4".Trim();
        protected static readonly string var_j2_3_65_4_var = "j2_3_65_4".Trim();
        protected static readonly string var_j2_3_66_4_var = "j2_3_66_4".Trim();
        protected static readonly string var_j2_3_67_4_var = "j2_3_67_4".Trim();
        protected static readonly string var_j2_3_76_4_var = "j2_3_76_4".Trim();
        protected static readonly string var_j2_3_78_4_var = "j2_3_78_4".Trim();

        protected static readonly string var_j2_3f_4_3_var = "j2_3f_4_3".Trim();
        protected static readonly string var_j2_3f_5_3_var = "j2_3f_5_3".Trim();
        protected static readonly string var_j2_3f_6_3_var = "j2_3f_6_3".Trim();
        protected static readonly string var_j2_3f_7_3_var = "j2_3f_7_3".Trim();
        protected static readonly string var_j2_3f_8_3_var = "j2_3f_8_3".Trim();
        protected static readonly string var_j2_3f_9_3_var = "j2_3f_9_3".Trim();
        protected static readonly string var_j2_3f_10_3_var = "j2_3f_10_3".Trim();
        protected static readonly string var_j2_3f_11_3_var = "j2_3f_11_3".Trim();
        protected static readonly string var_j2_3f_13_3_var = "j2_3f_13_3".Trim();
        protected static readonly string var_j2_3f_14_3_var = "j2_3f_14_3".Trim();
        protected static readonly string var_j2_3f_15_3_var = "j2_3f_15_3".Trim();
        protected static readonly string var_j2_3f_16_3_var = "j2_3f_16_3".Trim();
        protected static readonly string var_j2_3f_17_3_var = "j2_3f_17_3".Trim();
        protected static readonly string var_j2_3f_18_3_var = "j2_3f_18_3".Trim();
        protected static readonly string var_j2_3f_19_3_var = "j2_3f_19_3".Trim();
        protected static readonly string var_j2_3f_20_3_var = "j2_3f_20_3".Trim();
        protected static readonly string var_j2_3f_21_3_var = "j2_3f_21_3".Trim();
        protected static readonly string var_j2_3f_22_3_var = "j2_3f_22_3".Trim();
        protected static readonly string var_j2_3f_23_3_var = "j2_3f_23_3".Trim();
        protected static readonly string var_j2_3f_24_3_var = "j2_3f_24_3".Trim();
        protected static readonly string var_j2_3f_25_3_var = "j2_3f_25_3".Trim();
        protected static readonly string var_j2_3f_26_3_var = "j2_3f_26_3".Trim();
        protected static readonly string var_j2_3f_27_3_var = "j2_3f_27_3".Trim();
        protected static readonly string var_j2_3f_28_3_var = "j2_3f_28_3".Trim();
        protected static readonly string var_j2_3f_29_3_var = "j2_3f_29_3".Trim();
        protected static readonly string var_j2_3f_31_3_var = "j2_3f_31_3".Trim();
        protected static readonly string var_j2_3f_32_3_var = "j2_3f_32_3".Trim();
        protected static readonly string var_j2_3f_33_3_var = "j2_3f_33_3".Trim();
        protected static readonly string var_j2_3f_34_3_var = "j2_3f_34_3".Trim();
        protected static readonly string var_j2_3f_35_3_var = "j2_3f_35_3".Trim();
        protected static readonly string var_j2_3f_36_3_var = "j2_3f_36_3".Trim();
        protected static readonly string var_j2_3f_37_3_var = "j2_3f_37_3".Trim();
        protected static readonly string var_j2_3f_38_3_var = "j2_3f_38_3".Trim();
        protected static readonly string var_j2_3f_39_3_var = "j2_3f_39_3".Trim();
        protected static readonly string var_j2_3f_40_3_var = "j2_3f_40_3".Trim();
        protected static readonly string var_j2_3f_41_3_var = "j2_3f_41_3".Trim();
        protected static readonly string var_j2_3f_42_3_var = "j2_3f_42_3".Trim();
        protected static readonly string var_j2_3f_43_3_var = "j2_3f_43_3".Trim();
        protected static readonly string var_j2_3f_44_3_var = "j2_3f_44_3".Trim();
        protected static readonly string var_j2_3f_45_3_var = "j2_3f_45_3".Trim();
        protected static readonly string var_j2_3f_46_3_var = "j2_3f_46_3".Trim();
        protected static readonly string var_j2_3f_47_3_var = "j2_3f_47_3".Trim();
        protected static readonly string var_j2_3f_48_3_var = "j2_3f_48_3".Trim();
        protected static readonly string var_j2_3f_49_3_var = "j2_3f_49_3".Trim();
        protected static readonly string var_j2_3f_50_3_var = "j2_3f_50_3".Trim();
        protected static readonly string var_j2_3f_51_3_var = "j2_3f_51_3".Trim();
        protected static readonly string var_j2_3f_52_3_var = "j2_3f_52_3".Trim();
        protected static readonly string var_j2_3f_53_3_var = "j2_3f_53_3".Trim();
        protected static readonly string var_j2_3f_54_3_var = "j2_3f_54_3".Trim();
        protected static readonly string var_j2_3f_55_3_var = "j2_3f_55_3".Trim();
        protected static readonly string var_j2_3f_56_3_var = "j2_3f_56_3".Trim();
        protected static readonly string var_j2_3f_57_3_var = "j2_3f_57_3".Trim();
        protected static readonly string var_j2_3f_58_3_var = "j2_3f_58_3".Trim();
        protected static readonly string var_j2_3f_59_3_var = "j2_3f_59_3".Trim();
        protected static readonly string var_j2_3f_60_3_var = "j2_3f_60_3".Trim();
        protected static readonly string var_j2_3f_61_3_var = "j2_3f_61_3".Trim();
        protected static readonly string var_j2_3f_62_3_var = "j2_3f_62_3".Trim();
        protected static readonly string var_j2_3f_63_3_var = "j2_3f_63_3".Trim();
        protected static readonly string var_j2_3f_64_3_var = "j2_3f_64_3".Trim();
        protected static readonly string var_j2_3f_65_3_var = "j2_3f_65_3".Trim();
        protected static readonly string var_j2_3f_66_3_var = "j2_3f_66_3".Trim();
        protected static readonly string var_j2_3f_67_3_var = "j2_3f_67_3".Trim();
        protected static readonly string var_j2_3f_78_3_var = "j2_3f_78_3".Trim();
        #endregion

        #region//j1_3表col10
        protected static readonly string var_j1_3_4_5_var = "j1_3_4_5".Trim();
        protected static readonly string var_j1_3_5_5_var = "j1_3_5_5".Trim();
        protected static readonly string var_j1_3_6_5_var = "j1_3_6_5".Trim();
        protected static readonly string var_j1_3_7_5_var = "j1_3_7_5".Trim();
        protected static readonly string var_j1_3_8_5_var = "j1_3_8_5".Trim();
        protected static readonly string var_j1_3_9_5_var = "j1_3_9_5".Trim();
        protected static readonly string var_j1_3_10_5_var = "j1_3_10_5".Trim();
        protected static readonly string var_j1_3_11_5_var = "j1_3_11_5".Trim();
        protected static readonly string var_j1_3_13_5_var = "j1_3_13_5".Trim();
        protected static readonly string var_j1_3_14_5_var = "j1_3_14_5".Trim();
        protected static readonly string var_j1_3_15_5_var = "j1_3_15_5".Trim();
        protected static readonly string var_j1_3_16_5_var = "j1_3_16_5".Trim();
        protected static readonly string var_j1_3_17_5_var = "j1_3_17_5".Trim();
        protected static readonly string var_j1_3_18_5_var = "j1_3_18_5".Trim();
        protected static readonly string var_j1_3_19_5_var = "j1_3_19_5".Trim();
        protected static readonly string var_j1_3_20_5_var = "j1_3_20_5".Trim();
        protected static readonly string var_j1_3_21_5_var = "j1_3_21_5".Trim();
        protected static readonly string var_j1_3_22_5_var = "j1_3_22_5".Trim();
        protected static readonly string var_j1_3_23_5_var = "j1_3_23_5".Trim();
        protected static readonly string var_j1_3_24_5_var = "j1_3_24_5".Trim();
        protected static readonly string var_j1_3_25_5_var = "j1_3_25_5".Trim();
        protected static readonly string var_j1_3_26_5_var = "j1_3_26_5".Trim();
        protected static readonly string var_j1_3_27_5_var = "j1_3_27_5".Trim();
        protected static readonly string var_j1_3_28_5_var = "j1_3_28_5".Trim();
        protected static readonly string var_j1_3_29_5_var = "j1_3_29_5".Trim();
        protected static readonly string var_j1_3_31_5_var = "j1_3_31_5".Trim();
        protected static readonly string var_j1_3_32_5_var = "j1_3_32_5".Trim();
        protected static readonly string var_j1_3_33_5_var = "j1_3_33_5".Trim();
        protected static readonly string var_j1_3_34_5_var = "j1_3_34_5".Trim();
        protected static readonly string var_j1_3_35_5_var = "j1_3_35_5".Trim();
        protected static readonly string var_j1_3_36_5_var = "j1_3_36_5".Trim();
        protected static readonly string var_j1_3_37_5_var = "j1_3_37_5".Trim();
        protected static readonly string var_j1_3_38_5_var = "j1_3_38_5".Trim();
        protected static readonly string var_j1_3_39_5_var = "j1_3_39_5".Trim();
        protected static readonly string var_j1_3_40_5_var = "j1_3_40_5".Trim();
        protected static readonly string var_j1_3_41_5_var = "j1_3_41_5".Trim();
        protected static readonly string var_j1_3_42_5_var = "j1_3_42_5".Trim();
        protected static readonly string var_j1_3_43_5_var = "j1_3_43_5".Trim();
        protected static readonly string var_j1_3_44_5_var = "j1_3_44_5".Trim();
        protected static readonly string var_j1_3_45_5_var = "j1_3_45_5".Trim();
        protected static readonly string var_j1_3_46_5_var = "j1_3_46_5".Trim();
        protected static readonly string var_j1_3_47_5_var = "j1_3_47_5".Trim();
        protected static readonly string var_j1_3_48_5_var = "j1_3_48_5".Trim();
        protected static readonly string var_j1_3_49_5_var = "j1_3_49_5".Trim();
        protected static readonly string var_j1_3_50_5_var = "j1_3_50_5".Trim();
        protected static readonly string var_j1_3_51_5_var = "j1_3_51_5".Trim();
        protected static readonly string var_j1_3_52_5_var = "j1_3_52_5".Trim();
        protected static readonly string var_j1_3_53_5_var = "j1_3_53_5".Trim();
        protected static readonly string var_j1_3_54_5_var = "j1_3_54_5".Trim();
        protected static readonly string var_j1_3_55_5_var = "j1_3_55_5".Trim();
        protected static readonly string var_j1_3_56_5_var = "j1_3_56_5".Trim();
        protected static readonly string var_j1_3_57_5_var = "j1_3_57_5".Trim();
        protected static readonly string var_j1_3_58_5_var = "j1_3_58_5".Trim();
        protected static readonly string var_j1_3_59_5_var = "j1_3_59_5".Trim();
        protected static readonly string var_j1_3_60_5_var = "j1_3_60_5".Trim();
        protected static readonly string var_j1_3_61_5_var = "j1_3_61_5".Trim();
        protected static readonly string var_j1_3_72_5_var = "j1_3_72_5".Trim();

        protected static readonly string var_j1_3f2_4_4_var = "j1_3f2_4_4".Trim();
        protected static readonly string var_j1_3f2_5_4_var = "j1_3f2_5_4".Trim();
        protected static readonly string var_j1_3f2_6_4_var = "j1_3f2_6_4".Trim();
        protected static readonly string var_j1_3f2_7_4_var = "j1_3f2_7_4".Trim();
        protected static readonly string var_j1_3f2_8_4_var = "j1_3f2_8_4".Trim();
        protected static readonly string var_j1_3f2_9_4_var = "j1_3f2_9_4".Trim();
        protected static readonly string var_j1_3f2_10_4_var = "j1_3f2_10_4".Trim();
        protected static readonly string var_j1_3f2_11_4_var = "j1_3f2_11_4".Trim();
        protected static readonly string var_j1_3f2_13_4_var = "j1_3f2_13_4".Trim();
        protected static readonly string var_j1_3f2_14_4_var = "j1_3f2_14_4".Trim();
        protected static readonly string var_j1_3f2_15_4_var = "j1_3f2_15_4".Trim();
        protected static readonly string var_j1_3f2_16_4_var = "j1_3f2_16_4".Trim();
        protected static readonly string var_j1_3f2_17_4_var = "j1_3f2_17_4".Trim();
        protected static readonly string var_j1_3f2_18_4_var = "j1_3f2_18_4".Trim();
        protected static readonly string var_j1_3f2_19_4_var = "j1_3f2_19_4".Trim();
        protected static readonly string var_j1_3f2_20_4_var = "j1_3f2_20_4".Trim();
        protected static readonly string var_j1_3f2_21_4_var = "j1_3f2_21_4".Trim();
        protected static readonly string var_j1_3f2_22_4_var = "j1_3f2_22_4".Trim();
        protected static readonly string var_j1_3f2_23_4_var = "j1_3f2_23_4".Trim();
        protected static readonly string var_j1_3f2_24_4_var = "j1_3f2_24_4".Trim();
        protected static readonly string var_j1_3f2_25_4_var = "j1_3f2_25_4".Trim();
        protected static readonly string var_j1_3f2_26_4_var = "j1_3f2_26_4".Trim();
        protected static readonly string var_j1_3f2_27_4_var = "j1_3f2_27_4".Trim();
        protected static readonly string var_j1_3f2_28_4_var = "j1_3f2_28_4".Trim();
        protected static readonly string var_j1_3f2_29_4_var = "j1_3f2_29_4".Trim();
        protected static readonly string var_j1_3f2_31_4_var = "j1_3f2_31_4".Trim();
        protected static readonly string var_j1_3f2_32_4_var = "j1_3f2_32_4".Trim();
        protected static readonly string var_j1_3f2_33_4_var = "j1_3f2_33_4".Trim();
        protected static readonly string var_j1_3f2_34_4_var = "j1_3f2_34_4".Trim();
        protected static readonly string var_j1_3f2_35_4_var = "j1_3f2_35_4".Trim();
        protected static readonly string var_j1_3f2_36_4_var = "j1_3f2_36_4".Trim();
        protected static readonly string var_j1_3f2_37_4_var = "j1_3f2_37_4".Trim();
        protected static readonly string var_j1_3f2_38_4_var = "j1_3f2_38_4".Trim();
        protected static readonly string var_j1_3f2_39_4_var = "j1_3f2_39_4".Trim();
        protected static readonly string var_j1_3f2_40_4_var = "j1_3f2_40_4".Trim();
        protected static readonly string var_j1_3f2_41_4_var = "j1_3f2_41_4".Trim();
        protected static readonly string var_j1_3f2_42_4_var = "j1_3f2_42_4".Trim();
        protected static readonly string var_j1_3f2_43_4_var = "j1_3f2_43_4".Trim();
        protected static readonly string var_j1_3f2_44_4_var = "j1_3f2_44_4".Trim();
        protected static readonly string var_j1_3f2_45_4_var = "j1_3f2_45_4".Trim();
        protected static readonly string var_j1_3f2_46_4_var = "j1_3f2_46_4".Trim();
        protected static readonly string var_j1_3f2_47_4_var = "j1_3f2_47_4".Trim();
        protected static readonly string var_j1_3f2_48_4_var = "j1_3f2_48_4".Trim();
        protected static readonly string var_j1_3f2_49_4_var = "j1_3f2_49_4".Trim();
        protected static readonly string var_j1_3f2_50_4_var = "j1_3f2_50_4".Trim();
        protected static readonly string var_j1_3f2_51_4_var = "j1_3f2_51_4".Trim();
        protected static readonly string var_j1_3f2_52_4_var = "j1_3f2_52_4".Trim();
        protected static readonly string var_j1_3f2_53_4_var = "j1_3f2_53_4".Trim();
        protected static readonly string var_j1_3f2_54_4_var = "j1_3f2_54_4".Trim();
        protected static readonly string var_j1_3f2_55_4_var = "j1_3f2_55_4".Trim();
        protected static readonly string var_j1_3f2_56_4_var = "j1_3f2_56_4".Trim();
        protected static readonly string var_j1_3f2_57_4_var = "j1_3f2_57_4".Trim();
        protected static readonly string var_j1_3f2_58_4_var = "j1_3f2_58_4".Trim();
        protected static readonly string var_j1_3f2_59_4_var = "j1_3f2_59_4".Trim();
        protected static readonly string var_j1_3f2_60_4_var = "j1_3f2_60_4".Trim();
        protected static readonly string var_j1_3f2_61_4_var = "j1_3f2_61_4".Trim();
        protected static readonly string var_j1_3f2_72_4_var = "j1_3f2_72_4".Trim();
        #endregion
        #region//j2_3表col10
        protected static readonly string var_j2_3_4_5_var = "j2_3_4_5".Trim();
        protected static readonly string var_j2_3_5_5_var = "j2_3_5_5".Trim();
        protected static readonly string var_j2_3_6_5_var = "j2_3_6_5".Trim();
        protected static readonly string var_j2_3_7_5_var = "j2_3_7_5".Trim();
        protected static readonly string var_j2_3_8_5_var = "j2_3_8_5".Trim();
        protected static readonly string var_j2_3_9_5_var = "j2_3_9_5".Trim();
        protected static readonly string var_j2_3_10_5_var = "j2_3_10_5".Trim();
        protected static readonly string var_j2_3_11_5_var = "j2_3_11_5".Trim();
        protected static readonly string var_j2_3_13_5_var = "j2_3_13_5".Trim();
        protected static readonly string var_j2_3_14_5_var = "j2_3_14_5".Trim();
        protected static readonly string var_j2_3_15_5_var = "j2_3_15_5".Trim();
        protected static readonly string var_j2_3_16_5_var = "j2_3_16_5".Trim();
        protected static readonly string var_j2_3_17_5_var = "j2_3_17_5".Trim();
        protected static readonly string var_j2_3_18_5_var = "j2_3_18_5".Trim();
        protected static readonly string var_j2_3_19_5_var = "j2_3_19_5".Trim();
        protected static readonly string var_j2_3_20_5_var = "j2_3_20_5".Trim();
        protected static readonly string var_j2_3_21_5_var = "j2_3_21_5".Trim();
        protected static readonly string var_j2_3_22_5_var = "j2_3_22_5".Trim();
        protected static readonly string var_j2_3_23_5_var = "j2_3_23_5".Trim();
        protected static readonly string var_j2_3_24_5_var = "j2_3_24_5".Trim();
        protected static readonly string var_j2_3_25_5_var = "j2_3_25_5".Trim();
        protected static readonly string var_j2_3_26_5_var = "j2_3_26_5".Trim();
        protected static readonly string var_j2_3_27_5_var = "j2_3_27_5".Trim();
        protected static readonly string var_j2_3_28_5_var = "j2_3_28_5".Trim();
        protected static readonly string var_j2_3_29_5_var = "j2_3_29_5".Trim();
        protected static readonly string var_j2_3_31_5_var = "j2_3_31_5".Trim();
        protected static readonly string var_j2_3_32_5_var = "j2_3_32_5".Trim();
        protected static readonly string var_j2_3_33_5_var = "j2_3_33_5".Trim();
        protected static readonly string var_j2_3_34_5_var = "j2_3_34_5".Trim();
        protected static readonly string var_j2_3_35_5_var = "j2_3_35_5".Trim();
        protected static readonly string var_j2_3_36_5_var = "j2_3_36_5".Trim();
        protected static readonly string var_j2_3_37_5_var = "j2_3_37_5".Trim();
        protected static readonly string var_j2_3_38_5_var = "j2_3_38_5".Trim();
        protected static readonly string var_j2_3_39_5_var = "j2_3_39_5".Trim();
        protected static readonly string var_j2_3_40_5_var = "j2_3_40_5".Trim();
        protected static readonly string var_j2_3_41_5_var = "j2_3_41_5".Trim();
        protected static readonly string var_j2_3_42_5_var = "j2_3_42_5".Trim();
        protected static readonly string var_j2_3_43_5_var = "j2_3_43_5".Trim();
        protected static readonly string var_j2_3_44_5_var = "j2_3_44_5".Trim();
        protected static readonly string var_j2_3_45_5_var = "j2_3_45_5".Trim();
        protected static readonly string var_j2_3_46_5_var = "j2_3_46_5".Trim();
        protected static readonly string var_j2_3_47_5_var = "j2_3_47_5".Trim();
        protected static readonly string var_j2_3_48_5_var = "j2_3_48_5".Trim();
        protected static readonly string var_j2_3_49_5_var = "j2_3_49_5".Trim();
        protected static readonly string var_j2_3_50_5_var = "j2_3_50_5".Trim();
        protected static readonly string var_j2_3_51_5_var = "j2_3_51_5".Trim();
        protected static readonly string var_j2_3_52_5_var = "j2_3_52_5".Trim();
        protected static readonly string var_j2_3_53_5_var = "j2_3_53_5".Trim();
        protected static readonly string var_j2_3_54_5_var = "j2_3_54_5".Trim();
        protected static readonly string var_j2_3_55_5_var = "j2_3_55_5".Trim();
        protected static readonly string var_j2_3_56_5_var = "j2_3_56_5".Trim();
        protected static readonly string var_j2_3_57_5_var = "j2_3_57_5".Trim();
        protected static readonly string var_j2_3_58_5_var = "j2_3_58_5".Trim();
        protected static readonly string var_j2_3_59_5_var = "j2_3_59_5".Trim();
        protected static readonly string var_j2_3_60_5_var = "j2_3_60_5".Trim();
        protected static readonly string var_j2_3_61_5_var = "j2_3_61_5".Trim();
        protected static readonly string var_j2_3_62_5_var = "j2_3_62_5".Trim();
        protected static readonly string var_j2_3_63_5_var = "j2_3_63_5".Trim();
        protected static readonly string var_j2_3_64_5_var = "j2_3_64_5".Trim();
        protected static readonly string var_j2_3_65_5_var = "j2_3_65_5".Trim();
        /// <summary>
        /// The only j1_3 name in this region. No other field holds "j1_3_72_2".
        /// </summary>
        protected static readonly string var_j1_3_72_2_var = "j1_3_72_2".Trim();
        protected static readonly string var_j2_3_66_5_var = "j2_3_66_5".Trim();
        protected static readonly string var_j2_3_67_5_var = "j2_3_67_5".Trim();
        protected static readonly string var_j2_3_76_5_var = "j2_3_76_5".Trim();
        protected static readonly string var_j2_3_78_5_var = "j2_3_78_5".Trim();

        protected static readonly string var_j2_3f_4_4_var = "j2_3f_4_4".Trim();
        protected static readonly string var_j2_3f_5_4_var = "j2_3f_5_4".Trim();
        protected static readonly string var_j2_3f_6_4_var = "j2_3f_6_4".Trim();
        protected static readonly string var_j2_3f_7_4_var = "j2_3f_7_4".Trim();
        protected static readonly string var_j2_3f_8_4_var = "j2_3f_8_4".Trim();
        protected static readonly string var_j2_3f_9_4_var = "j2_3f_9_4".Trim();
        protected static readonly string var_j2_3f_10_4_var = "j2_3f_10_4".Trim();
        protected static readonly string var_j2_3f_11_4_var = "j2_3f_11_4".Trim();
        protected static readonly string var_j2_3f_13_4_var = "j2_3f_13_4".Trim();
        protected static readonly string var_j2_3f_14_4_var = "j2_3f_14_4".Trim();
        protected static readonly string var_j2_3f_15_4_var = "j2_3f_15_4".Trim();
        protected static readonly string var_j2_3f_16_4_var = "j2_3f_16_4".Trim();
        protected static readonly string var_j2_3f_17_4_var = "j2_3f_17_4".Trim();
        protected static readonly string var_j2_3f_18_4_var = "j2_3f_18_4".Trim();
        protected static readonly string var_j2_3f_19_4_var = "j2_3f_19_4".Trim();
        protected static readonly string var_j2_3f_20_4_var = "j2_3f_20_4".Trim();
        protected static readonly string var_j2_3f_21_4_var = "j2_3f_21_4".Trim();
        protected static readonly string var_j2_3f_22_4_var = "j2_3f_22_4".Trim();
        protected static readonly string var_j2_3f_23_4_var = "j2_3f_23_4".Trim();
        protected static readonly string var_j2_3f_24_4_var = "j2_3f_24_4".Trim();
        protected static readonly string var_j2_3f_25_4_var = "j2_3f_25_4".Trim();
        protected static readonly string var_j2_3f_26_4_var = "j2_3f_26_4".Trim();
        protected static readonly string var_j2_3f_27_4_var = "j2_3f_27_4".Trim();
        protected static readonly string var_j2_3f_28_4_var = "j2_3f_28_4".Trim();
        protected static readonly string var_j2_3f_29_4_var = "j2_3f_29_4".Trim();
        protected static readonly string var_j2_3f_31_4_var = "j2_3f_31_4".Trim();
        protected static readonly string var_j2_3f_32_4_var = "j2_3f_32_4".Trim();
        protected static readonly string var_j2_3f_33_4_var = "j2_3f_33_4".Trim();
        protected static readonly string var_j2_3f_34_4_var = "j2_3f_34_4".Trim();
        protected static readonly string var_j2_3f_35_4_var = "j2_3f_35_4".Trim();
        protected static readonly string var_j2_3f_36_4_var = "j2_3f_36_4".Trim();
        protected static readonly string var_j2_3f_37_4_var = "j2_3f_37_4".Trim();
        protected static readonly string var_j2_3f_38_4_var = "j2_3f_38_4".Trim();
        protected static readonly string var_j2_3f_39_4_var = "j2_3f_39_4".Trim();
        protected static readonly string var_j2_3f_40_4_var = "j2_3f_40_4".Trim();
        protected static readonly string var_j2_3f_41_4_var = "j2_3f_41_4".Trim();
        protected static readonly string var_j2_3f_42_4_var = "j2_3f_42_4".Trim();
        protected static readonly string var_j2_3f_43_4_var = "j2_3f_43_4".Trim();
        protected static readonly string var_j2_3f_44_4_var = "j2_3f_44_4".Trim();
        protected static readonly string var_j2_3f_45_4_var = "j2_3f_45_4".Trim();
        protected static readonly string var_j2_3f_46_4_var = "j2_3f_46_4".Trim();
        protected static readonly string var_j2_3f_47_4_var = "j2_3f_47_4".Trim();
        protected static readonly string var_j2_3f_48_4_var = "j2_3f_48_4".Trim();
        protected static readonly string var_j2_3f_49_4_var = "j2_3f_49_4".Trim();
        protected static readonly string var_j2_3f_50_4_var = "j2_3f_50_4".Trim();
        protected static readonly string var_j2_3f_51_4_var = "j2_3f_51_4".Trim();
        protected static readonly string var_j2_3f_52_4_var = "j2_3f_52_4".Trim();
        protected static readonly string var_j2_3f_53_4_var = "j2_3f_53_4".Trim();
        protected static readonly string var_j2_3f_54_4_var = "j2_3f_54_4".Trim();
        protected static readonly string var_j2_3f_55_4_var = "j2_3f_55_4".Trim();
        protected static readonly string var_j2_3f_56_4_var = "j2_3f_56_4".Trim();
        protected static readonly string var_j2_3f_57_4_var = "j2_3f_57_4".Trim();
        protected static readonly string var_j2_3f_58_4_var = "j2_3f_58_4".Trim();
        protected static readonly string var_j2_3f_59_4_var = "j2_3f_59_4".Trim();
        protected static readonly string var_j2_3f_60_4_var = "j2_3f_60_4".Trim();
        protected static readonly string var_j2_3f_61_4_var = "j2_3f_61_4".Trim();
        protected static readonly string var_j2_3f_62_4_var = "j2_3f_62_4".Trim();
        protected static readonly string var_j2_3f_63_4_var = "j2_3f_63_4".Trim();
        protected static readonly string var_j2_3f_64_4_var = "j2_3f_64_4".Trim();
        protected static readonly string var_j2_3f_65_4_var = "j2_3f_65_4".Trim();
        protected static readonly string var_j2_3f_66_4_var = "j2_3f_66_4".Trim();
        protected static readonly string var_j2_3f_67_4_var = "j2_3f_67_4".Trim();
        protected static readonly string var_j2_3f_78_4_var = "j2_3f_78_4".Trim();
        #endregion
        #endregion

        /// <summary>
        /// No initializer, so it is null until assigned, and calls through it before then throw
        /// NullReferenceException. It is protected, so subclasses reach the data layer through this
        /// field.
        /// </summary>
        protected Beldevo.DataAccess.Zbinfor.IZbDataAccess ZbDataAccess;
        /// <summary>
        /// Private, so only code in the parts of ZBBase can reach it, not subclasses. It is also
        /// null until assigned.
        /// </summary>
        private Beldevo.DataAccess.ConnectionBase _Conn;

    }
}
