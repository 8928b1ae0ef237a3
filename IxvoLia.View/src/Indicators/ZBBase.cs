/*
 * Declares the data side of ZBBase: process-wide static state, per-instance report storage, and a
 * long run of static readonly strings. The strings are filter tokens, padded category codes,
 * four-character affiliation codes, Chinese headings, and column names grouped by report (jb1,
 * j1_1, j2_1, j1_2, j2_2, j1_3, j1_3f2, j2_3, j2_3f, j3, j4, j5) and by a trailing _n variant. The
 * logger, the two level strings, tableTempleteCache and every string constant exist once per
 * process. The dictionaries and DataTable fields belong to each instance and start as null. Static
 * field initializers run in declaration order when the type is first used, and a static readonly
 * field with no initializer stays null unless a static constructor sets it. No methods are
 * declared here, so nothing here requires an order of calls.
 */
using System.Collections.Generic;
using System.Data;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using log4net;
using IxvoLia.CustomControl;

namespace IxvoLia.View.Indicators
{
	public partial class ZBBase
	{
		/// <summary>
		/// Static, so every ZBBase instance and every derived class writes to one shared logger. It
		/// starts as null, so it has to be assigned before any instance logs through it.
		/// </summary>
		public static ILog log = null;
		
		/// <summary>
		/// Typed as the IDALZb interface, so any implementation can be assigned. With no
		/// initializer it stays null until something assigns it, and a call through it before then
		/// throws a NullReferenceException.
		/// </summary>
		protected IDALZb IndicatorDal;
		/// <summary>
		/// Backing store for the IndicatorCode property, so reading the property returns exactly
		/// what was last written here. It starts as null, not an empty string, so code that
		/// concatenates or compares it has to allow for null.
		/// </summary>
		private string buildingCode;
		/// <summary>
		/// Backing store for IsTownshipSummary. As a bool field it starts as false, so an indicator
		/// counts as not a township summary until the property is set to true.
		/// </summary>
		private bool isTownshipSummary;
		/// <summary>
		/// Static, so a value set by one instance is seen by every other instance in the process.
		/// </summary>
		private static string _GuoLulevel;
		/// <summary>
		/// Static like _GuoLulevel, so the value is shared across all instances.
		/// </summary>
		private static string _SchoolOrXiangjiGuoLuLevel;

		/// <summary>
		/// Paired with ZColumnCountF. The F variant goes with the ZbbuildinfoZF map, the plain one
		/// with ZbbuildinfoZ.
		/// </summary>
		protected int ZColumnCount;
		/// <summary>
		/// Like ZColumnCount, this int starts at 0 until assigned. A loop bounded by it runs zero
		/// times if it is read before being set.
		/// </summary>
		protected int ZColumnCountF;

		/// <summary>
		/// Report tables kept by string key. A Dictionary throws on a duplicate Add and on an
		/// indexer read of a missing key, so check with ContainsKey or TryGetValue first.
		/// </summary>
		protected Dictionary<string, DataTable> DataSave;
		/// <summary>
		/// Rows kept by string key. A DataRow stays tied to the DataTable it came from, so deleting
		/// it from that table or clearing that table also affects the rows held here. The
		/// dictionary itself is null until it is created.
		/// </summary>
		protected Dictionary<string, DataRow> DJDataRow;
		/// <summary>
		/// A separate string-to-DataTable map from DataSave. A key added to one map is not visible
		/// in the other, so code must read from the same map it wrote to. Null until it is created.
		/// </summary>
		protected Dictionary<string, DataTable> DJDataTable;
		/// <summary>
		/// Indicator details by key for the plain Z layout. ZbbuildinfoZF holds the F layout, so
		/// keep the two in step.
		/// </summary>
		protected Dictionary<string, ZBInfodetial> ZbbuildinfoZ;
		/// <summary>
		/// Null until created, like ZbbuildinfoZ. The two maps are separate objects, so adding a
		/// key to one does not add it to the other, which is why they have to be filled in step.
		/// </summary>
		protected Dictionary<string, ZBInfodetial> ZbbuildinfoZF;

		/// <summary>
		/// Backing store for the Conn property. The accessors read and write this field directly,
		/// so callers get back the same reference that was stored.
		/// </summary>
		private ConnectionBase _Conn;
		/// <summary>
		/// Static, so cached table templates are shared by all instances for the life of the
		/// process. A template changed through one instance is changed for every other instance.
		/// </summary>
		private static Dictionary<string, DataTable> tableTempleteCache;

		/// <summary>
		/// The instance DataTable fields from here down have no initializer. Each is null until
		/// assigned, and reading Rows or Columns from one before that throws a
		/// NullReferenceException.
		/// </summary>
		protected DataTable j1_3f1table;
		/// <summary>
		/// Each instance has its own copy of this field, unlike the static tableTempleteCache.
		/// Assigning a table here does not make it visible to any other ZBBase object.
		/// </summary>
		protected DataTable j1_1table;

		/// <summary>
		/// Has the same shape of name as j1_1table but is an independent field, so filling one does
		/// not fill the other.
		/// </summary>
		protected DataTable j2_1table;

		/// <summary>
		/// j2_4table and j1_4table are separate fields even though the var_j1_4 and var_j2_4
		/// constants below hold identical column names.
		/// </summary>
		protected DataTable j2_4table;
		protected DataTable j1_4table;
		/// <summary>
		/// One of three independent fields on the j1_2f1 name, together with j1_2f1table_nodj and
		/// j1_2f1table_nodjlike1. Assigning one leaves the other two untouched.
		/// </summary>
		protected DataTable j1_2f1table;
		/// <summary>
		/// The _nodj tables are kept apart from their same-named tables without the suffix, so both
		/// forms are held side by side.
		/// </summary>
		protected DataTable j1_2table_nodj;
		/// <summary>
		/// Sits beside j1_3table, which is declared further down. The two are distinct fields and
		/// point at one table only if both are assigned the same reference.
		/// </summary>
		protected DataTable j1_3table_nodj;
		/// <summary>
		/// j3table_nodj, j4table_nodj and j5table_nodj have no field of the same name without _nodj
		/// in this class. jb1table_nodj has one in jb1table.
		/// </summary>
		protected DataTable j3table_nodj;
		protected DataTable j4table_nodj;
		protected DataTable jb1table_nodj;
		protected DataTable j1_2f1table_nodj;
		/// <summary>
		/// A _nodj table with the like1 suffix, kept apart from j1_2f1table_nodj.
		/// </summary>
		protected DataTable j1_2f1table_nodjlike1;
		/// <summary>
		/// The _all_z4 tables for j1_3f2 and j2_3f are declared as a pair, as are the _all_z1_z2
		/// tables for j1_2f2 and j2_2f further down. Both of each pair are null until assigned.
		/// </summary>
		protected DataTable j1_3f2_all_z4table;
		protected DataTable j2_3f_all_z4table;
		/// <summary>
		/// Distinct from j1_2table_nodj above. Both are null until assigned, and neither is created
		/// from the other by anything in these declarations.
		/// </summary>
		protected DataTable j1_2table;
		protected DataTable j2_2table;

		/// <summary>
		/// j1_2f2table and j2_2ftable share a stem with the j1_2f2 and j2_2f heading strings below
		/// only by name. Nothing in these declarations links a table to a heading.
		/// </summary>
		protected DataTable j1_2f2table;
		protected DataTable j2_2ftable;
		/// <summary>
		/// jb1table and jb1table_nodj are separate references.
		/// </summary>
		protected DataTable jb1table;
		protected DataTable j1_3table;
		protected DataTable j1_3f2table;
		protected DataTable j2_3table;
		protected DataTable j2_3ftable;
		/// <summary>
		/// Declared among the j1_3 and j2_3 tables, away from the other _nodj fields. Declaration
		/// order of instance fields has no effect on behaviour.
		/// </summary>
		protected DataTable j5table_nodj;

		/// <summary>
		/// The only table field whose name starts with z rather than j.
		/// </summary>
		protected DataTable z1table;
		/// <summary>
		/// With j2_2f_all_z1_z2table, forms the _all_z1_z2 pair: one table for j1_2f2 and one for
		/// j2_2f, each null until assigned.
		/// </summary>
		protected DataTable j1_2f2_all_z1_z2table;
		protected DataTable j2_2f_all_z1_z2table;

		#region 

		/// <summary>
		/// Building blocks for filter text. Strings joined from these need spaces added around
		/// orOperator and and, or the tokens run together.
		/// </summary>
		protected static readonly string leftbra = "(";
		/// <summary>
		/// A bracketed condition needs one leftbra and one rightbra. Text built with unmatched
		/// counts of the two is unbalanced.
		/// </summary>
		protected static readonly string rightbra = ")";
		/// <summary>
		/// Holds the bare word with no surrounding spaces. For example, joining "A=1", orOperator
		/// and "B=2" with single spaces gives "A=1 or B=2", while plain concatenation gives
		/// "A=1orB=2".
		/// </summary>
		protected static readonly string orOperator = "or";
		/// <summary>
		/// The identifier "and" is only a contextual keyword inside C# patterns, so it is legal as
		/// a field name. Like orOperator it holds the bare lower-case word with no spaces.
		/// </summary>
		protected static readonly string and = "and";
		/// <summary>
		/// PadRight(4, '_') pads the code to four characters. For example "3" becomes "3___", "51"
		/// becomes "51__" and "350" becomes "350_". A code that already has four or more characters
		/// comes back unchanged.
		/// </summary>
		protected static readonly string xxlbdm111 = "3".PadRight(4, '_');
		/// <summary>
		/// Under SQL LIKE rules each '_' matches one character, and with no '%' the pattern has to
		/// cover the whole value. So "4___" matches four-character codes starting with 4, such as
		/// "4100", but not "41" or "41000".
		/// </summary>
		protected static readonly string xxlbdm112 = "4".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "5___". Every four-character value that matches "51__" (xxlbdm113) also
		/// matches this pattern under LIKE rules, so the set xxlbdm113 matches lies inside the set
		/// this one matches.
		/// </summary>
		protected static readonly string xxlbdm11 = "5".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "51__": two fixed digits and two wildcard places. Under LIKE rules it
		/// matches "5101" or "5199" but not "5201".
		/// </summary>
		protected static readonly string xxlbdm113 = "51".PadRight(4, '_');
		/// <summary>
		/// This evaluates to "61__", the same text as xxlbdm21 and xxlbdm61, so the three are
		/// interchangeable by value.
		/// </summary>
		protected static readonly string xxlbdm12 = "61".PadRight(4, '_');
		/// <summary>
		/// Same text as xxlbdm12 and xxlbdm61. Each of the three has its own initializer, so
		/// editing one does not change the other two.
		/// </summary>
		protected static readonly string xxlbdm21 = "61".PadRight(4, '_');
		/// <summary>
		/// This evaluates to "62__", the same text as xxlbdm62.
		/// </summary>
		protected static readonly string xxlbdm22 = "62".PadRight(4, '_');
		/// <summary>
		/// This evaluates to "7___". xxlbdm7 is the bare "7" with no padding, so the two do not
		/// compare equal.
		/// </summary>
		protected static readonly string xxlbdm23 = "7".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "8___". No other code in this class starts with 8.
		/// </summary>
		protected static readonly string xxlbdm24 = "8".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "350_", with one wildcard place, so under LIKE rules it matches
		/// four-character values starting with 350, such as "3500" or "3509". Every such value also
		/// matches xxlbdm111, "3___".
		/// </summary>
		protected static readonly string xxlbdm411 = "350".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "323_". Its name ends in 412, while xxlbdm411 holds 350 and xxlbdm413 holds
		/// 352, so the number in the name does not follow the digit order of the values.
		/// </summary>
		protected static readonly string xxlbdm412 = "323".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "354_". It is declared between xxlbdm412 and xxlbdm414 even though its name
		/// ends in 415.
		/// </summary>
		protected static readonly string xxlbdm415 = "354".PadRight(4, '_');
		/// <summary>
		/// This evaluates to "351_", the same text as xxlbdm421.
		/// </summary>
		protected static readonly string xxlbdm414 = "351".PadRight(4, '_');
		/// <summary>
		/// A single character with no padding, unlike the padded codes around it.
		/// </summary>
		protected static readonly string xxlbdm7 = "7";
		/// <summary>
		/// Another unpadded single character, like xxlbdm7. With no wildcard places, a LIKE
		/// comparison against "9" matches only the one-character text "9".
		/// </summary>
		protected static readonly string xxlbdm9 = "9";
		/// <summary>
		/// Evaluates to "351_", the same text as xxlbdm414, so the two fields are interchangeable
		/// by value.
		/// </summary>
		protected static readonly string xxlbdm421 = "351".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "352_", the same text as xxlbdm413 declared below.
		/// </summary>
		protected static readonly string xxlbdm422 = "352".PadRight(4, '_');
		/// <summary>
		/// This evaluates to "352_", the same text as xxlbdm422.
		/// </summary>
		protected static readonly string xxlbdm413 = "352".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "355_". The 35x codes in this class are 350, 351, 352, 354 and 355; no
		/// field holds 353.
		/// </summary>
		protected static readonly string xxlbdm416 = "355".PadRight(4, '_');
		/// <summary>
		/// This evaluates to "4___", the same text as xxlbdm112.
		/// </summary>
		protected static readonly string xxlbdm42 = "4".PadRight(4, '_');

		/// <summary>
		/// The third field with the text "61__", after xxlbdm12 and xxlbdm21.
		/// </summary>
		protected static readonly string xxlbdm61 = "61".PadRight(4, '_');
		/// <summary>
		/// Same text, "62__", as xxlbdm22.
		/// </summary>
		protected static readonly string xxlbdm62 = "62".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "71__", and xxlbdm72 to "72__". Under LIKE rules both sets of matches lie
		/// inside those of xxlbdm23, "7___".
		/// </summary>
		protected static readonly string xxlbdm71 = "71".PadRight(4, '_');
		protected static readonly string xxlbdm72 = "72".PadRight(4, '_');

		/// <summary>
		/// A two-character code without padding, even though the name follows the xxlbdm8x pattern.
		/// </summary>
		protected static readonly string xxlbdm8 = "63";

		/// <summary>
		/// Evaluates to "91__". xxlbdm9 is the unpadded "9" and has no wildcard places.
		/// </summary>
		protected static readonly string xxlbdm91 = "91".PadRight(4, '_');
		protected static readonly string xxlbdm92 = "92".PadRight(4, '_');
		/// <summary>
		/// The name ends in 931, but the value is "93__". xxlbdm932 is "931_".
		/// </summary>
		protected static readonly string xxlbdm931 = "93".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "931_". With xxlbdm931 ("93__"), the 93 family has one code with two
		/// wildcard places and the others with one.
		/// </summary>
		protected static readonly string xxlbdm932 = "931".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "932_". The name ends in 933 but the digits are 932, one step behind the
		/// name, as with xxlbdm932.
		/// </summary>
		protected static readonly string xxlbdm933 = "932".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "934_". Here the name and the digits agree again, and no field holds 933.
		/// </summary>
		protected static readonly string xxlbdm934 = "934".PadRight(4, '_');
		/// <summary>
		/// Evaluates to "941_", the only code starting with 94.
		/// </summary>
		protected static readonly string xxlbdm941 = "941".PadRight(4, '_');

		/// <summary>
		/// Compared as text, so "11" and "011" are different values.
		/// </summary>
		protected static readonly string cxfldmnot11 = "11";


		/// <summary>
		/// Affiliation codes are four-character strings. The matching sourcelsgxdm fields below
		/// hold the same values.
		/// </summary>
		protected static readonly string lsgxdm11 = "5111";

		/// <summary>
		/// Same value as sourcelsgxdm12. The two are separate fields, so the pair stays equal only
		/// while both initializers are kept the same.
		/// </summary>
		protected static readonly string lsgxdm12 = "5112";
		/// <summary>
		/// Same value, "6201", as sourcelsgxdm21. Kept as a string, so "6201" and a shorter form
		/// such as "621" are different values under text comparison.
		/// </summary>
		protected static readonly string lsgxdm21 = "6201";
		/// <summary>
		/// The Zb variant "5115" differs from lsgxdm12 ("5112"). It is the only lsgxdm value with
		/// no sourcelsgxdm counterpart.
		/// </summary>
		protected static readonly string lsgxdm12Zb = "5115";
		/// <summary>
		/// Same value as lsgxdm24 and sourcelsgxdm24, "6104".
		/// </summary>
		protected static readonly string lsgxdm22Zb = "6104";
		/// <summary>
		/// Same value, "6202", as sourcelsgxdm22.
		/// </summary>
		protected static readonly string lsgxdm22 = "6202";
		/// <summary>
		/// Named 14 but holds "6101", in the 61xx range rather than the 51xx range of lsgxdm11 and
		/// lsgxdm12. sourcelsgxdm14 holds the same value.
		/// </summary>
		protected static readonly string lsgxdm14 = "6101";
		/// <summary>
		/// Holds "6104", the same text as lsgxdm22Zb and sourcelsgxdm24, so testing any of the
		/// three checks the same code.
		/// </summary>
		protected static readonly string lsgxdm24 = "6104";
		/// <summary>
		/// Holds "6204", the same as sourcelsgxdm25.
		/// </summary>
		protected static readonly string lsgxdm25 = "6204";

		/// <summary>
		/// The sourcelsgxdm fields repeat seven lsgxdm values exactly: 6201, 6202, 6104, 6204,
		/// 5111, 5112 and 6101.
		/// </summary>
		protected static readonly string sourcelsgxdm21 = "6201";
		protected static readonly string sourcelsgxdm22 = "6202";
		protected static readonly string sourcelsgxdm24 = "6104";
		protected static readonly string sourcelsgxdm25 = "6204";

		/// <summary>
		/// Declared apart from the other source codes, with the same value as lsgxdm11.
		/// </summary>
		protected static readonly string sourcelsgxdm11 = "5111";

		protected static readonly string sourcelsgxdm12 = "5112";

		protected static readonly string sourcelsgxdm14 = "6101";
		

		/// <summary>
		/// Both strings contain '_'. A LIKE pattern treats '_' as a match for any one character.
		/// </summary>
		protected static readonly string lsgxdmlike1 = "0_";
		/// <summary>
		/// Four characters with a leading wildcard. Under SQL LIKE rules with no '%', it matches
		/// only four-character values ending in 012, such as "6012". lsgxdmlike1, "0_", matches
		/// only two-character values starting with 0.
		/// </summary>
		protected static readonly string lsgxdmlike2 = "_012";

		

		/// <summary>
		/// Column headings in Chinese. They are compared by exact text, so the full-width and
		/// half-width brackets inside must stay as written.
		/// </summary>
		protected static readonly string jb1_12 = "(行业代码+不分指标类型)";
		/// <summary>
		/// Contains both the 单位类别代码 and 行业代码 segments, while jb1_12 has only 行业代码. Under exact
		/// comparison the two are different keys even though one holds all of the other's segments.
		/// </summary>
		protected static readonly string jb1_22 = "(单位类别代码+行业代码+不分指标类型)";

		/// <summary>
		/// Has the same three segments as jb1_22 but with 行业代码 before 单位类别代码. An exact comparison
		/// treats the two as different text.
		/// </summary>
		protected static readonly string j1_2_11_12_21_22 = "(行业代码+单位类别代码+不分指标类型)";
		/// <summary>
		/// Same text as j1_2f2_21_22_24_25.
		/// </summary>
		protected static readonly string j1_2f2_11_12_14 = "(不分指标类型)";
		protected static readonly string j1_2f2_21_22_24_25 = "(不分指标类型)";

		/// <summary>
		/// Same text as j1_2_14.
		/// </summary>
		protected static readonly string j1_2_14_24 = "(行业代码+单位类别代码+中文)";

		/// <summary>
		/// The longest heading here. The digits 2 and 7 inside it are part of the text and are not
		/// parsed as numbers anywhere in these declarations.
		/// </summary>
		protected static readonly string j1_2_11_21 = "(行业代码+单位类别代码+有发表2及以上省级以上集成电路专业学术期刊论文7及以上)";
		/// <summary>
		/// Unlike j1_2_11, this heading has no 单位类别代码 segment, and it joins 不分单位类别 directly to 互联网
		/// with no '+' between them.
		/// </summary>
		protected static readonly string j1_2_11_12 = "(行业代码+不分单位类别互联网(试验室)内)";
		/// <summary>
		/// The j2_2 counterpart of j1_2_11_12: 国内 takes the place of 互联网, and the text reads 不分单位
		/// without 类别.
		/// </summary>
		protected static readonly string j2_2_11_12 = "(行业代码+不分单位国内(试验室)内)";
		/// <summary>
		/// Same text as j1_2f2_11 below, so a value matched against either field matches both.
		/// </summary>
		protected static readonly string j1_2f2_11_12 = "(行业代码+单位类别代码+互联网(试验室)内+不分指标类型)";
		/// <summary>
		/// Same text as j2_2f_11 below.
		/// </summary>
		protected static readonly string j2_2f_11_12 = "(行业代码+单位类别代码+国内(试验室)内+不分指标类型)";
		/// <summary>
		/// For the 11, 14, 21, 21_22, 24 and 25 keys, the j1_2f2 heading is the j1_2 heading with
		/// +不分指标类型 added before the closing bracket. For example, j1_2_11 plus that suffix gives
		/// j1_2f2_11.
		/// </summary>
		protected static readonly string j1_2_11 = "(行业代码+单位类别代码+互联网(试验室)内)";
		/// <summary>
		/// The same suffix rule holds between j2_2 and j2_2f for the 11, 14, 21 and 21_22 keys. The
		/// 24 and 25 headings differ in more than the suffix.
		/// </summary>
		protected static readonly string j2_2_11 = "(行业代码+单位类别代码+国内(试验室)内)";
		protected static readonly string j1_2f2_11 = "(行业代码+单位类别代码+互联网(试验室)内+不分指标类型)";
		protected static readonly string j2_2f_11 = "(行业代码+单位类别代码+国内(试验室)内+不分指标类型)";
		/// <summary>
		/// Reads 国内(试验室)外, while j2_2_21 reads 国外(试验室)内. The two differ only in where 内 and 外 sit,
		/// so they are easy to confuse by eye but never equal.
		/// </summary>
		protected static readonly string j1_2_21 = "(行业代码+单位类别代码+国内(试验室)外)";
		protected static readonly string j2_2_21 = "(行业代码+单位类别代码+国外(试验室)内)";
		protected static readonly string j1_2f2_21 = "(行业代码+单位类别代码+国内(试验室)外+不分指标类型)";
		protected static readonly string j2_2f_21 = "(行业代码+单位类别代码+国外(试验室)内+不分指标类型)";
		/// <summary>
		/// Uses 互联网国外 where j2_2_21_22 uses 国内国外.
		/// </summary>
		protected static readonly string j1_2_21_22 = "(行业代码+单位类别代码+互联网国外)";
		protected static readonly string j2_2_21_22 = "(行业代码+单位类别代码+国内国外)";
		protected static readonly string j1_2f2_21_22 = "(行业代码+单位类别代码+互联网国外+不分指标类型)";
		protected static readonly string j2_2f_21_22 = "(行业代码+单位类别代码+国内国外+不分指标类型)";
		/// <summary>
		/// The shortest heading here. Its inner text 行业代码+单位类别代码 also appears in most of the
		/// headings above, so only an exact comparison tells it apart from them.
		/// </summary>
		protected static readonly string J5Key = "(行业代码+单位类别代码)";
		protected static readonly string j1_2_14 = "(行业代码+单位类别代码+中文)";
		/// <summary>
		/// Ends in 外文 where j1_2_14 ends in 中文. j1_2_24 and j1_2_25 use 中文版 and 外文版, so 中文 and 中文版
		/// are separate keys under exact comparison.
		/// </summary>
		protected static readonly string j2_2_14 = "(行业代码+单位类别代码+外文)";
		protected static readonly string j1_2f2_14 = "(行业代码+单位类别代码+中文+不分指标类型)";
		protected static readonly string j2_2f_14 = "(行业代码+单位类别代码+外文+不分指标类型)";
		protected static readonly string j1_2_24 = "(行业代码+单位类别代码+中文版)";
		/// <summary>
		/// Starts with 不分类别+ ahead of 行业代码+单位类别代码, unlike j1_2_24. Its f variant, j2_2f_24, drops
		/// that prefix and has exactly the text of j1_2f2_24.
		/// </summary>
		protected static readonly string j2_2_24 = "(不分类别+行业代码+单位类别代码+中文版)";
		protected static readonly string j1_2f2_24 = "(行业代码+单位类别代码+中文版+不分指标类型)";
		/// <summary>
		/// Same text as j1_2f2_24.
		/// </summary>
		protected static readonly string j2_2f_24 = "(行业代码+单位类别代码+中文版+不分指标类型)";
		protected static readonly string j1_2_25 = "(行业代码+单位类别代码+外文版)";
		/// <summary>
		/// Contains the 行业代码+单位类别代码 pair twice, at the start and again at the end. The 1.0 values
		/// inside are plain text.
		/// </summary>
		protected static readonly string j2_2_25 = "(行业代码+单位类别代码+十大科技领域期刊1.0分+核心期刊1.0分+行业代码+单位类别代码)";
		protected static readonly string j1_2f2_25 = "(行业代码+单位类别代码+外文版+不分指标类型)";
		/// <summary>
		/// Same text as j1_2f2_25. j2_2_25 does not share its wording, so the suffix rule noted at
		/// j2_2_11 does not hold for this pair.
		/// </summary>
		protected static readonly string j2_2f_25 = "(行业代码+单位类别代码+外文版+不分指标类型)";

		/// <summary>
		/// Field names from the jb1 source table. Each constant is a column name in a DataTable,
		/// and DataColumnCollection lookup by name ignores case.
		/// </summary>
		protected static readonly string var_jb1_1_1_var = "ZBZL";
		/// <summary>
		/// The jb1 names differ only in the middle number, 1 to 4, and each holds a different
		/// column name.
		/// </summary>
		protected static readonly string var_jb1_2_1_var = "ZBMC";

		protected static readonly string var_jb1_3_1_var = "HYMC";
		/// <summary>
		/// DWLBDM is the last of the four jb1 names.
		/// </summary>
		protected static readonly string var_jb1_4_1_var = "DWLBDM";

		/// <summary>
		/// The j1_1 and j2_1 groups share many column names, such as DWMC and JZGSL. This works
		/// because they are looked up in different tables.
		/// </summary>
		protected static readonly string var_j1_1_1_1_var = "DWMC";
		/// <summary>
		/// The j1_1 numbers in these names skip values. For example, 14 to 18 and 20 have no field,
		/// so the number is a label and not a count of columns.
		/// </summary>
		protected static readonly string var_j1_1_2_1_var = "JZGSL";
		protected static readonly string var_j1_1_3_1_var = "BKRYSL";
		protected static readonly string var_j1_1_4_1_var = "ZSJS";
		protected static readonly string var_j1_1_5_1_var = "KYRYSL";
		protected static readonly string var_j1_1_6_1_var = "XZRYSL";
		protected static readonly string var_j1_1_7_1_var = "HQRYSL";
		protected static readonly string var_j1_1_8_1_var = "ZHXSS";
		protected static readonly string var_j1_1_9_1_var = "HSYDS";
		protected static readonly string var_j1_1_10_1_var = "ZXXSS";
		protected static readonly string var_j1_1_11_1_var = "SBJD";
		protected static readonly string var_j1_1_12_1_var = "SZDHGSBS";
		protected static readonly string var_j1_1_13_1_var = "XWZSZS";
		/// <summary>
		/// Field 19 follows 13 directly. The j1_1 numbers 14 to 18 have no field anywhere in the
		/// class.
		/// </summary>
		protected static readonly string var_j1_1_19_1_var = "HGJXWZS";
		/// <summary>
		/// Mixed case, with a lower-case h. Column lookup by name ignores case, but a
		/// case-sensitive comparison, such as a default Dictionary&lt;string, ...&gt; key, would
		/// not match an all-upper-case spelling.
		/// </summary>
		protected static readonly string var_j1_1_26_1_var = "HGZWXShSBBS";

		/// <summary>
		/// DMCS and DMTL carry the numbers 51 and 52 but are declared ahead of 27 and the 28 to 50
		/// run, so declaration order does not track the numbers.
		/// </summary>
		protected static readonly string var_j1_1_51_1_var = "DMCS";

		protected static readonly string var_j1_1_52_1_var = "DMTL";

		/// <summary>
		/// Same value, "WZBBS", as var_j1_1_40_1_var and var_j2_1_35_1_var, so all three name one
		/// column.
		/// </summary>
		protected static readonly string var_j1_1_27_1_var = "WZBBS";

		/// <summary>
		/// The j2_1 group restarts at 1 with the same first eight names as j1_1, DWMC through
		/// ZHXSS. After that it numbers shared names differently; for example, ZXXSS is 10 in j1_1
		/// and 12 here.
		/// </summary>
		protected static readonly string var_j2_1_1_1_var = "DWMC";
		protected static readonly string var_j2_1_2_1_var = "JZGSL";
		protected static readonly string var_j2_1_3_1_var = "BKRYSL";
		protected static readonly string var_j2_1_4_1_var = "ZSJS";
		protected static readonly string var_j2_1_5_1_var = "KYRYSL";
		protected static readonly string var_j2_1_6_1_var = "XZRYSL";
		protected static readonly string var_j2_1_7_1_var = "HQRYSL";
		protected static readonly string var_j2_1_8_1_var = "ZHXSS";
		protected static readonly string var_j2_1_12_1_var = "ZXXSS";
		/// <summary>
		/// SBJD is 11 in j1_1 but 16 in j2_1.
		/// </summary>
		protected static readonly string var_j2_1_16_1_var = "SBJD";
		/// <summary>
		/// GJJFZ appears again as var_j2_1_48_1_var, so two j2_1 numbers name this column.
		/// </summary>
		protected static readonly string var_j2_1_20_1_var = "GJJFZ";
		/// <summary>
		/// Named j1_1 though it sits inside the j2_1 run. A field belongs to whichever group its
		/// name says, not to where it is declared.
		/// </summary>
		protected static readonly string var_j1_1_21_1_var = "GJJDMKF";
		protected static readonly string var_j1_1_29_1_var = "GJJKFGLYJGS";
		/// <summary>
		/// Same value, "GJJYJZX", as var_j2_1_47_1_var.
		/// </summary>
		protected static readonly string var_j1_1_28_1_var = "GJJYJZX";

		/// <summary>
		/// Several of these _avg_ keys point at ZSJS. These are the denominators used for per-unit
		/// averages, so changing one changes every average that shares it.
		/// </summary>
		protected static readonly string var_j1_1_jzg_avg_var = "ZSJS";
		protected static readonly string var_j1_1_zrjs_avg_var = "ZSJS";
		protected static readonly string var_j1_1_kyry_avg_var = "ZSJS";

		protected static readonly string var_j1_1_xzry_avg_var = "ZSJS";
		protected static readonly string var_j1_1_hqry_avg_var = "ZSJS";
		protected static readonly string var_j1_1_zhxss_avg_var = "ZSJS";
		/// <summary>
		/// The denominator for this average is BKRYSL, not ZSJS.
		/// </summary>
		protected static readonly string var_j1_1_hsyds_avg_var = "BKRYSL";
		/// <summary>
		/// The xss average also divides by ZSJS. In the j1_1 set, only the hsyds and sbjd averages
		/// use other denominators, BKRYSL and JZGSL.
		/// </summary>
		protected static readonly string var_j1_1_xss_avg_var = "ZSJS";
		/// <summary>
		/// The denominator for this average is JZGSL, not ZSJS.
		/// </summary>
		protected static readonly string var_j1_1_sbjd_avg_var = "JZGSL";

		/// <summary>
		/// The j2_1 averages make the same choices as j1_1 for the names they share: jzg, zrjs and
		/// xss use ZSJS, and sbjd uses JZGSL.
		/// </summary>
		protected static readonly string var_j2_1_jzg_avg_var = "ZSJS";
		protected static readonly string var_j2_1_zrjs_avg_var = "ZSJS";
		protected static readonly string var_j2_1_xss_avg_var = "ZSJS";

		protected static readonly string var_j2_1_sbjd_avg_var = "JZGSL";

		/// <summary>
		/// JZKQNRJC and the next two names also appear in j2_1 as fields 24 to 26, six lower than
		/// their j1_1 numbers 30 to 32.
		/// </summary>
		protected static readonly string var_j1_1_30_1_var = "JZKQNRJC";
		protected static readonly string var_j1_1_31_1_var = "JZKQNRJCDRJBZXF";
		protected static readonly string var_j1_1_32_1_var = "ZKYRYZS";
		/// <summary>
		/// JHYJRYZS has no j2_1 counterpart, while j2_1 has WGZYRYZS and GJHZHYJRYZS at 27 and 28.
		/// </summary>
		protected static readonly string var_j1_1_33_1_var = "JHYJRYZS";
		/// <summary>
		/// Differs from var_j2_1_29_1_var ("JGJHKQNRJCDRJBZXF") by the JG at its start, so the two
		/// groups do not share this column name.
		/// </summary>
		protected static readonly string var_j1_1_34_1_var = "JHKQNRJCDRJBZXF";
		protected static readonly string var_j1_1_35_1_var = "SGFYJ";
		/// <summary>
		/// The offset between j1_1 and j2_1 numbers for the same name changes along the list. For
		/// example, 36 matches j2_1 32, 38 matches 33, and 46 matches 42, so one number cannot be
		/// computed from the other.
		/// </summary>
		protected static readonly string var_j1_1_36_1_var = "GFFYSRSCSR";
		protected static readonly string var_j1_1_38_1_var = "TYCS";
		protected static readonly string var_j1_1_39_1_var = "JSKG";
		protected static readonly string var_j1_1_40_1_var = "WZBBS";
		/// <summary>
		/// WZBSYL through ZLKNSYZS, fields 41 to 50, reappear in j2_1 as 36 to 40 and 42 to 46;
		/// j2_1 has no field 41.
		/// </summary>
		protected static readonly string var_j1_1_41_1_var = "WZBSYL";
		protected static readonly string var_j1_1_42_1_var = "XXDSYL";
		protected static readonly string var_j1_1_43_1_var = "WLFWS";
		protected static readonly string var_j1_1_44_1_var = "WLFWCS";
		protected static readonly string var_j1_1_45_1_var = "WLFWDYRS";
		protected static readonly string var_j1_1_46_1_var = "CJHLS";
		protected static readonly string var_j1_1_47_1_var = "CJHLCS";
		protected static readonly string var_j1_1_48_1_var = "CJHLDYRS";
		protected static readonly string var_j1_1_49_1_var = "RJZZQDFS";
		protected static readonly string var_j1_1_50_1_var = "ZLKNSYZS";

		protected static readonly string var_j2_1_24_1_var = "JZKQNRJC";
		protected static readonly string var_j2_1_25_1_var = "JZKQNRJCDRJBZXF";
		protected static readonly string var_j2_1_26_1_var = "ZKYRYZS";
		/// <summary>
		/// In this j2_1 run, WGZYRYZS, GJHZHYJRYZS, JGJHKQNRJCDRJBZXF and GJJFZ have no j1_1 field
		/// with the same text.
		/// </summary>
		protected static readonly string var_j2_1_27_1_var = "WGZYRYZS";
		protected static readonly string var_j2_1_28_1_var = "GJHZHYJRYZS";
		protected static readonly string var_j2_1_29_1_var = "JGJHKQNRJCDRJBZXF";
		protected static readonly string var_j2_1_30_1_var = "SGFYJ";
		protected static readonly string var_j2_1_32_1_var = "GFFYSRSCSR";
		protected static readonly string var_j2_1_33_1_var = "TYCS";
		protected static readonly string var_j2_1_34_1_var = "JSKG";
		protected static readonly string var_j2_1_35_1_var = "WZBBS";
		protected static readonly string var_j2_1_36_1_var = "WZBSYL";
		protected static readonly string var_j2_1_37_1_var = "XXDSYL";
		protected static readonly string var_j2_1_38_1_var = "WLFWS";
		protected static readonly string var_j2_1_39_1_var = "WLFWCS";
		protected static readonly string var_j2_1_40_1_var = "WLFWDYRS";
		protected static readonly string var_j2_1_42_1_var = "CJHLS";
		protected static readonly string var_j2_1_43_1_var = "CJHLCS";
		protected static readonly string var_j2_1_44_1_var = "CJHLDYRS";
		protected static readonly string var_j2_1_45_1_var = "RJZZQDFS";
		protected static readonly string var_j2_1_46_1_var = "ZLKNSYZS";
		/// <summary>
		/// Repeats the value of var_j1_1_28_1_var. Like var_j2_1_48_1_var after it, it closes the
		/// j2_1 group with a name already declared once.
		/// </summary>
		protected static readonly string var_j2_1_47_1_var = "GJJYJZX";
		protected static readonly string var_j2_1_48_1_var = "GJJFZ";


		/// <summary>
		/// The j1_2 numbers 16, 18 and 20 are declared here, apart from the rest of the j1_2 group
		/// further down, which fills the numbers around them with 15, 17, 19 and 21.
		/// </summary>
		protected static readonly string var_j1_2_16_1_var = "YFDBSBXF";
		protected static readonly string var_j1_2_18_1_var = "ZHYY";
		/// <summary>
		/// "SSB" has no digit, so it is a different column name from SSB1 through SSB4 in the j1_4
		/// group.
		/// </summary>
		protected static readonly string var_j1_2_20_1_var = "SSB";

		/// <summary>
		/// XYMC is a plain name, unlike the letter values that fill the j1_3 _2 group below.
		/// </summary>
		protected static readonly string var_j1_3_2_1_var = "XYMC";
		/// <summary>
		/// "HJ2" uses the same HJ prefix as the j1_2f1 names below, but with nothing after the
		/// number.
		/// </summary>
		protected static readonly string var_j1_3_63_1_var = "HJ2";

		/// <summary>
		/// The eight j3 names share the prefix JLXXGYXM. Fields 4 to 8 add CGXJJ and a digit 1 to
		/// 5, so field n ends in the digit n minus 3; for example, field 6 ends in 3.
		/// </summary>
		protected static readonly string var_j3_1_1_var = "JLXXGYXMSL";
		protected static readonly string var_j3_2_1_var = "JLXXGYXMHJ";
		protected static readonly string var_j3_3_1_var = "JLXXGYXMCJJ";
		protected static readonly string var_j3_4_1_var = "JLXXGYXMCGXJJ1";
		protected static readonly string var_j3_5_1_var = "JLXXGYXMCGXJJ2";
		protected static readonly string var_j3_6_1_var = "JLXXGYXMCGXJJ3";
		protected static readonly string var_j3_7_1_var = "JLXXGYXMCGXJJ4";
		protected static readonly string var_j3_8_1_var = "JLXXGYXMCGXJJ5";

		/// <summary>
		/// The thirteen j4 names share the prefix JSGYXM, and only the suffix tells them apart.
		/// </summary>
		protected static readonly string var_j4_1_1_var = "JSGYXMSL";
		protected static readonly string var_j4_2_1_var = "JSGYXMPJTZE";
		protected static readonly string var_j4_3_1_var = "JSGYXMCGXSL";
		protected static readonly string var_j4_4_1_var = "JSGYXMCGXTZE";
		protected static readonly string var_j4_5_1_var = "JSGYXMCGXSB";
		protected static readonly string var_j4_6_1_var = "JSGYXMCGXSX";
		protected static readonly string var_j4_7_1_var = "JSGYXMCGXTZ";
		protected static readonly string var_j4_8_1_var = "JSGYXMCGXYC";
		protected static readonly string var_j4_9_1_var = "JSGYXMXYSGFDE";
		protected static readonly string var_j4_10_1_var = "JSGYXMXYFYSZE";
		protected static readonly string var_j4_11_1_var = "JSGYXMXYHDZZE";
		protected static readonly string var_j4_12_1_var = "JSGYXMXYZZGY";
		protected static readonly string var_j4_13_1_var = "JSGYXMXYZZGZ";
		/// <summary>
		/// These j5 names share the prefix NXZBSQXM. Numbers 4, 6, 8, 16 and 20 are declared
		/// further down with plain names, and 13 to 15 and 17 to 19 have no field.
		/// </summary>
		protected static readonly string var_j5_1_1_var = "NXZBSQXMSL";
		protected static readonly string var_j5_2_1_var = "NXZBSQXMHJ";
		protected static readonly string var_j5_3_1_var = "NXZBSQXMCJJ";
		/// <summary>
		/// The CGXJJ suffix digit counts up from 1 to 6 across fields 5, 7, 9, 10, 11 and 12, so
		/// the digit is not derived from the field number.
		/// </summary>
		protected static readonly string var_j5_5_1_var = "NXZBSQXMCGXJJ1";
		protected static readonly string var_j5_7_1_var = "NXZBSQXMCGXJJ2";
		protected static readonly string var_j5_9_1_var = "NXZBSQXMCGXJJ3";
		protected static readonly string var_j5_10_1_var = "NXZBSQXMCGXJJ4";
		protected static readonly string var_j5_11_1_var = "NXZBSQXMCGXJJ5";
		protected static readonly string var_j5_12_1_var = "NXZBSQXMCGXJJ6";

		

		/// <summary>
		/// The _1 suffix names the first IEEE column group and the _2 suffix names the second,
		/// which ends in 2 or 3. j2_4 repeats the j1_4 values exactly.
		/// </summary>
		protected static readonly string var_j1_4_2_1_var = "IEEESLA";
		/// <summary>
		/// Fields 2 to 7 hold six distinct base names, and 8 and 13 have no field. Fields 9 to 12
		/// repeat the first four base names with 1 appended; for example, IEEESLA becomes IEEESLA1.
		/// </summary>
		protected static readonly string var_j1_4_3_1_var = "IEEESLB";
		protected static readonly string var_j1_4_4_1_var = "IEEESTW";
		protected static readonly string var_j1_4_5_1_var = "IEEETTCAD";
		protected static readonly string var_j1_4_6_1_var = "IEEETCAS";
		protected static readonly string var_j1_4_7_1_var = "IEEEJSSC";
		protected static readonly string var_j1_4_9_1_var = "IEEESLA1";
		protected static readonly string var_j1_4_10_1_var = "IEEESLB1";
		protected static readonly string var_j1_4_11_1_var = "IEEESTW1";
		protected static readonly string var_j1_4_12_1_var = "IEEETTCAD1";
		/// <summary>
		/// SSB1 and SSB2 carry the numbers 14 and 15. The _2 group uses SSB3 and SSB4 for the same
		/// numbers.
		/// </summary>
		protected static readonly string var_j1_4_14_1_var = "SSB1";
		protected static readonly string var_j1_4_15_1_var = "SSB2";

		/// <summary>
		/// Each var_j2_4 field holds exactly the text of the var_j1_4 field with the same numbers,
		/// so changing a column name in one group means changing it in both.
		/// </summary>
		protected static readonly string var_j2_4_2_1_var = "IEEESLA";
		protected static readonly string var_j2_4_3_1_var = "IEEESLB";
		protected static readonly string var_j2_4_4_1_var = "IEEESTW";
		protected static readonly string var_j2_4_5_1_var = "IEEETTCAD";
		protected static readonly string var_j2_4_6_1_var = "IEEETCAS";
		protected static readonly string var_j2_4_7_1_var = "IEEEJSSC";
		protected static readonly string var_j2_4_9_1_var = "IEEESLA1";
		protected static readonly string var_j2_4_10_1_var = "IEEESLB1";
		protected static readonly string var_j2_4_11_1_var = "IEEESTW1";
		protected static readonly string var_j2_4_12_1_var = "IEEETTCAD1";
		protected static readonly string var_j2_4_14_1_var = "SSB1";
		protected static readonly string var_j2_4_15_1_var = "SSB2";

		/// <summary>
		/// In the _2 group, fields 2 to 7 append 2 and fields 9 to 12 append 3. For the first base
		/// name this gives IEEESLA, IEEESLA1, IEEESLA2 and IEEESLA3 across _2_1, _9_1, _2_2 and
		/// _9_2.
		/// </summary>
		protected static readonly string var_j1_4_2_2_var = "IEEESLA2";
		protected static readonly string var_j1_4_3_2_var = "IEEESLB2";
		protected static readonly string var_j1_4_4_2_var = "IEEESTW2";
		protected static readonly string var_j1_4_5_2_var = "IEEETTCAD2";
		protected static readonly string var_j1_4_6_2_var = "IEEETCAS2";
		protected static readonly string var_j1_4_7_2_var = "IEEEJSSC2";
		/// <summary>
		/// IEEESLA3 is the _2 counterpart of IEEESLA1 in the _1 group.
		/// </summary>
		protected static readonly string var_j1_4_9_2_var = "IEEESLA3";
		protected static readonly string var_j1_4_10_2_var = "IEEESLB3";
		protected static readonly string var_j1_4_11_2_var = "IEEESTW3";
		protected static readonly string var_j1_4_12_2_var = "IEEETTCAD3";
		protected static readonly string var_j1_4_14_2_var = "SSB3";
		protected static readonly string var_j1_4_15_2_var = "SSB4";

		/// <summary>
		/// Identical to the var_j1_4 _2 group, name for name.
		/// </summary>
		protected static readonly string var_j2_4_2_2_var = "IEEESLA2";
		protected static readonly string var_j2_4_3_2_var = "IEEESLB2";
		protected static readonly string var_j2_4_4_2_var = "IEEESTW2";
		protected static readonly string var_j2_4_5_2_var = "IEEETTCAD2";
		protected static readonly string var_j2_4_6_2_var = "IEEETCAS2";
		protected static readonly string var_j2_4_7_2_var = "IEEEJSSC2";
		protected static readonly string var_j2_4_9_2_var = "IEEESLA3";
		protected static readonly string var_j2_4_10_2_var = "IEEESLB3";
		protected static readonly string var_j2_4_11_2_var = "IEEESTW3";
		protected static readonly string var_j2_4_12_2_var = "IEEETTCAD3";
		protected static readonly string var_j2_4_14_2_var = "SSB3";
		protected static readonly string var_j2_4_15_2_var = "SSB4";

		/// <summary>
		/// The HJn prefix in each value is part of the stored column name and has to match it
		/// exactly.
		/// </summary>
		protected static readonly string var_j1_2f1_3_1_var = "HJ7IEEESLA";
		/// <summary>
		/// HJ7 and HJ8 go to field numbers 3 and 4, while HJ9 goes to the _2 field for number 2, so
		/// the HJ number is not derived from the field number alone.
		/// </summary>
		protected static readonly string var_j1_2f1_4_1_var = "HJ8IEEESLB";
		/// <summary>
		/// The _2 fields take HJ9 through HJ15 (HJ13 is unused), and the _1 fields take HJ7, HJ8
		/// and HJ17 upward, so the two series never overlap.
		/// </summary>
		protected static readonly string var_j1_2f1_2_2_var = "HJ9IEEESLC";
		protected static readonly string var_j1_2f1_5_1_var = "HJ17IEEESTW";
		protected static readonly string var_j1_2f1_6_1_var = "HJ18IEEETTCAD";
		protected static readonly string var_j1_2f1_6_2_var = "HJ10IEEETCAS";
		protected static readonly string var_j1_2f1_7_1_var = "HJ19IEEEJSSC";
		/// <summary>
		/// IEEEJOURSC differs from the IEEEJSSC of field 7_1, so the _1 and _2 columns for number 7
		/// differ in their suffix as well as their HJ number.
		/// </summary>
		protected static readonly string var_j1_2f1_7_2_var = "HJ11IEEEJOURSC";
		protected static readonly string var_j1_2f1_8_1_var = "HJ20TECSASTJJLSCLW";
		/// <summary>
		/// The _1 and _2 names for number 8 also differ in the middle, JJLSCLW against JJLSLW.
		/// </summary>
		protected static readonly string var_j1_2f1_8_2_var = "HJ12TECSASTJJLSLW";
		/// <summary>
		/// For _1 fields 5 to 28 the HJ number is the field number plus 12; for example, 10 gives
		/// HJ22 and 28 gives HJ40. Fields 3 and 4 do not follow the rule and take HJ7 and HJ8. No
		/// string in this class uses HJ21, HJ25, HJ28 or HJ31, because fields 9, 13, 16 and 19 have
		/// no _1 entry.
		/// </summary>
		protected static readonly string var_j1_2f1_10_1_var = "HJ22KJQKSLXQY";
		protected static readonly string var_j1_2f1_11_1_var = "HJ23KJQKSLHXQK";
		protected static readonly string var_j1_2f1_12_1_var = "HJ24KJQKSLHDQK";
		/// <summary>
		/// Has the same KJQKSLSZQK suffix as the next line, but HJ26 here against HJ14 there, so
		/// only the HJ prefix separates the _1 and _2 columns for number 14.
		/// </summary>
		protected static readonly string var_j1_2f1_14_1_var = "HJ26KJQKSLSZQK";
		protected static readonly string var_j1_2f1_14_2_var = "HJ14KJQKSLSZQK";
		protected static readonly string var_j1_2f1_15_1_var = "HJ27KJQKSLQT";
		/// <summary>
		/// HJ29GNJCSNG and HJ15GNJCSNG also differ only in the HJ number.
		/// </summary>
		protected static readonly string var_j1_2f1_17_1_var = "HJ29GNJCSNG";
		protected static readonly string var_j1_2f1_17_2_var = "HJ15GNJCSNG";
		protected static readonly string var_j1_2f1_18_1_var = "HJ30GWXSJC";
		protected static readonly string var_j1_2f1_20_1_var = "HJ32KJQKSCSLXQYNGCKSW";
		protected static readonly string var_j1_2f1_21_1_var = "HJ33KJQKSCSLXQYWGKKRK";
		protected static readonly string var_j1_2f1_22_1_var = "HJ34KJQKSCSLXQYWGZXQK";
		protected static readonly string var_j1_2f1_23_1_var = "HJ35KJQKSCSLXQYQT";
		protected static readonly string var_j1_2f1_24_1_var = "HJ36KJQKSCSLALXQY";
		protected static readonly string var_j1_2f1_25_1_var = "HJ37SCSL";
		protected static readonly string var_j1_2f1_26_1_var = "HJ38KJQKSCSLHXQK";
		protected static readonly string var_j1_2f1_27_1_var = "HJ39KJQKSCSLHDQK";
		/// <summary>
		/// The last _1 entry, field 28, gives HJ40, which fits the plus-12 rule.
		/// </summary>
		protected static readonly string var_j1_2f1_28_1_var = "HJ40KJQKSCSLSZQK";

		/// <summary>
		/// GRJL is the _2 entry for number 4 and, unlike every other j1_2f1 name, has no HJ prefix.
		/// </summary>
		protected static readonly string var_j1_2f1_4_2_var = "GRJL";

		/// <summary>
		/// JSCSMC is the name for number 3 in the j1_3 _2 group, and j2_3 _2 uses it too. The later
		/// j1_3 and j2_3 groups use JSCS instead.
		/// </summary>
		protected static readonly string var_j1_3_3_2_var = "JSCSMC";
		/// <summary>
		/// Single-letter and double-letter values such as "A" and "BB" look like spreadsheet column
		/// letters. A letter can repeat across report variants, so a given letter only has meaning
		/// inside one _n group.
		/// </summary>
		protected static readonly string var_j1_3f2_3_1_var = "A";
		/// <summary>
		/// In this j1_3 _2 group, 12 is B and 30 is C. D through R cover 62 to 75, all fourteen
		/// numbers, with F left unused; M and N sit at 64 and 67, out of step with the letter
		/// order.
		/// </summary>
		protected static readonly string var_j1_3_12_2_var = "B";
		protected static readonly string var_j1_3_30_2_var = "C";
		protected static readonly string var_j1_3_62_2_var = "D";
		protected static readonly string var_j1_3_63_2_var = "E";
		protected static readonly string var_j1_3_65_2_var = "G";
		protected static readonly string var_j1_3_66_2_var = "H";
		protected static readonly string var_j1_3_68_2_var = "I";
		protected static readonly string var_j1_3_69_2_var = "J";
		protected static readonly string var_j1_3_70_2_var = "K";
		protected static readonly string var_j1_3_71_2_var = "L";
		/// <summary>
		/// M is number 64, between E (63) and G (65) by number, but it is declared after L.
		/// </summary>
		protected static readonly string var_j1_3_64_2_var = "M";
		protected static readonly string var_j1_3_67_2_var = "N";
		protected static readonly string var_j1_3_72_2_var = "O";
		protected static readonly string var_j1_3_73_2_var = "P";
		protected static readonly string var_j1_3_74_2_var = "Q";
		protected static readonly string var_j1_3_75_2_var = "R";
		/// <summary>
		/// There are gaps in the letter sequence, for example BE and BH are absent here, so
		/// neighbouring letters do not map to neighbouring numbers.
		/// </summary>
		protected static readonly string var_j1_3_79_2_var = "BB";
		/// <summary>
		/// Numbers 79 to 83 run BB, BC, BD, BF, BG, skipping BE. 85 to 92 run BI to BO except 87,
		/// which is BR, and 84 is BQ.
		/// </summary>
		protected static readonly string var_j1_3_80_2_var = "BC";
		protected static readonly string var_j1_3_81_2_var = "BD";
		protected static readonly string var_j1_3_82_2_var = "BF";
		protected static readonly string var_j1_3_83_2_var = "BG";
		protected static readonly string var_j1_3_85_2_var = "BI";
		protected static readonly string var_j1_3_86_2_var = "BJ";
		protected static readonly string var_j1_3_88_2_var = "BK";
		protected static readonly string var_j1_3_89_2_var = "BL";
		protected static readonly string var_j1_3_90_2_var = "BM";
		protected static readonly string var_j1_3_91_2_var = "BN";
		protected static readonly string var_j1_3_92_2_var = "BO";
		/// <summary>
		/// Number 95 is BP while 93 is BS, so the letters do not rise with the numbers at this end
		/// of the group.
		/// </summary>
		protected static readonly string var_j1_3_95_2_var = "BP";
		protected static readonly string var_j1_3_84_2_var = "BQ";
		protected static readonly string var_j1_3_87_2_var = "BR";
		protected static readonly string var_j1_3_93_2_var = "BS";
		/// <summary>
		/// 77 and 78 are declared last but take BU and BW, the highest letters in the group.
		/// </summary>
		protected static readonly string var_j1_3_77_2_var = "BU";
		protected static readonly string var_j1_3_78_2_var = "BW";



		/// <summary>
		/// The j2_3 _2 group uses its own letters. 12 is A and 30 is B, and the letters from C to Z
		/// go to numbers 68 to 92, with E, R and X unused.
		/// </summary>
		protected static readonly string var_j2_3_3_2_var = "JSCSMC";
		protected static readonly string var_j2_3_12_2_var = "A";
		protected static readonly string var_j2_3_30_2_var = "B";
		protected static readonly string var_j2_3_68_2_var = "C";
		protected static readonly string var_j2_3_69_2_var = "D";
		protected static readonly string var_j2_3_71_2_var = "F";
		protected static readonly string var_j2_3_72_2_var = "G";
		protected static readonly string var_j2_3_74_2_var = "H";
		protected static readonly string var_j2_3_75_2_var = "I";
		/// <summary>
		/// Named j2_3f, but its J for 76 fills the gap between I (75) and K (77) in the j2_3 letter
		/// run. The same happens in the j2_3 _3, _4 and _5 runs.
		/// </summary>
		protected static readonly string var_j2_3f_76_2_var = "J";
		protected static readonly string var_j2_3_77_2_var = "K";
		/// <summary>
		/// L is 70 and M is 73, out of order with C (68) and D (69). Declaration order follows the
		/// letters, not the numbers.
		/// </summary>
		protected static readonly string var_j2_3_70_2_var = "L";
		protected static readonly string var_j2_3_73_2_var = "M";
		/// <summary>
		/// N, O, P and Q take 78, 79, 80 and 81 in order.
		/// </summary>
		protected static readonly string var_j2_3_78_2_var = "N";
		protected static readonly string var_j2_3_79_2_var = "O";
		protected static readonly string var_j2_3_80_2_var = "P";
		protected static readonly string var_j2_3_81_2_var = "Q";
		protected static readonly string var_j2_3_85_2_var = "S";
		/// <summary>
		/// CR sits between S and T in declaration order. Declaration order does not follow column
		/// order.
		/// </summary>
		protected static readonly string var_j2_3_101_2_var = "CR";
		protected static readonly string var_j2_3_86_2_var = "T";
		protected static readonly string var_j2_3_87_2_var = "U";
		protected static readonly string var_j2_3_88_2_var = "V";
		protected static readonly string var_j2_3_89_2_var = "W";
		protected static readonly string var_j2_3_91_2_var = "Y";
		protected static readonly string var_j2_3_92_2_var = "Z";
		/// <summary>
		/// BB through BF take 94 to 98 in order, and then BG and BH go back to 90 and 93.
		/// </summary>
		protected static readonly string var_j2_3_94_2_var = "BB";
		protected static readonly string var_j2_3_95_2_var = "BC";
		protected static readonly string var_j2_3_96_2_var = "BD";
		protected static readonly string var_j2_3_97_2_var = "BE";
		protected static readonly string var_j2_3_98_2_var = "BF";
		protected static readonly string var_j2_3_90_2_var = "BG";
		protected static readonly string var_j2_3_93_2_var = "BH";
		protected static readonly string var_j2_3_99_2_var = "BJ";
		/// <summary>
		/// 83 and 84 take BK and BM after the letters for 94 to 99, so the B-run is not sorted by
		/// number.
		/// </summary>
		protected static readonly string var_j2_3_83_2_var = "BK";
		protected static readonly string var_j2_3_84_2_var = "BM";



		/// <summary>
		/// var_j1_3_3_3_var holds JSCS for number 3 and is declared first. The fields that follow
		/// in this run are j1_3f2 _2 entries.
		/// </summary>
		protected static readonly string var_j1_3_3_3_var = "JSCS";
		/// <summary>
		/// Here 12 is A and 30 is B, one letter earlier than in the j1_3 _2 group, where 12 is B
		/// and 30 is C. For each number both groups define from 62 to 75, the letters agree.
		/// </summary>
		protected static readonly string var_j1_3f2_12_2_var = "A";
		protected static readonly string var_j1_3f2_30_2_var = "B";
		protected static readonly string var_j1_3f2_62_2_var = "D";
		protected static readonly string var_j1_3f2_63_2_var = "E";
		protected static readonly string var_j1_3f2_65_2_var = "G";
		protected static readonly string var_j1_3f2_66_2_var = "H";
		protected static readonly string var_j1_3f2_68_2_var = "I";
		protected static readonly string var_j1_3f2_69_2_var = "J";
		protected static readonly string var_j1_3f2_70_2_var = "K";
		protected static readonly string var_j1_3f2_71_2_var = "L";
		protected static readonly string var_j1_3f2_64_2_var = "M";
		protected static readonly string var_j1_3f2_67_2_var = "N";
		protected static readonly string var_j1_3f2_73_2_var = "P";
		/// <summary>
		/// 77 to 80 are T to W here, and 82 and 83 are Y and Z, but 81 is BF. The j1_3 _2 group
		/// gives 77 and 78 BU and BW.
		/// </summary>
		protected static readonly string var_j1_3f2_77_2_var = "T";
		protected static readonly string var_j1_3f2_78_2_var = "U";
		protected static readonly string var_j1_3f2_79_2_var = "V";
		protected static readonly string var_j1_3f2_82_2_var = "Y";
		protected static readonly string var_j1_3f2_83_2_var = "Z";
		/// <summary>
		/// BB to BE cover 85 to 88, BA is 89 and BI is 90. In the j1_3 _2 group, 85 is BI, so the
		/// double letters here are shifted against it.
		/// </summary>
		protected static readonly string var_j1_3f2_85_2_var = "BB";
		protected static readonly string var_j1_3f2_86_2_var = "BC";
		protected static readonly string var_j1_3f2_87_2_var = "BD";
		protected static readonly string var_j1_3f2_88_2_var = "BE";
		protected static readonly string var_j1_3f2_81_2_var = "BF";
		protected static readonly string var_j1_3f2_84_2_var = "BG";
		protected static readonly string var_j1_3f2_90_2_var = "BI";
		/// <summary>
		/// Q, R and S for 74 to 76, and W for 80, are declared after BI, out of letter order.
		/// </summary>
		protected static readonly string var_j1_3f2_74_2_var = "Q";
		protected static readonly string var_j1_3f2_75_2_var = "R";
		protected static readonly string var_j1_3f2_76_2_var = "S";
		protected static readonly string var_j1_3f2_80_2_var = "W";
		protected static readonly string var_j1_3f2_89_2_var = "BA";
		/// <summary>
		/// Same letter "BD" as var_j1_3f2_87_2_var, so both field numbers point at one column.
		/// </summary>
		protected static readonly string var_j1_3f2_92_2_var = "BD";


		/// <summary>
		/// Uses JSCS for number 3 where j2_3 _2 uses JSCSMC. 12, 30 and 68 take A, B and C as in
		/// j2_3, after which these letters fall one behind: 71 is E here against F in j2_3 _2.
		/// </summary>
		protected static readonly string var_j2_3f_3_2_var = "JSCS";
		protected static readonly string var_j2_3f_12_2_var = "A";
		protected static readonly string var_j2_3f_30_2_var = "B";
		protected static readonly string var_j2_3f_68_2_var = "C";
		protected static readonly string var_j2_3f_71_2_var = "E";
		protected static readonly string var_j2_3f_72_2_var = "F";
		protected static readonly string var_j2_3f_74_2_var = "G";
		protected static readonly string var_j2_3f_75_2_var = "H";
		protected static readonly string var_j2_3f_77_2_var = "J";
		protected static readonly string var_j2_3f_70_2_var = "K";
		protected static readonly string var_j2_3f_73_2_var = "L";
		protected static readonly string var_j2_3f_79_2_var = "N";
		protected static readonly string var_j2_3f_83_2_var = "R";
		protected static readonly string var_j2_3f_84_2_var = "S";
		protected static readonly string var_j2_3f_85_2_var = "T";
		protected static readonly string var_j2_3f_88_2_var = "W";
		protected static readonly string var_j2_3f_89_2_var = "X";
		protected static readonly string var_j2_3f_91_2_var = "Z";
		/// <summary>
		/// "AA" for 92 is the only A-prefixed double letter in this group. It sits between Z (91)
		/// and BB (93).
		/// </summary>
		protected static readonly string var_j2_3f_92_2_var = "AA";
		protected static readonly string var_j2_3f_93_2_var = "BB";
		protected static readonly string var_j2_3f_94_2_var = "BC";
		protected static readonly string var_j2_3f_87_2_var = "BD";
		protected static readonly string var_j2_3f_90_2_var = "BE";
		protected static readonly string var_j2_3f_96_2_var = "BG";
		protected static readonly string var_j2_3f_80_2_var = "BI";
		protected static readonly string var_j2_3f_81_2_var = "BJ";
		/// <summary>
		/// 69 is U here, far from its neighbours, while j2_3 _2 gives 69 the letter D.
		/// </summary>
		protected static readonly string var_j2_3f_69_2_var = "U";
		protected static readonly string var_j2_3f_86_2_var = "V";
		protected static readonly string var_j2_3f_95_2_var = "BH";
		protected static readonly string var_j2_3f_82_2_var = "BK";
		/// <summary>
		/// 98 is CR here; in j2_3 _2, CR belongs to 101.
		/// </summary>
		protected static readonly string var_j2_3f_98_2_var = "CR";

		/// <summary>
		/// Named j1_3f2 with the _2 suffix but holds JSCS as number 3 for the j1_3 _3 fields that
		/// follow.
		/// </summary>
		protected static readonly string var_j1_3f2_3_2_var = "JSCS";
		/// <summary>
		/// The j1_3 _3 group uses A and B for 12 and 30, like f2 _2 rather than j1_3 _2 (B and C).
		/// From 62 to 75 it matches both.
		/// </summary>
		protected static readonly string var_j1_3_12_3_var = "A";
		protected static readonly string var_j1_3_30_3_var = "B";
		protected static readonly string var_j1_3_62_3_var = "D";
		protected static readonly string var_j1_3_63_3_var = "E";
		protected static readonly string var_j1_3_65_3_var = "G";
		protected static readonly string var_j1_3_66_3_var = "H";
		protected static readonly string var_j1_3_68_3_var = "I";
		protected static readonly string var_j1_3_69_3_var = "J";
		protected static readonly string var_j1_3_70_3_var = "K";
		protected static readonly string var_j1_3_71_3_var = "L";
		protected static readonly string var_j1_3_64_3_var = "M";
		protected static readonly string var_j1_3_67_3_var = "N";
		protected static readonly string var_j1_3_73_3_var = "P";
		protected static readonly string var_j1_3_74_3_var = "Q";
		protected static readonly string var_j1_3_75_3_var = "R";
		/// <summary>
		/// 79 is BA here and 80 is BB, one letter lower than in the _2 group, where 79 is BB and 80
		/// is BC.
		/// </summary>
		protected static readonly string var_j1_3_79_3_var = "BA";
		protected static readonly string var_j1_3_80_3_var = "BB";
		protected static readonly string var_j1_3_81_3_var = "BC";
		protected static readonly string var_j1_3_82_3_var = "BD";
		protected static readonly string var_j1_3_83_3_var = "BE";
		/// <summary>
		/// 92 and 95 take BF and BG, the letters right after BE (83), so this B-run keeps letter
		/// order but not number order.
		/// </summary>
		protected static readonly string var_j1_3_92_3_var = "BF";
		protected static readonly string var_j1_3_95_3_var = "BG";
		/// <summary>
		/// 85 to 91 take BH to BM here, against BI to BN in the _2 group, again one letter lower.
		/// </summary>
		protected static readonly string var_j1_3_85_3_var = "BH";
		protected static readonly string var_j1_3_86_3_var = "BI";
		protected static readonly string var_j1_3_88_3_var = "BJ";
		protected static readonly string var_j1_3_89_3_var = "BK";
		protected static readonly string var_j1_3_90_3_var = "BL";
		protected static readonly string var_j1_3_91_3_var = "BM";
		protected static readonly string var_j1_3_84_3_var = "BN";
		protected static readonly string var_j1_3_87_3_var = "BO";
		protected static readonly string var_j1_3_93_3_var = "BP";
		/// <summary>
		/// 77 and 78 take BR and BT here, but BU and BW in the _2 group.
		/// </summary>
		protected static readonly string var_j1_3_77_3_var = "BR";
		protected static readonly string var_j1_3_78_3_var = "BT";


		/// <summary>
		/// The j2_3 _3 group keeps 68 and 69 as C and D and agrees with j2_3 _2 from F (71) through
		/// M (73). 79 is N here, where _2 gives 79 the letter O.
		/// </summary>
		protected static readonly string var_j2_3_3_3_var = "JSCS";
		protected static readonly string var_j2_3_12_3_var = "A";
		protected static readonly string var_j2_3_30_3_var = "B";
		protected static readonly string var_j2_3_68_3_var = "C";
		protected static readonly string var_j2_3_71_3_var = "F";
		protected static readonly string var_j2_3_72_3_var = "G";
		protected static readonly string var_j2_3_74_3_var = "H";
		protected static readonly string var_j2_3_75_3_var = "I";
		protected static readonly string var_j2_3f_76_3_var = "J";
		protected static readonly string var_j2_3_77_3_var = "K";
		protected static readonly string var_j2_3_70_3_var = "L";
		protected static readonly string var_j2_3_73_3_var = "M";
		protected static readonly string var_j2_3_79_3_var = "N";
		protected static readonly string var_j2_3_86_3_var = "S";
		protected static readonly string var_j2_3_87_3_var = "T";
		protected static readonly string var_j2_3_88_3_var = "U";
		protected static readonly string var_j2_3_91_3_var = "X";
		protected static readonly string var_j2_3_92_3_var = "Y";
		protected static readonly string var_j2_3_94_3_var = "BA";
		protected static readonly string var_j2_3_95_3_var = "BB";
		protected static readonly string var_j2_3_96_3_var = "BC";
		protected static readonly string var_j2_3_97_3_var = "BD";
		protected static readonly string var_j2_3_90_3_var = "BE";
		protected static readonly string var_j2_3_93_3_var = "BF";
		protected static readonly string var_j2_3_99_3_var = "BH";
		protected static readonly string var_j2_3_83_3_var = "BI";
		protected static readonly string var_j2_3_84_3_var = "BK";
		/// <summary>
		/// 80, 81 and 85 are O, P and Q here, against P, Q and S in the _2 group.
		/// </summary>
		protected static readonly string var_j2_3_80_3_var = "O";
		protected static readonly string var_j2_3_69_3_var = "D";
		protected static readonly string var_j2_3_81_3_var = "P";
		protected static readonly string var_j2_3_85_3_var = "Q";
		protected static readonly string var_j2_3_89_3_var = "V";
		/// <summary>
		/// "BE" is also the value of var_j2_3_90_3_var in this group.
		/// </summary>
		protected static readonly string var_j2_3_98_3_var = "BE";
		/// <summary>
		/// 101 is CD here but CR in the _2 group.
		/// </summary>
		protected static readonly string var_j2_3_101_3_var = "CD";


		/// <summary>
		/// From here, j1_3 _4 fields and j1_3f2 _3 fields are declared interleaved. Only the suffix
		/// on each name says which group it belongs to.
		/// </summary>
		protected static readonly string var_j1_3_3_4_var = "JSCS";
		/// <summary>
		/// Number 3 of the f2 _3 group is the letter A, not JSCS, and in both interleaved groups 12
		/// moves to B and 30 to C.
		/// </summary>
		protected static readonly string var_j1_3f2_3_3_var = "A";
		protected static readonly string var_j1_3_12_4_var = "B";
		protected static readonly string var_j1_3f2_12_3_var = "B";
		protected static readonly string var_j1_3_30_4_var = "C";
		protected static readonly string var_j1_3_62_4_var = "D";
		protected static readonly string var_j1_3_63_4_var = "E";
		protected static readonly string var_j1_3f2_30_3_var = "C";
		protected static readonly string var_j1_3f2_62_3_var = "D";
		protected static readonly string var_j1_3f2_63_3_var = "E";
		protected static readonly string var_j1_3_65_4_var = "G";
		protected static readonly string var_j1_3_66_4_var = "H";
		protected static readonly string var_j1_3_68_4_var = "I";
		protected static readonly string var_j1_3_69_4_var = "J";
		protected static readonly string var_j1_3_70_4_var = "K";
		protected static readonly string var_j1_3_71_4_var = "L";
		protected static readonly string var_j1_3f2_65_3_var = "G";
		protected static readonly string var_j1_3f2_66_3_var = "H";
		protected static readonly string var_j1_3f2_68_3_var = "I";
		protected static readonly string var_j1_3f2_69_3_var = "J";
		protected static readonly string var_j1_3f2_70_3_var = "K";
		protected static readonly string var_j1_3f2_71_3_var = "L";
		protected static readonly string var_j1_3_64_4_var = "M";
		protected static readonly string var_j1_3_67_4_var = "N";
		protected static readonly string var_j1_3f2_64_3_var = "M";
		protected static readonly string var_j1_3f2_67_3_var = "N";
		protected static readonly string var_j1_3_73_4_var = "P";
		protected static readonly string var_j1_3f2_73_3_var = "P";
		protected static readonly string var_j1_3_74_4_var = "Q";
		protected static readonly string var_j1_3_75_4_var = "R";
		/// <summary>
		/// 79 and 80 are BA and BB in the _4 group, as in _3.
		/// </summary>
		protected static readonly string var_j1_3_79_4_var = "BA";
		protected static readonly string var_j1_3_80_4_var = "BB";
		protected static readonly string var_j1_3f2_77_3_var = "T";
		protected static readonly string var_j1_3_81_4_var = "BC";
		protected static readonly string var_j1_3f2_78_3_var = "U";
		/// <summary>
		/// 82 is BD in j1_3 _4, while j1_3f2 _3 gives 82 the letter Y.
		/// </summary>
		protected static readonly string var_j1_3_82_4_var = "BD";
		protected static readonly string var_j1_3f2_79_3_var = "V";
		protected static readonly string var_j1_3_85_4_var = "BH";
		protected static readonly string var_j1_3_86_4_var = "BI";
		protected static readonly string var_j1_3_88_4_var = "BJ";
		protected static readonly string var_j1_3_89_4_var = "BK";
		protected static readonly string var_j1_3_90_4_var = "BL";
		protected static readonly string var_j1_3_91_4_var = "BM";
		protected static readonly string var_j1_3f2_82_3_var = "Y";
		protected static readonly string var_j1_3f2_83_3_var = "Z";
		/// <summary>
		/// 85 to 88 are BB to BE in f2 _3, the same as in f2 _2. j1_3 _4 gives those numbers BH,
		/// BI, BG and BJ.
		/// </summary>
		protected static readonly string var_j1_3f2_85_3_var = "BB";
		protected static readonly string var_j1_3f2_86_3_var = "BC";
		/// <summary>
		/// var_j1_3f2_92_3_var, declared below, is also BD, so 87 and 92 share one letter in this
		/// group, as they do in f2 _2.
		/// </summary>
		protected static readonly string var_j1_3f2_87_3_var = "BD";
		protected static readonly string var_j1_3f2_88_3_var = "BE";
		/// <summary>
		/// 84 is BF in j1_3 _4, the same letter that var_j1_3f2_81_3_var holds for 81 in the other
		/// interleaved group.
		/// </summary>
		protected static readonly string var_j1_3_84_4_var = "BF";
		protected static readonly string var_j1_3_87_4_var = "BG";
		protected static readonly string var_j1_3f2_81_3_var = "BF";
		protected static readonly string var_j1_3f2_84_3_var = "BG";
		/// <summary>
		/// 93 is BS, and 77 and 78 are BU and BW, the same letters as in the _2 group.
		/// </summary>
		protected static readonly string var_j1_3_93_4_var = "BS";
		protected static readonly string var_j1_3f2_90_3_var = "BI";
		protected static readonly string var_j1_3_77_4_var = "BU";
		protected static readonly string var_j1_3f2_74_3_var = "Q";
		protected static readonly string var_j1_3_78_4_var = "BW";
		protected static readonly string var_j1_3f2_75_3_var = "R";
		protected static readonly string var_j1_3f2_76_3_var = "S";
		/// <summary>
		/// 83 is BE, 92 is BO and 95 is BP; in the _3 group the same numbers are BE, BF and BG.
		/// </summary>
		protected static readonly string var_j1_3_83_4_var = "BE";
		protected static readonly string var_j1_3_92_4_var = "BO";
		protected static readonly string var_j1_3_95_4_var = "BP";
		protected static readonly string var_j1_3f2_80_3_var = "W";
		protected static readonly string var_j1_3f2_89_3_var = "BA";
		protected static readonly string var_j1_3f2_92_3_var = "BD";


		/// <summary>
		/// j2_3 _4 and j2_3f _3 are interleaved the same way. Both use JSCS for 3 and A, B and C
		/// for 12, 30 and 68.
		/// </summary>
		protected static readonly string var_j2_3_3_4_var = "JSCS";
		protected static readonly string var_j2_3f_3_3_var = "JSCS";
		protected static readonly string var_j2_3_12_4_var = "A";
		protected static readonly string var_j2_3f_12_3_var = "A";
		protected static readonly string var_j2_3_30_4_var = "B";
		protected static readonly string var_j2_3_68_4_var = "C";
		protected static readonly string var_j2_3_69_4_var = "D";
		/// <summary>
		/// 81 is P and 85 is S in j2_3 _4. var_j2_3_86_4_var below is also S, so 85 and 86 share a
		/// letter in this group.
		/// </summary>
		protected static readonly string var_j2_3_81_4_var = "P";
		protected static readonly string var_j2_3_85_4_var = "S";
		protected static readonly string var_j2_3f_30_3_var = "B";
		protected static readonly string var_j2_3f_68_3_var = "C";
		protected static readonly string var_j2_3_71_4_var = "F";
		protected static readonly string var_j2_3_72_4_var = "G";
		protected static readonly string var_j2_3_74_4_var = "H";
		protected static readonly string var_j2_3_75_4_var = "I";
		protected static readonly string var_j2_3f_76_4_var = "J";
		protected static readonly string var_j2_3_77_4_var = "K";
		protected static readonly string var_j2_3f_71_3_var = "E";
		protected static readonly string var_j2_3f_72_3_var = "F";
		protected static readonly string var_j2_3f_74_3_var = "G";
		protected static readonly string var_j2_3f_75_3_var = "H";
		protected static readonly string var_j2_3f_77_3_var = "J";
		protected static readonly string var_j2_3_70_4_var = "L";
		protected static readonly string var_j2_3_73_4_var = "M";
		protected static readonly string var_j2_3f_70_3_var = "K";
		protected static readonly string var_j2_3f_73_3_var = "L";
		protected static readonly string var_j2_3_79_4_var = "N";
		protected static readonly string var_j2_3_80_4_var = "O";

		protected static readonly string var_j2_3f_79_3_var = "N";
		/// <summary>
		/// S again; var_j2_3_85_4_var above holds the same letter.
		/// </summary>
		protected static readonly string var_j2_3_86_4_var = "S";
		protected static readonly string var_j2_3f_83_3_var = "R";
		protected static readonly string var_j2_3_87_4_var = "T";
		protected static readonly string var_j2_3f_84_3_var = "S";
		protected static readonly string var_j2_3_88_4_var = "U";
		protected static readonly string var_j2_3f_85_3_var = "T";
		protected static readonly string var_j2_3_91_4_var = "X";
		protected static readonly string var_j2_3_92_4_var = "Y";
		/// <summary>
		/// 94 to 97 take BA to BD here, one letter lower than BB to BE in the j2_3 _2 group.
		/// </summary>
		protected static readonly string var_j2_3_94_4_var = "BA";
		protected static readonly string var_j2_3_95_4_var = "BB";
		protected static readonly string var_j2_3_96_4_var = "BC";
		protected static readonly string var_j2_3_97_4_var = "BD";
		protected static readonly string var_j2_3f_88_3_var = "W";
		protected static readonly string var_j2_3f_89_3_var = "X";
		protected static readonly string var_j2_3f_91_3_var = "Z";
		protected static readonly string var_j2_3f_92_3_var = "AA";
		protected static readonly string var_j2_3f_93_3_var = "BB";
		protected static readonly string var_j2_3f_94_3_var = "BC";
		/// <summary>
		/// 90 is BE here, and var_j2_3_98_4_var below is also BE.
		/// </summary>
		protected static readonly string var_j2_3_90_4_var = "BE";
		protected static readonly string var_j2_3_93_4_var = "BF";
		protected static readonly string var_j2_3f_87_3_var = "BD";
		protected static readonly string var_j2_3f_90_3_var = "BE";
		protected static readonly string var_j2_3_99_4_var = "BH";
		protected static readonly string var_j2_3f_96_3_var = "BG";
		protected static readonly string var_j2_3_83_4_var = "BI";
		/// <summary>
		/// 80 is BI in j2_3f _3, the same letter var_j2_3_83_4_var holds for 83 in the j2_3 _4
		/// group just above.
		/// </summary>
		protected static readonly string var_j2_3f_80_3_var = "BI";
		protected static readonly string var_j2_3_84_4_var = "BK";
		protected static readonly string var_j2_3f_81_3_var = "BJ";
		protected static readonly string var_j2_3f_82_3_var = "BK";
		protected static readonly string var_j2_3f_69_3_var = "U";
		protected static readonly string var_j2_3_89_4_var = "V";
		protected static readonly string var_j2_3_98_4_var = "BE";
		/// <summary>
		/// 101 is CD in _4, as in _3.
		/// </summary>
		protected static readonly string var_j2_3_101_4_var = "CD";
		protected static readonly string var_j2_3f_86_3_var = "V";
		protected static readonly string var_j2_3f_95_3_var = "BH";
		/// <summary>
		/// 98 is CR in j2_3f _3, as in j2_3f _2.
		/// </summary>
		protected static readonly string var_j2_3f_98_3_var = "CR";

		/// <summary>
		/// j1_3 _5 and j1_3f2 _4 are the next interleaved pair. Both use JSCS for 3 and B for 12.
		/// </summary>
		protected static readonly string var_j1_3_3_5_var = "JSCS";
		protected static readonly string var_j1_3f2_3_4_var = "JSCS";
		protected static readonly string var_j1_3_12_5_var = "B";
		protected static readonly string var_j1_3f2_12_4_var = "B";
		protected static readonly string var_j1_3_30_5_var = "C";
		protected static readonly string var_j1_3_62_5_var = "D";
		protected static readonly string var_j1_3f2_30_4_var = "C";
		protected static readonly string var_j1_3f2_62_4_var = "D";
		protected static readonly string var_j1_3_65_5_var = "G";
		protected static readonly string var_j1_3_66_5_var = "H";
		protected static readonly string var_j1_3_68_5_var = "I";
		protected static readonly string var_j1_3_69_5_var = "J";
		protected static readonly string var_j1_3_70_5_var = "K";
		protected static readonly string var_j1_3_71_5_var = "L";
		protected static readonly string var_j1_3f2_65_4_var = "G";
		protected static readonly string var_j1_3f2_66_4_var = "H";
		protected static readonly string var_j1_3f2_68_4_var = "I";
		protected static readonly string var_j1_3f2_69_4_var = "J";
		protected static readonly string var_j1_3f2_70_4_var = "K";
		protected static readonly string var_j1_3f2_71_4_var = "L";
		protected static readonly string var_j1_3_64_5_var = "M";
		protected static readonly string var_j1_3_67_5_var = "N";
		protected static readonly string var_j1_3f2_64_4_var = "M";
		protected static readonly string var_j1_3f2_67_4_var = "N";
		protected static readonly string var_j1_3_73_5_var = "P";
		protected static readonly string var_j1_3f2_73_4_var = "P";
		/// <summary>
		/// The j1_3 _5 group has no field for 72 and gives 80 to 83 the letters BB, BC, BD and BE.
		/// </summary>
		protected static readonly string var_j1_3_80_5_var = "BB";
		protected static readonly string var_j1_3f2_77_4_var = "T";
		protected static readonly string var_j1_3_81_5_var = "BC";
		protected static readonly string var_j1_3f2_78_4_var = "U";
		protected static readonly string var_j1_3_82_5_var = "BD";
		protected static readonly string var_j1_3_83_5_var = "BE";
		/// <summary>
		/// 92 is BF here, and var_j1_3_84_5_var below is also BF. 95 is BG, as is
		/// var_j1_3_87_5_var, so two pairs of numbers share letters in this group.
		/// </summary>
		protected static readonly string var_j1_3_92_5_var = "BF";
		protected static readonly string var_j1_3_95_5_var = "BG";
		protected static readonly string var_j1_3f2_79_4_var = "V";
		protected static readonly string var_j1_3f2_80_4_var = "W";
		protected static readonly string var_j1_3f2_89_4_var = "BA";
		/// <summary>
		/// BD for 92 again, the letter var_j1_3f2_87_4_var also holds, as in the f2 _2 and _3
		/// groups.
		/// </summary>
		protected static readonly string var_j1_3f2_92_4_var = "BD";
		protected static readonly string var_j1_3_85_5_var = "BH";
		protected static readonly string var_j1_3_86_5_var = "BI";
		protected static readonly string var_j1_3_88_5_var = "BJ";
		protected static readonly string var_j1_3_89_5_var = "BK";
		protected static readonly string var_j1_3_90_5_var = "BL";
		protected static readonly string var_j1_3_91_5_var = "BM";
		protected static readonly string var_j1_3f2_82_4_var = "Y";
		protected static readonly string var_j1_3f2_83_4_var = "Z";
		protected static readonly string var_j1_3f2_85_4_var = "BB";
		protected static readonly string var_j1_3f2_86_4_var = "BC";
		protected static readonly string var_j1_3f2_87_4_var = "BD";
		protected static readonly string var_j1_3f2_88_4_var = "BE";
		/// <summary>
		/// BF, the same letter as var_j1_3_92_5_var.
		/// </summary>
		protected static readonly string var_j1_3_84_5_var = "BF";
		/// <summary>
		/// BG, the same letter as var_j1_3_95_5_var.
		/// </summary>
		protected static readonly string var_j1_3_87_5_var = "BG";
		protected static readonly string var_j1_3f2_81_4_var = "BF";
		protected static readonly string var_j1_3f2_84_4_var = "BG";
		protected static readonly string var_j1_3_93_5_var = "BS";
		protected static readonly string var_j1_3f2_90_4_var = "BI";
		protected static readonly string var_j1_3_77_5_var = "BU";
		protected static readonly string var_j1_3f2_74_4_var = "Q";
		protected static readonly string var_j1_3_78_5_var = "BW";
		protected static readonly string var_j1_3f2_75_4_var = "R";
		/// <summary>
		/// 63 is E, and 74, 75 and 79 are Q, R and BA. These are declared at the end of the group,
		/// out of number order.
		/// </summary>
		protected static readonly string var_j1_3_63_5_var = "E";
		protected static readonly string var_j1_3_74_5_var = "Q";
		protected static readonly string var_j1_3_75_5_var = "R";
		protected static readonly string var_j1_3_79_5_var = "BA";
		protected static readonly string var_j1_3f2_63_4_var = "E";
		protected static readonly string var_j1_3f2_76_4_var = "S";


		/// <summary>
		/// j2_3 _5 and j2_3f _4 interleave next. Here 12 is B, not A as in the j2_3 _4 group.
		/// </summary>
		protected static readonly string var_j2_3_3_5_var = "JSCS";
		protected static readonly string var_j2_3f_3_4_var = "JSCS";
		protected static readonly string var_j2_3_12_5_var = "B";
		protected static readonly string var_j2_3f_12_4_var = "B";
		protected static readonly string var_j2_3_30_5_var = "C";
		/// <summary>
		/// var_j2_3_30_5_var is also "C", so two field numbers share that column in this group.
		/// </summary>
		protected static readonly string var_j2_3_68_5_var = "C";
		/// <summary>
		/// In j2_3f _4, both 30 and 68 are C, so each of the two interleaved groups maps these two
		/// numbers to one letter.
		/// </summary>
		protected static readonly string var_j2_3f_30_4_var = "C";
		protected static readonly string var_j2_3f_68_4_var = "C";
		protected static readonly string var_j2_3_71_5_var = "F";
		protected static readonly string var_j2_3_72_5_var = "G";
		protected static readonly string var_j2_3_74_5_var = "H";
		protected static readonly string var_j2_3_75_5_var = "I";
		protected static readonly string var_j2_3f_76_5_var = "J";
		protected static readonly string var_j2_3_77_5_var = "K";
		protected static readonly string var_j2_3f_71_4_var = "E";
		protected static readonly string var_j2_3f_72_4_var = "F";
		protected static readonly string var_j2_3f_74_4_var = "G";
		protected static readonly string var_j2_3f_75_4_var = "H";
		protected static readonly string var_j2_3f_77_4_var = "J";
		protected static readonly string var_j2_3_70_5_var = "L";
		protected static readonly string var_j2_3_73_5_var = "M";
		protected static readonly string var_j2_3f_70_4_var = "K";
		protected static readonly string var_j2_3f_73_4_var = "L";
		protected static readonly string var_j2_3_79_5_var = "N";
		protected static readonly string var_j2_3_80_5_var = "O";
		protected static readonly string var_j2_3f_79_4_var = "N";
		protected static readonly string var_j2_3_86_5_var = "S";
		/// <summary>
		/// 83 is R here, and var_j2_3f_81_4_var below is also R. 84 is S, as is var_j2_3f_82_4_var.
		/// </summary>
		protected static readonly string var_j2_3f_83_4_var = "R";
		protected static readonly string var_j2_3_87_5_var = "T";
		protected static readonly string var_j2_3f_84_4_var = "S";
		protected static readonly string var_j2_3_88_5_var = "U";
		protected static readonly string var_j2_3_89_5_var = "V";
		/// <summary>
		/// 98 is BE and 101 is CD in j2_3 _5, the same as in _3 and _4.
		/// </summary>
		protected static readonly string var_j2_3_98_5_var = "BE";
		protected static readonly string var_j2_3_101_5_var = "CD";
		protected static readonly string var_j2_3f_85_4_var = "T";
		protected static readonly string var_j2_3f_86_4_var = "U";
		protected static readonly string var_j2_3f_95_4_var = "BH";
		protected static readonly string var_j2_3f_98_4_var = "CR";
		protected static readonly string var_j2_3_91_5_var = "X";
		protected static readonly string var_j2_3_92_5_var = "Y";
		protected static readonly string var_j2_3_94_5_var = "BA";
		protected static readonly string var_j2_3_95_5_var = "BB";
		protected static readonly string var_j2_3_96_5_var = "BC";
		protected static readonly string var_j2_3_97_5_var = "BD";
		protected static readonly string var_j2_3f_88_4_var = "V";
		protected static readonly string var_j2_3f_89_4_var = "W";
		protected static readonly string var_j2_3f_91_4_var = "Y";
		protected static readonly string var_j2_3f_92_4_var = "Z";
		/// <summary>
		/// 93 and 94 are AB and AC in j2_3f _4, where j2_3f _3 uses BB and BC. 87, 90 and 96 follow
		/// as AD, AE and AF.
		/// </summary>
		protected static readonly string var_j2_3f_93_4_var = "AB";
		protected static readonly string var_j2_3f_94_4_var = "AC";
		/// <summary>
		/// "BC" is also the value of var_j2_3_96_5_var.
		/// </summary>
		protected static readonly string var_j2_3_90_5_var = "BC";
		/// <summary>
		/// 93 is BF, as in j2_3 _3 and _4.
		/// </summary>
		protected static readonly string var_j2_3_93_5_var = "BF";
		protected static readonly string var_j2_3f_87_4_var = "AD";
		protected static readonly string var_j2_3f_90_4_var = "AE";
		protected static readonly string var_j2_3_99_5_var = "BH";
		protected static readonly string var_j2_3f_96_4_var = "AF";
		protected static readonly string var_j2_3_83_5_var = "BI";
		/// <summary>
		/// 80 is Q here but BI in j2_3f _3, and 81 and 82 are R and S.
		/// </summary>
		protected static readonly string var_j2_3f_80_4_var = "Q";
		protected static readonly string var_j2_3_84_5_var = "BK";
		protected static readonly string var_j2_3f_81_4_var = "R";
		protected static readonly string var_j2_3f_82_4_var = "S";
		/// <summary>
		/// 69 is E in j2_3 _5, where _3 and _4 use D, and 81 and 85 are P and Q.
		/// </summary>
		protected static readonly string var_j2_3_69_5_var = "E";
		protected static readonly string var_j2_3_81_5_var = "P";
		protected static readonly string var_j2_3_85_5_var = "Q";
		/// <summary>
		/// 69 is E in j2_3f _4 as well, and this is the last letter field in the class.
		/// </summary>
		protected static readonly string var_j2_3f_69_4_var = "E";



		/// <summary>
		/// Values joined with '+' name two parts. A caller has to split them on '+' before using
		/// them as single column names.
		/// </summary>
		protected static readonly string var_j1_2_3_1_var = "SB+CWZB";
		/// <summary>
		/// Each value pairs a prefix (SB, WL, XB, CL or QT) with a suffix (CWZB, JPZB or BXZB).
		/// Numbers 3 to 14 cover the first four prefixes in threes; for example, 6 to 8 are WL with
		/// the three suffixes in order.
		/// </summary>
		protected static readonly string var_j1_2_4_1_var = "SB+JPZB";
		protected static readonly string var_j1_2_5_1_var = "SB+BXZB";
		protected static readonly string var_j1_2_6_1_var = "WL+CWZB";
		protected static readonly string var_j1_2_7_1_var = "WL+JPZB";
		protected static readonly string var_j1_2_8_1_var = "WL+BXZB";
		protected static readonly string var_j1_2_9_1_var = "XB+CWZB";
		protected static readonly string var_j1_2_10_1_var = "XB+JPZB";
		protected static readonly string var_j1_2_11_1_var = "XB+BXZB";
		protected static readonly string var_j1_2_12_1_var = "CL+CWZB";
		protected static readonly string var_j1_2_13_1_var = "CL+JPZB";
		protected static readonly string var_j1_2_14_1_var = "CL+BXZB";
		/// <summary>
		/// The QT entries take 15, 17 and 19; 16, 18 and 20 are the separately declared YFDBSBXF,
		/// ZHYY and SSB.
		/// </summary>
		protected static readonly string var_j1_2_15_1_var = "QT+CWZB";
		protected static readonly string var_j1_2_17_1_var = "QT+JPZB";
		protected static readonly string var_j1_2_19_1_var = "QT+BXZB";
		/// <summary>
		/// From 21 on, the j1_2 values are single names with no '+'. KYSR, KYZC, CGKZZX, JSGC and
		/// DMYJ are the first five terms of var_j1_2_calculate1_var below.
		/// </summary>
		protected static readonly string var_j1_2_21_1_var = "KYSR";
		protected static readonly string var_j1_2_22_1_var = "KYZC";
		/// <summary>
		/// CGKZZX is also the value of var_j1_2f2_5_1_var and var_j2_3f_98_5_var.
		/// </summary>
		protected static readonly string var_j1_2_23_1_var = "CGKZZX";
		protected static readonly string var_j1_2_24_1_var = "JSGC";
		protected static readonly string var_j1_2_25_1_var = "DMYJ";
		/// <summary>
		/// After DMYJ, the j1_2 fields continue with JSGW and JSZLJ. The last two terms of the
		/// expression, JSKGYYSR and JSKGYZC, have no j1_2 field, only the j1_2f2 fields 8 and 9.
		/// </summary>
		protected static readonly string var_j1_2_26_1_var = "JSGW";
		protected static readonly string var_j1_2_27_1_var = "JSZLJ";
		protected static readonly string var_j1_2_28_1_var = "ZYYY";
		protected static readonly string var_j1_2_29_1_var = "GKJL";
		protected static readonly string var_j1_2_30_1_var = "GFJLXMSRKJCK";
		/// <summary>
		/// XXLJ is also the value of var_j1_3f2_92_5_var.
		/// </summary>
		protected static readonly string var_j1_2_31_1_var = "XXLJ";
		/// <summary>
		/// The five XYJSKY names end in YJ, KF, FW, WH and QT and take numbers 32 to 36.
		/// </summary>
		protected static readonly string var_j1_2_32_1_var = "XYJSKYYJ";
		protected static readonly string var_j1_2_33_1_var = "XYJSKYKF";
		protected static readonly string var_j1_2_34_1_var = "XYJSKYFW";
		protected static readonly string var_j1_2_35_1_var = "XYJSKYWH";
		protected static readonly string var_j1_2_36_1_var = "XYJSKYQT";
		/// <summary>
		/// An expression string of column names joined with ' + '. It ends in a trailing space, and
		/// the text is passed on as written, not split into names.
		/// </summary>
		protected static readonly string var_j1_2_calculate1_var = "KYSR + KYZC + CGKZZX + JSGC + DMYJ + JSKGYYSR + JSKGYZC ";
		/// <summary>
		/// The j1_2f2 fields 3 to 9 list the seven terms of var_j1_2_calculate1_var one by one, in
		/// the same order, so a change to the expression text has to be mirrored here.
		/// </summary>
		protected static readonly string var_j1_2f2_3_1_var = "KYSR";
		protected static readonly string var_j1_2f2_4_1_var = "KYZC";
		protected static readonly string var_j1_2f2_5_1_var = "CGKZZX";
		protected static readonly string var_j1_2f2_6_1_var = "JSGC";
		protected static readonly string var_j1_2f2_7_1_var = "DMYJ";
		protected static readonly string var_j1_2f2_8_1_var = "JSKGYYSR";
		protected static readonly string var_j1_2f2_9_1_var = "JSKGYZC";
		/// <summary>
		/// No initializer, so this static readonly string stays null. A caller concatenating it
		/// gets an empty piece, and a caller dereferencing it gets a NullReferenceException.
		/// </summary>
		protected static readonly string var_j1_2f2_10_1_var;
		/// <summary>
		/// The j2_2 names from 3 to 15 share the prefix JKCS, and number 14 has no field.
		/// </summary>
		protected static readonly string var_j2_2_3_1_var = "JKCSFL";
		protected static readonly string var_j2_2_4_1_var = "JKCSZF";
		protected static readonly string var_j2_2_5_1_var = "JKCSJZJJSCBZC";
		/// <summary>
		/// JKCSSHGY with FY, RY, QD, LC, YL and JK are fields 6 to 11. Field 15 adds JKCSSHGYRS,
		/// which is not part of var_j2_2_calculate1_var.
		/// </summary>
		protected static readonly string var_j2_2_6_1_var = "JKCSSHGYFY";
		protected static readonly string var_j2_2_7_1_var = "JKCSSHGYRY";
		protected static readonly string var_j2_2_8_1_var = "JKCSSHGYQD";
		protected static readonly string var_j2_2_9_1_var = "JKCSSHGYLC";
		protected static readonly string var_j2_2_10_1_var = "JKCSSHGYYL";
		protected static readonly string var_j2_2_11_1_var = "JKCSSHGYJK";
		protected static readonly string var_j2_2_12_1_var = "JKCSXXJSYSRQKYYSSR";
		protected static readonly string var_j2_2_13_1_var = "JKCSXXJSYSRYYTZF";
		protected static readonly string var_j2_2_15_1_var = "JKCSSHGYRS";
		/// <summary>
		/// Fields 16 to 25 share the prefix CXDS. Only CXDSSW (21) and CXDSQT (25) appear in the
		/// j2_2 expression below.
		/// </summary>
		protected static readonly string var_j2_2_16_1_var = "CXDSLB";
		protected static readonly string var_j2_2_17_1_var = "CXDSJG";
		protected static readonly string var_j2_2_18_1_var = "CXDSJZK";
		protected static readonly string var_j2_2_19_1_var = "CXDSSBNS";
		protected static readonly string var_j2_2_20_1_var = "CXDSJY";
		protected static readonly string var_j2_2_21_1_var = "CXDSSW";
		protected static readonly string var_j2_2_22_1_var = "CXDSYL";
		protected static readonly string var_j2_2_23_1_var = "CXDSYY";
		protected static readonly string var_j2_2_24_1_var = "CXDSJSCY";
		protected static readonly string var_j2_2_25_1_var = "CXDSQT";
		/// <summary>
		/// Fields 26 to 31 are standalone names with no common prefix.
		/// </summary>
		protected static readonly string var_j2_2_26_1_var = "KJFWSR";
		protected static readonly string var_j2_2_27_1_var = "RCPXHWPX";
		protected static readonly string var_j2_2_28_1_var = "XXZYZXSR";
		protected static readonly string var_j2_2_29_1_var = "CXDSQTSR";
		protected static readonly string var_j2_2_30_1_var = "QY";
		protected static readonly string var_j2_2_31_1_var = "GZYH";

		/// <summary>
		/// An expression string like var_j1_2_calculate1_var. It contains double spaces before
		/// CXDSSW and CXDSQT, so a caller that matches on the exact text has to keep them.
		/// </summary>
		protected static readonly string var_j2_2_calculate1_var = "JKCSSHGYFY + JKCSSHGYRY + JKCSSHGYQD + JKCSSHGYLC + JKCSSHGYYL + JKCSSHGYJK +  CXDSSW +  CXDSQT";
		/// <summary>
		/// The j2_2f fields 3 to 10 list the eight terms of var_j2_2_calculate1_var in the same
		/// order, without the extra spaces the expression text carries.
		/// </summary>
		protected static readonly string var_j2_2f_3_1_var = "JKCSSHGYFY";
		protected static readonly string var_j2_2f_4_1_var = "JKCSSHGYRY";
		protected static readonly string var_j2_2f_5_1_var = "JKCSSHGYQD";
		protected static readonly string var_j2_2f_6_1_var = "JKCSSHGYLC";
		protected static readonly string var_j2_2f_7_1_var = "JKCSSHGYYL";
		protected static readonly string var_j2_2f_8_1_var = "JKCSSHGYJK";
		protected static readonly string var_j2_2f_9_1_var = "CXDSSW";
		protected static readonly string var_j2_2f_10_1_var = "CXDSQT";
		/// <summary>
		/// var_j5_16_1_var also holds ZYJJ, and var_j5_20_1_var also holds DFJ.
		/// </summary>
		protected static readonly string var_j5_4_1_var="ZYJJ";
		/// <summary>
		/// CBJJ, like ZYJJ and DFJ, is a plain name that fills one of the gaps in the
		/// NXZBSQXM-prefixed j5 numbers declared earlier.
		/// </summary>
		protected static readonly string var_j5_6_1_var = "CBJJ";
		protected static readonly string var_j5_8_1_var = "DFJ";
		/// <summary>
		/// Repeats the ZYJJ of var_j5_4_1_var under number 16.
		/// </summary>
		protected static readonly string var_j5_16_1_var = "ZYJJ";
		/// <summary>
		/// Repeats the DFJ of var_j5_8_1_var under number 20.
		/// </summary>
		protected static readonly string var_j5_20_1_var = "DFJ";
		/// <summary>
		/// The j1_3 and j1_3f2 fields with the same numbers hold the same column names from here
		/// on.
		/// </summary>
		protected static readonly string var_j1_3_4_1_var = "CSJBJ";
		protected static readonly string var_j1_3f2_4_1_var = "CSJBJ";
		protected static readonly string var_j1_3_5_1_var = "CSJBJTD";
		protected static readonly string var_j1_3f2_5_1_var = "CSJBJTD";
		protected static readonly string var_j1_3_6_1_var = "CSCGHJYXM";
		protected static readonly string var_j1_3f2_6_1_var = "CSCGHJYXM";
		protected static readonly string var_j1_3_7_1_var = "CSCGJJYXM";
		protected static readonly string var_j1_3f2_7_1_var = "CSCGJJYXM";
		protected static readonly string var_j1_3_8_1_var = "CSCGYCYXJJ";
		protected static readonly string var_j1_3f2_8_1_var = "CSCGYCYXJJ";
		protected static readonly string var_j1_3_9_1_var = "ZXZGSJFMZLQZ";
		protected static readonly string var_j1_3f2_9_1_var = "ZXZGSJFMZLQZ";
		protected static readonly string var_j1_3_10_1_var = "ZXZGSJFMZLSQ";
		protected static readonly string var_j1_3f2_10_1_var = "ZXZGSJFMZLSQ";
		protected static readonly string var_j1_3_11_1_var = "SYCSGWFMZLSQ";
		protected static readonly string var_j1_3f2_11_1_var = "SYCSGWFMZLSQ";
		protected static readonly string var_j1_3_13_1_var = "BYZSCCSBS";
		protected static readonly string var_j1_3f2_13_1_var = "BYZSCCSBS";
		protected static readonly string var_j1_3_14_1_var = "ZKGKGRSCCSBS";
		protected static readonly string var_j1_3f2_14_1_var = "ZKGKGRSCCSBS";
		protected static readonly string var_j1_3_15_1_var = "HJGSCBS";
		protected static readonly string var_j1_3f2_15_1_var = "HJGSCBS";
		protected static readonly string var_j1_3_16_1_var = "BSSSHBSCDCCSBS";
		protected static readonly string var_j1_3f2_16_1_var = "BSSSHBSCDCCSBS";
		protected static readonly string var_j1_3_17_1_var = "YXZZBSQYCCSBS";
		protected static readonly string var_j1_3f2_17_1_var = "YXZZBSQYCCSBS";
		protected static readonly string var_j1_3_18_1_var = "BSHYYJSGZZ";
		protected static readonly string var_j1_3f2_18_1_var = "BSHYYJSGZZ";
		protected static readonly string var_j1_3_19_1_var = "BYZSHGWWJXQK";
		protected static readonly string var_j1_3f2_19_1_var = "BYZSHGWWJXQK";
		protected static readonly string var_j1_3_20_1_var = "JSSSZYBZL";
		protected static readonly string var_j1_3f2_20_1_var = "JSSSZYBZL";
		protected static readonly string var_j1_3_21_1_var = "CBCKSFZZZ";
		protected static readonly string var_j1_3f2_21_1_var = "CBCKSFZZZ";
		protected static readonly string var_j1_3_22_1_var = "QTDQG";
		protected static readonly string var_j1_3f2_22_1_var = "QTDQG";
		/// <summary>
		/// Names with a _QY suffix, such as QTDQGJ_QY, sit next to their base names. Lookup by name
		/// ignores case but not the underscore, so QTDQGJ_QY and QTDQGJQY would be different
		/// columns.
		/// </summary>
		protected static readonly string var_j1_3_23_1_var = "QTDQGJ_QY";
		protected static readonly string var_j1_3f2_23_1_var = "QTDQGJ_QY";
		protected static readonly string var_j1_3_24_1_var = "QTDQJ";
		protected static readonly string var_j1_3f2_24_1_var = "QTDQJ";
		protected static readonly string var_j1_3_25_1_var = "QTDQJ_QY";
		protected static readonly string var_j1_3f2_25_1_var = "QTDQJ_QY";
		protected static readonly string var_j1_3_26_1_var = "GJJYBZB";
		protected static readonly string var_j1_3f2_26_1_var = "GJJYBZB";
		protected static readonly string var_j1_3_27_1_var = "GJJYBZB_QY";
		protected static readonly string var_j1_3f2_27_1_var = "GJJYBZB_QY";
		protected static readonly string var_j1_3_28_1_var = "GJJYZJG";
		protected static readonly string var_j1_3f2_28_1_var = "GJJYZJG";
		protected static readonly string var_j1_3_29_1_var = "GJJYZJG_QY";
		protected static readonly string var_j1_3f2_29_1_var = "GJJYZJG_QY";
		/// <summary>
		/// The HW_ names keep an underscore after the first two letters. The f2 _5 group holds the
		/// same two texts again at 73 and 74.
		/// </summary>
		protected static readonly string var_j1_3_31_1_var = "HW_FHJXYQYZJ";
		protected static readonly string var_j1_3f2_31_1_var = "HW_FHJXYQYZJ";
		protected static readonly string var_j1_3_32_1_var = "HW_YFPCBDJV";
		protected static readonly string var_j1_3f2_32_1_var = "HW_YFPCBDJV";
		protected static readonly string var_j1_3_33_1_var = "GLKHTZHGZWQYZJ";
		protected static readonly string var_j1_3f2_33_1_var = "GLKHTZHGZWQYZJ";
		protected static readonly string var_j1_3_34_1_var = "PGCLBD";
		protected static readonly string var_j1_3f2_34_1_var = "PGCLBD";
		protected static readonly string var_j1_3_35_1_var = "SCCSMX";
		protected static readonly string var_j1_3f2_35_1_var = "SCCSMX";
		protected static readonly string var_j1_3_36_1_var = "GNDQXTCS";
		protected static readonly string var_j1_3f2_36_1_var = "GNDQXTCS";
		protected static readonly string var_j1_3_37_1_var = "SBCCSSY";
		protected static readonly string var_j1_3f2_37_1_var = "SBCCSSY";
		protected static readonly string var_j1_3_38_1_var = "GJCSMX";
		protected static readonly string var_j1_3f2_38_1_var = "GJCSMX";
		protected static readonly string var_j1_3_39_1_var = "GJJYZSGZWQY";
		protected static readonly string var_j1_3f2_39_1_var = "GJJYZSGZWQY";
		protected static readonly string var_j1_3_40_1_var = "SYCSYYSM";
		protected static readonly string var_j1_3f2_40_1_var = "SYCSYYSM";
		protected static readonly string var_j1_3_41_1_var = "BB_STXM";
		protected static readonly string var_j1_3f2_41_1_var = "BB_STXM";
		protected static readonly string var_j1_3_42_1_var = "XXTYZDCSJSDS";
		protected static readonly string var_j1_3f2_42_1_var = "XXTYZDCSJSDS";
		protected static readonly string var_j1_3_43_1_var = "SJYYCSMX";
		protected static readonly string var_j1_3f2_43_1_var = "SJYYCSMX";
		protected static readonly string var_j1_3_44_1_var = "YWCSYFHT";
		protected static readonly string var_j1_3f2_44_1_var = "YWCSYFHT";
		protected static readonly string var_j1_3_45_1_var = "YWCSHZJJ";
		protected static readonly string var_j1_3f2_45_1_var = "YWCSHZJJ";
		protected static readonly string var_j1_3_46_1_var = "BYSRSRC";
		protected static readonly string var_j1_3f2_46_1_var = "BYSRSRC";
		protected static readonly string var_j1_3_47_1_var = "SB_YBF";
		protected static readonly string var_j1_3f2_47_1_var = "SB_YBF";
		protected static readonly string var_j1_3_48_1_var = "SB_ZFSGFJE";
		protected static readonly string var_j1_3f2_48_1_var = "SB_ZFSGFJE";
		protected static readonly string var_j1_3_49_1_var = "SB_SGZ";
		protected static readonly string var_j1_3f2_49_1_var = "SB_SGZ";
		protected static readonly string var_j1_3_50_1_var = "SBXGSB";
		protected static readonly string var_j1_3f2_50_1_var = "SBXGSB";
		protected static readonly string var_j1_3_51_1_var = "ZBFZ";
		protected static readonly string var_j1_3f2_51_1_var = "ZBFZ";
		protected static readonly string var_j1_3_52_1_var = "ZBRLFZ";
		protected static readonly string var_j1_3f2_52_1_var = "ZBRLFZ";
		protected static readonly string var_j1_3_53_1_var = "JSSBJDZB";
		protected static readonly string var_j1_3f2_53_1_var = "JSSBJDZB";
		protected static readonly string var_j1_3_54_1_var = "ZJJFZB";
		protected static readonly string var_j1_3f2_54_1_var = "ZJJFZB";
		protected static readonly string var_j1_3_55_1_var = "KJJFZB";
		protected static readonly string var_j1_3f2_55_1_var = "KJJFZB";
		protected static readonly string var_j1_3_56_1_var = "CMEXYQD";
		protected static readonly string var_j1_3f2_56_1_var = "CMEXYQD";
		protected static readonly string var_j1_3_57_1_var = "CMEXYQY";
		protected static readonly string var_j1_3f2_57_1_var = "CMEXYQY";
		protected static readonly string var_j1_3_58_1_var = "YJSCY";
		protected static readonly string var_j1_3f2_58_1_var = "YJSCY";
		protected static readonly string var_j1_3_60_1_var = "CWJBZB";
		protected static readonly string var_j1_3f2_60_1_var = "CWJBZB";
		/// <summary>
		/// 61 is followed by 65 here. 64 and 67 come after 72, 62 is declared below, and 63 is the
		/// HJ2 field declared earlier.
		/// </summary>
		protected static readonly string var_j1_3_61_1_var = "SJSR";
		protected static readonly string var_j1_3f2_61_1_var = "SJSR";
		protected static readonly string var_j1_3_65_1_var = "ZJSR";
		protected static readonly string var_j1_3f2_65_1_var = "ZJSR";
		protected static readonly string var_j1_3_66_1_var = "ZFSR";
		protected static readonly string var_j1_3f2_66_1_var = "ZFSR";
		protected static readonly string var_j1_3_68_1_var = "GYSR";
		protected static readonly string var_j1_3f2_68_1_var = "GYSR";
		protected static readonly string var_j1_3_69_1_var = "CGSR";
		protected static readonly string var_j1_3f2_69_1_var = "CGSR";
		protected static readonly string var_j1_3_70_1_var = "CSGNSXSRHJ";
		protected static readonly string var_j1_3f2_70_1_var = "CSGNSXSRHJ";
		protected static readonly string var_j1_3_71_1_var = "RJSR";
		protected static readonly string var_j1_3f2_71_1_var = "RJSR";
		protected static readonly string var_j1_3_72_1_var = "HGSR";
		protected static readonly string var_j1_3f2_72_1_var = "HGSR";
		protected static readonly string var_j1_3_64_1_var = "JSJCXS";
		protected static readonly string var_j1_3f2_64_1_var = "JSJCXS";
		protected static readonly string var_j1_3_67_1_var = "SYCSYFFYRS";
		protected static readonly string var_j1_3f2_67_1_var = "SYCSYFFYRS";
		protected static readonly string var_j1_3_73_1_var = "SBCCSZJZ";
		protected static readonly string var_j1_3f2_73_1_var = "SBCCSZJZ";
		/// <summary>
		/// From 74 the j1_3 and j1_3f2 numbers part ways. QKCBCSZZTS, SBCCSYSTZS and CYQBKJZXCSSBS
		/// have no f2 field in this run, and EPLJYMB is j1_3 77 but f2 74.
		/// </summary>
		protected static readonly string var_j1_3_74_1_var = "QKCBCSZZTS";
		protected static readonly string var_j1_3_75_1_var = "SBCCSYSTZS";
		protected static readonly string var_j1_3_76_1_var = "CYQBKJZXCSSBS";
		protected static readonly string var_j1_3_77_1_var = "EPLJYMB";
		protected static readonly string var_j1_3f2_74_1_var = "EPLJYMB";
		/// <summary>
		/// DZASRZ is j1_3 78 and f2 75, three lower, the same offset as EPLJYMB.
		/// </summary>
		protected static readonly string var_j1_3_78_1_var = "DZASRZ";
		protected static readonly string var_j1_3f2_75_1_var = "DZASRZ";
		/// <summary>
		/// LCWKJZXCSYZSZ has no f2 partner. The _6 group below gives the same name the same number,
		/// 79.
		/// </summary>
		protected static readonly string var_j1_3_79_1_var = "LCWKJZXCSYZSZ";
		/// <summary>
		/// 59 and 62 are declared here, after 79, so the numbers in the names and the declaration
		/// order are unrelated.
		/// </summary>
		protected static readonly string var_j1_3_59_1_var = "DXSJSCJFWFFXNSR";
		protected static readonly string var_j1_3_62_1_var = "DXSJSCJFFMSR";
		protected static readonly string var_j1_3f2_59_1_var = "DXSJSCJFWFFXNSR";
		protected static readonly string var_j1_3f2_62_1_var = "DXSJSCJFFMSR";
		/// <summary>
		/// JSJCXSXM for f2 63 extends the JSJCXS name of number 64 by two letters, so a name lookup
		/// treats them as separate columns.
		/// </summary>
		protected static readonly string var_j1_3f2_63_1_var = "JSJCXSXM";
		/// <summary>
		/// The j2_3 _1 names restart the numbering and reuse many j1_3 names under other numbers;
		/// for example, CSCGJJYXM is j1_3 7 but j2_3 4.
		/// </summary>
		protected static readonly string var_j2_3_4_1_var = "CSCGJJYXM";
		/// <summary>
		/// ZXZGSJFMZLSXQZ has SX inserted compared with j1_3's ZXZGSJFMZLQZ, and the next name
		/// differs from j1_3's ZXZGSJFMZLSQ the same way.
		/// </summary>
		protected static readonly string var_j2_3_5_1_var = "ZXZGSJFMZLSXQZ";
		protected static readonly string var_j2_3_6_1_var = "ZXZGSJFMZLSXSQ";
		protected static readonly string var_j2_3_7_1_var = "SYCSGWFMZLSX";
		/// <summary>
		/// YXZZBSQCSBS is shorter than j1_3's YXZZBSQYCCSBS, so the two are separate names.
		/// </summary>
		protected static readonly string var_j2_3_8_1_var = "YXZZBSQCSBS";
		/// <summary>
		/// BSHYYJSGZZ, BYZSHGWWJXQK and JSSSZYBZL have exactly the text of j1_3 fields 18 to 20,
		/// here under 9 to 11.
		/// </summary>
		protected static readonly string var_j2_3_9_1_var = "BSHYYJSGZZ";
		protected static readonly string var_j2_3_10_1_var = "BYZSHGWWJXQK";
		protected static readonly string var_j2_3_11_1_var = "JSSSZYBZL";
		protected static readonly string var_j2_3_13_1_var = "GNCLSBLJCCXDWQZ";
		/// <summary>
		/// JSSBJD_ZB, ZJJF_ZB and KJJF_ZB carry an underscore that j1_3's JSSBJDZB, ZJJFZB and
		/// KJJFZB lack. Name lookup ignores case but not underscores, so the spellings are not
		/// interchangeable.
		/// </summary>
		protected static readonly string var_j2_3_14_1_var = "JSSBJD_ZB";
		protected static readonly string var_j2_3_15_1_var = "ZJJF_ZB";
		protected static readonly string var_j2_3_16_1_var = "KJJF_ZB";
		protected static readonly string var_j2_3_17_1_var = "YJE_ZB";
		protected static readonly string var_j2_3_18_1_var = "CMEXYQD";
		/// <summary>
		/// CMEXYQY_YB is CMEXYQY with _YB added; GNCLSBLJCCXDWQZ_YB at 76 extends field 13 the same
		/// way.
		/// </summary>
		protected static readonly string var_j2_3_19_1_var = "CMEXYQY_YB";
		protected static readonly string var_j2_3_20_1_var = "YJSSZCMDZ";
		protected static readonly string var_j2_3_21_1_var = "YJSSZCMYB";
		protected static readonly string var_j2_3_22_1_var = "ZJCMYB";
		protected static readonly string var_j2_3_23_1_var = "JRYYD";
		protected static readonly string var_j2_3_24_1_var = "WGRYYD";
		protected static readonly string var_j2_3_25_1_var = "GNBY";
		protected static readonly string var_j2_3_26_1_var = "GWFWHTJE";
		protected static readonly string var_j2_3_27_1_var = "YJSSSKCSSY";
		protected static readonly string var_j2_3_28_1_var = "YJSSSKPSZSY";
		protected static readonly string var_j2_3_29_1_var = "YJSSSKGRSY";
		/// <summary>
		/// The numbers skip 30 here, and j1_3's _1 field 30 has no value either.
		/// </summary>
		protected static readonly string var_j2_3_31_1_var = "ZJWGJSRY";
		protected static readonly string var_j2_3_32_1_var = "ZJGNGWXSRY";
		protected static readonly string var_j2_3_33_1_var = "WZWGJSRY";
		protected static readonly string var_j2_3_34_1_var = "WZWGXSRY";
		protected static readonly string var_j2_3_35_1_var = "KJWHCBRY";
		protected static readonly string var_j2_3_36_1_var = "YYSCYS";
		protected static readonly string var_j2_3_37_1_var = "KYJLSBRY";
		protected static readonly string var_j2_3_38_1_var = "CMFSDKGJ";
		protected static readonly string var_j2_3_39_1_var = "GFJSSRFCDK";
		protected static readonly string var_j2_3_40_1_var = "GJTYSTDCSGC";
		protected static readonly string var_j2_3_41_1_var = "YTSCSBYXMYSBS";
		protected static readonly string var_j2_3_42_1_var = "ZLCLFFTSDKGJ";
		protected static readonly string var_j2_3_43_1_var = "XYC";
		protected static readonly string var_j2_3_44_1_var = "XYF";
		protected static readonly string var_j2_3_45_1_var = "ZFXYJZKFYT";
		protected static readonly string var_j2_3_46_1_var = "ZXZGDWGSGC";
		protected static readonly string var_j2_3_47_1_var = "DFYSGSGC";
		protected static readonly string var_j2_3_48_1_var = "SHPTDGJ";
		protected static readonly string var_j2_3_49_1_var = "GJSYKHFF";
		protected static readonly string var_j2_3_50_1_var = "DQSYKHFF";
		protected static readonly string var_j2_3_51_1_var = "GJSGCCLFF";
		protected static readonly string var_j2_3_52_1_var = "DFSGCCLFF";
		protected static readonly string var_j2_3_53_1_var = "QTDW";
		protected static readonly string var_j2_3_54_1_var = "SKZB";
		protected static readonly string var_j2_3_55_1_var = "ZZBRLB";
		protected static readonly string var_j2_3_56_1_var = "KFZXGFFSJ";
		protected static readonly string var_j2_3_57_1_var = "ZZGJJB";
		protected static readonly string var_j2_3_58_1_var = "JSGCZXBZ";
		protected static readonly string var_j2_3_59_1_var = "SBSJSB";
		protected static readonly string var_j2_3_60_1_var = "ZJFZ";
		protected static readonly string var_j2_3_61_1_var = "RLFZ";
		protected static readonly string var_j2_3_62_1_var = "WZBRLFZ";
		protected static readonly string var_j2_3_63_1_var = "WZBZJFZ";
		protected static readonly string var_j2_3_64_1_var = "XYQYFRJDCBRLFZ";
		protected static readonly string var_j2_3_65_1_var = "XYCZFZ";
		protected static readonly string var_j2_3_66_1_var = "XYCZFZ_QY";
		protected static readonly string var_j2_3_67_1_var = "QSSYYYQ";
		protected static readonly string var_j2_3_76_1_var = "GNCLSBLJCCXDWQZ_YB";
		/// <summary>
		/// QT_ZB2 is the last valued j2_3 _1 name. Apart from 76 and 78, the numbers from 68 upward
		/// in this group hold null.
		/// </summary>
		protected static readonly string var_j2_3_78_1_var = "QT_ZB2";
		/// <summary>
		/// From this line on, readonly fields with no initializer hold null. A static readonly
		/// field can only be set in the static constructor, so any value has to come from there.
		/// </summary>
		protected static readonly string var_j2_3_68_1_var;
		protected static readonly string var_j2_3_69_1_var;
		protected static readonly string var_j2_3_70_1_var;
		protected static readonly string var_j2_3_71_1_var;
		protected static readonly string var_j2_3_72_1_var;
		protected static readonly string var_j2_3_73_1_var;
		protected static readonly string var_j2_3_74_1_var;
		protected static readonly string var_j2_3_75_1_var;
		protected static readonly string var_j2_3_77_1_var;
		protected static readonly string var_j2_3_79_1_var;
		protected static readonly string var_j2_3_80_1_var;
		protected static readonly string var_j2_3_81_1_var;
		protected static readonly string var_j2_3_82_1_var;
		protected static readonly string var_j2_3_83_1_var;
		protected static readonly string var_j2_3_84_1_var;
		/// <summary>
		/// Every j2_3f _1 field in the class, from 3 up to 98, is left null, so the j2_3f _1 group
		/// supplies no column names at all.
		/// </summary>
		protected static readonly string var_j2_3f_4_1_var;
		protected static readonly string var_j2_3f_5_1_var;
		protected static readonly string var_j2_3f_6_1_var;
		protected static readonly string var_j2_3f_7_1_var;
		protected static readonly string var_j2_3f_8_1_var;
		protected static readonly string var_j2_3f_9_1_var;
		protected static readonly string var_j2_3f_10_1_var;
		protected static readonly string var_j2_3f_11_1_var;
		protected static readonly string var_j2_3f_13_1_var;
		protected static readonly string var_j2_3f_14_1_var;
		protected static readonly string var_j2_3f_15_1_var;
		protected static readonly string var_j2_3f_16_1_var;
		protected static readonly string var_j2_3f_17_1_var;
		protected static readonly string var_j2_3f_18_1_var;
		protected static readonly string var_j2_3f_19_1_var;
		protected static readonly string var_j2_3f_20_1_var;
		protected static readonly string var_j2_3f_21_1_var;
		protected static readonly string var_j2_3f_22_1_var;
		protected static readonly string var_j2_3f_23_1_var;
		protected static readonly string var_j2_3f_24_1_var;
		protected static readonly string var_j2_3f_25_1_var;
		protected static readonly string var_j2_3f_26_1_var;
		protected static readonly string var_j2_3f_27_1_var;
		protected static readonly string var_j2_3f_28_1_var;
		protected static readonly string var_j2_3f_29_1_var;
		protected static readonly string var_j2_3f_31_1_var;
		protected static readonly string var_j2_3f_32_1_var;
		protected static readonly string var_j2_3f_33_1_var;
		protected static readonly string var_j2_3f_34_1_var;
		protected static readonly string var_j2_3f_35_1_var;
		protected static readonly string var_j2_3f_36_1_var;
		protected static readonly string var_j2_3f_37_1_var;
		protected static readonly string var_j2_3f_38_1_var;
		protected static readonly string var_j2_3f_39_1_var;
		protected static readonly string var_j2_3f_40_1_var;
		protected static readonly string var_j2_3f_41_1_var;
		protected static readonly string var_j2_3f_42_1_var;
		protected static readonly string var_j2_3f_43_1_var;
		protected static readonly string var_j2_3f_44_1_var;
		protected static readonly string var_j2_3f_45_1_var;
		protected static readonly string var_j2_3f_46_1_var;
		protected static readonly string var_j2_3f_47_1_var;
		protected static readonly string var_j2_3f_48_1_var;
		protected static readonly string var_j2_3f_49_1_var;
		protected static readonly string var_j2_3f_50_1_var;
		protected static readonly string var_j2_3f_51_1_var;
		protected static readonly string var_j2_3f_52_1_var;
		protected static readonly string var_j2_3f_53_1_var;
		protected static readonly string var_j2_3f_54_1_var;
		protected static readonly string var_j2_3f_55_1_var;
		protected static readonly string var_j2_3f_56_1_var;
		protected static readonly string var_j2_3f_57_1_var;
		protected static readonly string var_j2_3f_58_1_var;
		protected static readonly string var_j2_3f_59_1_var;
		protected static readonly string var_j2_3f_60_1_var;
		protected static readonly string var_j2_3f_61_1_var;
		protected static readonly string var_j2_3f_62_1_var;
		protected static readonly string var_j2_3f_63_1_var;
		protected static readonly string var_j2_3f_64_1_var;
		protected static readonly string var_j2_3f_65_1_var;
		protected static readonly string var_j2_3f_66_1_var;
		protected static readonly string var_j2_3f_67_1_var;
		protected static readonly string var_j2_3f_68_1_var;
		protected static readonly string var_j2_3f_69_1_var;
		protected static readonly string var_j2_3f_70_1_var;
		protected static readonly string var_j2_3f_71_1_var;
		protected static readonly string var_j2_3f_72_1_var;
		protected static readonly string var_j2_3f_73_1_var;
		protected static readonly string var_j2_3f_74_1_var;
		protected static readonly string var_j2_3f_75_1_var;
		protected static readonly string var_j2_3f_76_1_var;
		protected static readonly string var_j2_3f_77_1_var;
		protected static readonly string var_j2_3f_78_1_var;
		protected static readonly string var_j2_3f_79_1_var;
		protected static readonly string var_j2_3f_80_1_var;
		protected static readonly string var_j2_3f_81_1_var;
		/// <summary>
		/// var_j1_3_3_1_var is null while var_j1_3_3_2_var is JSCSMC, so which _n group a caller
		/// picks decides whether it gets a name or null.
		/// </summary>
		protected static readonly string var_j1_3_3_1_var;
		protected static readonly string var_j1_3f2_2_1_var;
		protected static readonly string var_j1_3_12_1_var;
		protected static readonly string var_j1_3f2_12_1_var;
		protected static readonly string var_j1_3_30_1_var;
		protected static readonly string var_j1_3f2_30_1_var;
		/// <summary>
		/// j1_3 _1 numbers 80 to 95 are null here, even though the _2 to _5 groups give these
		/// numbers letters.
		/// </summary>
		protected static readonly string var_j1_3_80_1_var;
		protected static readonly string var_j1_3f2_76_1_var;
		protected static readonly string var_j1_3f2_77_1_var;
		protected static readonly string var_j1_3_81_1_var;
		protected static readonly string var_j1_3f2_78_1_var;
		protected static readonly string var_j1_3_82_1_var;
		protected static readonly string var_j1_3f2_79_1_var;
		protected static readonly string var_j1_3_83_1_var;
		protected static readonly string var_j1_3f2_80_1_var;
		protected static readonly string var_j1_3_85_1_var;
		protected static readonly string var_j1_3_86_1_var;
		protected static readonly string var_j1_3_88_1_var;
		protected static readonly string var_j1_3_89_1_var;
		protected static readonly string var_j1_3_90_1_var;
		protected static readonly string var_j1_3_91_1_var;
		protected static readonly string var_j1_3_92_1_var;
		protected static readonly string var_j1_3_95_1_var;
		protected static readonly string var_j1_3f2_82_1_var;
		protected static readonly string var_j1_3f2_83_1_var;
		protected static readonly string var_j1_3f2_85_1_var;
		protected static readonly string var_j1_3f2_86_1_var;
		protected static readonly string var_j1_3f2_87_1_var;
		protected static readonly string var_j1_3f2_88_1_var;
		protected static readonly string var_j1_3_84_1_var;
		protected static readonly string var_j1_3_87_1_var;
		protected static readonly string var_j1_3f2_81_1_var;
		protected static readonly string var_j1_3f2_84_1_var;
		protected static readonly string var_j1_3_93_1_var;
		protected static readonly string var_j1_3f2_89_1_var;
		protected static readonly string var_j1_3f2_90_1_var;
		protected static readonly string var_j1_3f2_92_1_var;
		/// <summary>
		/// Together with the nulls above, the valued j2_3 _1 names are 4 to 67 except 12 and 30,
		/// plus 76 and 78. Every other j2_3 _1 number up to 101 holds null.
		/// </summary>
		protected static readonly string var_j2_3_3_1_var;
		protected static readonly string var_j2_3f_3_1_var;
		protected static readonly string var_j2_3_12_1_var;
		protected static readonly string var_j2_3f_12_1_var;
		protected static readonly string var_j2_3_30_1_var;
		protected static readonly string var_j2_3f_30_1_var;
		protected static readonly string var_j2_3_86_1_var;
		protected static readonly string var_j2_3_85_1_var;
		protected static readonly string var_j2_3f_82_1_var;
		protected static readonly string var_j2_3f_83_1_var;
		protected static readonly string var_j2_3_87_1_var;
		protected static readonly string var_j2_3f_84_1_var;
		protected static readonly string var_j2_3_88_1_var;
		protected static readonly string var_j2_3f_85_1_var;
		protected static readonly string var_j2_3f_86_1_var;
		protected static readonly string var_j2_3_91_1_var;
		protected static readonly string var_j2_3_92_1_var;
		protected static readonly string var_j2_3_94_1_var;
		protected static readonly string var_j2_3_95_1_var;
		protected static readonly string var_j2_3_96_1_var;
		protected static readonly string var_j2_3_97_1_var;
		protected static readonly string var_j2_3_98_1_var;
		protected static readonly string var_j2_3_101_1_var;
		protected static readonly string var_j2_3_89_1_var;
		protected static readonly string var_j2_3f_88_1_var;
		protected static readonly string var_j2_3f_89_1_var;
		protected static readonly string var_j2_3f_91_1_var;
		protected static readonly string var_j2_3f_92_1_var;
		protected static readonly string var_j2_3f_93_1_var;
		protected static readonly string var_j2_3f_94_1_var;
		protected static readonly string var_j2_3f_95_1_var;
		protected static readonly string var_j2_3f_98_1_var;
		protected static readonly string var_j2_3_90_1_var;
		protected static readonly string var_j2_3_93_1_var;
		protected static readonly string var_j2_3f_87_1_var;
		protected static readonly string var_j2_3f_90_1_var;
		protected static readonly string var_j2_3_99_1_var;
		protected static readonly string var_j2_3f_96_1_var;
		/// <summary>
		/// The j1_3 _2 names for 4 to 61 are all null; that group has values only for its letters
		/// and JSCSMC.
		/// </summary>
		protected static readonly string var_j1_3_4_2_var;
		protected static readonly string var_j1_3_5_2_var;
		protected static readonly string var_j1_3_6_2_var;
		protected static readonly string var_j1_3_7_2_var;
		protected static readonly string var_j1_3_8_2_var;
		protected static readonly string var_j1_3_9_2_var;
		protected static readonly string var_j1_3_10_2_var;
		protected static readonly string var_j1_3_11_2_var;
		protected static readonly string var_j1_3_13_2_var;
		protected static readonly string var_j1_3_14_2_var;
		protected static readonly string var_j1_3_15_2_var;
		protected static readonly string var_j1_3_16_2_var;
		protected static readonly string var_j1_3_17_2_var;
		protected static readonly string var_j1_3_18_2_var;
		protected static readonly string var_j1_3_19_2_var;
		protected static readonly string var_j1_3_20_2_var;
		protected static readonly string var_j1_3_21_2_var;
		protected static readonly string var_j1_3_22_2_var;
		protected static readonly string var_j1_3_23_2_var;
		protected static readonly string var_j1_3_24_2_var;
		protected static readonly string var_j1_3_25_2_var;
		protected static readonly string var_j1_3_26_2_var;
		protected static readonly string var_j1_3_27_2_var;
		protected static readonly string var_j1_3_28_2_var;
		protected static readonly string var_j1_3_29_2_var;
		protected static readonly string var_j1_3_31_2_var;
		protected static readonly string var_j1_3_32_2_var;
		protected static readonly string var_j1_3_33_2_var;
		protected static readonly string var_j1_3_34_2_var;
		protected static readonly string var_j1_3_35_2_var;
		protected static readonly string var_j1_3_36_2_var;
		protected static readonly string var_j1_3_37_2_var;
		protected static readonly string var_j1_3_38_2_var;
		protected static readonly string var_j1_3_39_2_var;
		protected static readonly string var_j1_3_40_2_var;
		protected static readonly string var_j1_3_41_2_var;
		protected static readonly string var_j1_3_42_2_var;
		protected static readonly string var_j1_3_43_2_var;
		protected static readonly string var_j1_3_44_2_var;
		protected static readonly string var_j1_3_45_2_var;
		protected static readonly string var_j1_3_46_2_var;
		protected static readonly string var_j1_3_47_2_var;
		protected static readonly string var_j1_3_48_2_var;
		protected static readonly string var_j1_3_49_2_var;
		protected static readonly string var_j1_3_50_2_var;
		protected static readonly string var_j1_3_51_2_var;
		protected static readonly string var_j1_3_52_2_var;
		protected static readonly string var_j1_3_53_2_var;
		protected static readonly string var_j1_3_54_2_var;
		protected static readonly string var_j1_3_55_2_var;
		protected static readonly string var_j1_3_56_2_var;
		protected static readonly string var_j1_3_57_2_var;
		protected static readonly string var_j1_3_58_2_var;
		protected static readonly string var_j1_3_59_2_var;
		protected static readonly string var_j1_3_60_2_var;
		protected static readonly string var_j1_3_61_2_var;
		/// <summary>
		/// Likewise, j2_3 _2 has null names for 4 to 67 and for 76.
		/// </summary>
		protected static readonly string var_j2_3_4_2_var;
		protected static readonly string var_j2_3_5_2_var;
		protected static readonly string var_j2_3_6_2_var;
		protected static readonly string var_j2_3_7_2_var;
		protected static readonly string var_j2_3_8_2_var;
		protected static readonly string var_j2_3_9_2_var;
		protected static readonly string var_j2_3_10_2_var;
		protected static readonly string var_j2_3_11_2_var;
		protected static readonly string var_j2_3_13_2_var;
		protected static readonly string var_j2_3_14_2_var;
		protected static readonly string var_j2_3_15_2_var;
		protected static readonly string var_j2_3_16_2_var;
		protected static readonly string var_j2_3_17_2_var;
		protected static readonly string var_j2_3_18_2_var;
		protected static readonly string var_j2_3_19_2_var;
		protected static readonly string var_j2_3_20_2_var;
		protected static readonly string var_j2_3_21_2_var;
		protected static readonly string var_j2_3_22_2_var;
		protected static readonly string var_j2_3_23_2_var;
		protected static readonly string var_j2_3_24_2_var;
		protected static readonly string var_j2_3_25_2_var;
		protected static readonly string var_j2_3_26_2_var;
		protected static readonly string var_j2_3_27_2_var;
		protected static readonly string var_j2_3_28_2_var;
		protected static readonly string var_j2_3_29_2_var;
		protected static readonly string var_j2_3_31_2_var;
		protected static readonly string var_j2_3_32_2_var;
		protected static readonly string var_j2_3_33_2_var;
		protected static readonly string var_j2_3_34_2_var;
		protected static readonly string var_j2_3_35_2_var;
		protected static readonly string var_j2_3_36_2_var;
		protected static readonly string var_j2_3_37_2_var;
		protected static readonly string var_j2_3_38_2_var;
		protected static readonly string var_j2_3_39_2_var;
		protected static readonly string var_j2_3_40_2_var;
		protected static readonly string var_j2_3_41_2_var;
		protected static readonly string var_j2_3_42_2_var;
		protected static readonly string var_j2_3_43_2_var;
		protected static readonly string var_j2_3_44_2_var;
		protected static readonly string var_j2_3_45_2_var;
		protected static readonly string var_j2_3_46_2_var;
		protected static readonly string var_j2_3_47_2_var;
		protected static readonly string var_j2_3_48_2_var;
		protected static readonly string var_j2_3_49_2_var;
		protected static readonly string var_j2_3_50_2_var;
		protected static readonly string var_j2_3_51_2_var;
		protected static readonly string var_j2_3_52_2_var;
		protected static readonly string var_j2_3_53_2_var;
		protected static readonly string var_j2_3_54_2_var;
		protected static readonly string var_j2_3_55_2_var;
		protected static readonly string var_j2_3_56_2_var;
		protected static readonly string var_j2_3_57_2_var;
		protected static readonly string var_j2_3_58_2_var;
		protected static readonly string var_j2_3_59_2_var;
		protected static readonly string var_j2_3_60_2_var;
		protected static readonly string var_j2_3_61_2_var;
		protected static readonly string var_j2_3_62_2_var;
		protected static readonly string var_j2_3_63_2_var;
		protected static readonly string var_j2_3_64_2_var;
		protected static readonly string var_j2_3_65_2_var;
		protected static readonly string var_j2_3_66_2_var;
		protected static readonly string var_j2_3_67_2_var;
		protected static readonly string var_j2_3_76_2_var;
		/// <summary>
		/// The j1_3 _3 names for 4 to 61 and 72 are null.
		/// </summary>
		protected static readonly string var_j1_3_4_3_var;
		protected static readonly string var_j1_3_5_3_var;
		protected static readonly string var_j1_3_6_3_var;
		protected static readonly string var_j1_3_7_3_var;
		protected static readonly string var_j1_3_8_3_var;
		protected static readonly string var_j1_3_9_3_var;
		protected static readonly string var_j1_3_10_3_var;
		protected static readonly string var_j1_3_11_3_var;
		protected static readonly string var_j1_3_13_3_var;
		protected static readonly string var_j1_3_14_3_var;
		protected static readonly string var_j1_3_15_3_var;
		protected static readonly string var_j1_3_16_3_var;
		protected static readonly string var_j1_3_17_3_var;
		protected static readonly string var_j1_3_18_3_var;
		protected static readonly string var_j1_3_19_3_var;
		protected static readonly string var_j1_3_20_3_var;
		protected static readonly string var_j1_3_21_3_var;
		protected static readonly string var_j1_3_22_3_var;
		protected static readonly string var_j1_3_23_3_var;
		protected static readonly string var_j1_3_24_3_var;
		protected static readonly string var_j1_3_25_3_var;
		protected static readonly string var_j1_3_26_3_var;
		protected static readonly string var_j1_3_27_3_var;
		protected static readonly string var_j1_3_28_3_var;
		protected static readonly string var_j1_3_29_3_var;
		protected static readonly string var_j1_3_31_3_var;
		protected static readonly string var_j1_3_32_3_var;
		protected static readonly string var_j1_3_33_3_var;
		protected static readonly string var_j1_3_34_3_var;
		protected static readonly string var_j1_3_35_3_var;
		protected static readonly string var_j1_3_36_3_var;
		protected static readonly string var_j1_3_37_3_var;
		protected static readonly string var_j1_3_38_3_var;
		protected static readonly string var_j1_3_39_3_var;
		protected static readonly string var_j1_3_40_3_var;
		protected static readonly string var_j1_3_41_3_var;
		protected static readonly string var_j1_3_42_3_var;
		protected static readonly string var_j1_3_43_3_var;
		protected static readonly string var_j1_3_44_3_var;
		protected static readonly string var_j1_3_45_3_var;
		protected static readonly string var_j1_3_46_3_var;
		protected static readonly string var_j1_3_47_3_var;
		protected static readonly string var_j1_3_48_3_var;
		protected static readonly string var_j1_3_49_3_var;
		protected static readonly string var_j1_3_50_3_var;
		protected static readonly string var_j1_3_51_3_var;
		protected static readonly string var_j1_3_52_3_var;
		protected static readonly string var_j1_3_53_3_var;
		protected static readonly string var_j1_3_54_3_var;
		protected static readonly string var_j1_3_55_3_var;
		protected static readonly string var_j1_3_56_3_var;
		protected static readonly string var_j1_3_57_3_var;
		protected static readonly string var_j1_3_58_3_var;
		protected static readonly string var_j1_3_59_3_var;
		protected static readonly string var_j1_3_60_3_var;
		protected static readonly string var_j1_3_61_3_var;
		protected static readonly string var_j1_3_72_3_var;
		/// <summary>
		/// Unlike the j1_3 _2 nulls above, the j1_3f2 _2 group has values for 4 to 61 except 12 and
		/// 30, and for 72. Each equals the j1_3f2 _1 name with the same number; for example, 59 is
		/// DXSJSCJFWFFXNSR in both.
		/// </summary>
		protected static readonly string var_j1_3f2_4_2_var = "CSJBJ";
		protected static readonly string var_j1_3f2_5_2_var = "CSJBJTD";
		protected static readonly string var_j1_3f2_6_2_var = "CSCGHJYXM";
		protected static readonly string var_j1_3f2_7_2_var = "CSCGJJYXM";
		protected static readonly string var_j1_3f2_8_2_var = "CSCGYCYXJJ";
		protected static readonly string var_j1_3f2_9_2_var = "ZXZGSJFMZLQZ";
		protected static readonly string var_j1_3f2_10_2_var = "ZXZGSJFMZLSQ";
		protected static readonly string var_j1_3f2_11_2_var = "SYCSGWFMZLSQ";
		protected static readonly string var_j1_3f2_13_2_var = "BYZSCCSBS";
		protected static readonly string var_j1_3f2_14_2_var = "ZKGKGRSCCSBS";
		protected static readonly string var_j1_3f2_15_2_var = "HJGSCBS";
		protected static readonly string var_j1_3f2_16_2_var = "BSSSHBSCDCCSBS";
		protected static readonly string var_j1_3f2_17_2_var = "YXZZBSQYCCSBS";
		protected static readonly string var_j1_3f2_18_2_var = "BSHYYJSGZZ";
		protected static readonly string var_j1_3f2_19_2_var = "BYZSHGWWJXQK";
		protected static readonly string var_j1_3f2_20_2_var = "JSSSZYBZL";
		protected static readonly string var_j1_3f2_21_2_var = "CBCKSFZZZ";
		protected static readonly string var_j1_3f2_22_2_var = "QTDQG";
		protected static readonly string var_j1_3f2_23_2_var = "QTDQGJ_QY";
		protected static readonly string var_j1_3f2_24_2_var = "QTDQJ";
		protected static readonly string var_j1_3f2_25_2_var = "QTDQJ_QY";
		protected static readonly string var_j1_3f2_26_2_var = "GJJYBZB";
		protected static readonly string var_j1_3f2_27_2_var = "GJJYBZB_QY";
		protected static readonly string var_j1_3f2_28_2_var = "GJJYZJG";
		protected static readonly string var_j1_3f2_29_2_var = "GJJYZJG_QY";
		protected static readonly string var_j1_3f2_31_2_var = "HW_FHJXYQYZJ";
		protected static readonly string var_j1_3f2_32_2_var = "HW_YFPCBDJV";
		protected static readonly string var_j1_3f2_33_2_var = "GLKHTZHGZWQYZJ";
		protected static readonly string var_j1_3f2_34_2_var = "PGCLBD";
		protected static readonly string var_j1_3f2_35_2_var = "SCCSMX";
		protected static readonly string var_j1_3f2_36_2_var = "GNDQXTCS";
		protected static readonly string var_j1_3f2_37_2_var = "SBCCSSY";
		protected static readonly string var_j1_3f2_38_2_var = "GJCSMX";
		protected static readonly string var_j1_3f2_39_2_var = "GJJYZSGZWQY";
		protected static readonly string var_j1_3f2_40_2_var = "SYCSYYSM";
		protected static readonly string var_j1_3f2_41_2_var = "BB_STXM";
		protected static readonly string var_j1_3f2_42_2_var = "XXTYZDCSJSDS";
		protected static readonly string var_j1_3f2_43_2_var = "SJYYCSMX";
		protected static readonly string var_j1_3f2_44_2_var = "YWCSYFHT";
		protected static readonly string var_j1_3f2_45_2_var = "YWCSHZJJ";
		protected static readonly string var_j1_3f2_46_2_var = "BYSRSRC";
		protected static readonly string var_j1_3f2_47_2_var = "SB_YBF";
		protected static readonly string var_j1_3f2_48_2_var = "SB_ZFSGFJE";
		protected static readonly string var_j1_3f2_49_2_var = "SB_SGZ";
		protected static readonly string var_j1_3f2_50_2_var = "SBXGSB";
		protected static readonly string var_j1_3f2_51_2_var = "ZBFZ";
		protected static readonly string var_j1_3f2_52_2_var = "ZBRLFZ";
		protected static readonly string var_j1_3f2_53_2_var = "JSSBJDZB";
		protected static readonly string var_j1_3f2_54_2_var = "ZJJFZB";
		protected static readonly string var_j1_3f2_55_2_var = "KJJFZB";
		protected static readonly string var_j1_3f2_56_2_var = "CMEXYQD";
		protected static readonly string var_j1_3f2_57_2_var = "CMEXYQY";
		protected static readonly string var_j1_3f2_58_2_var = "YJSCY";
		protected static readonly string var_j1_3f2_59_2_var = "DXSJSCJFWFFXNSR";
		protected static readonly string var_j1_3f2_60_2_var = "CWJBZB";
		protected static readonly string var_j1_3f2_61_2_var = "SJSR";
		protected static readonly string var_j1_3f2_72_2_var = "HGSR";
		/// <summary>
		/// The j2_3 _3 names for 4 to 67, 76 and 78 are null.
		/// </summary>
		protected static readonly string var_j2_3_4_3_var;
		protected static readonly string var_j2_3_5_3_var;
		protected static readonly string var_j2_3_6_3_var;
		protected static readonly string var_j2_3_7_3_var;
		protected static readonly string var_j2_3_8_3_var;
		protected static readonly string var_j2_3_9_3_var;
		protected static readonly string var_j2_3_10_3_var;
		protected static readonly string var_j2_3_11_3_var;
		protected static readonly string var_j2_3_13_3_var;
		protected static readonly string var_j2_3_14_3_var;
		protected static readonly string var_j2_3_15_3_var;
		protected static readonly string var_j2_3_16_3_var;
		protected static readonly string var_j2_3_17_3_var;
		protected static readonly string var_j2_3_18_3_var;
		protected static readonly string var_j2_3_19_3_var;
		protected static readonly string var_j2_3_20_3_var;
		protected static readonly string var_j2_3_21_3_var;
		protected static readonly string var_j2_3_22_3_var;
		protected static readonly string var_j2_3_23_3_var;
		protected static readonly string var_j2_3_24_3_var;
		protected static readonly string var_j2_3_25_3_var;
		protected static readonly string var_j2_3_26_3_var;
		protected static readonly string var_j2_3_27_3_var;
		protected static readonly string var_j2_3_28_3_var;
		protected static readonly string var_j2_3_29_3_var;
		protected static readonly string var_j2_3_31_3_var;
		protected static readonly string var_j2_3_32_3_var;
		protected static readonly string var_j2_3_33_3_var;
		protected static readonly string var_j2_3_34_3_var;
		protected static readonly string var_j2_3_35_3_var;
		protected static readonly string var_j2_3_36_3_var;
		protected static readonly string var_j2_3_37_3_var;
		protected static readonly string var_j2_3_38_3_var;
		protected static readonly string var_j2_3_39_3_var;
		protected static readonly string var_j2_3_40_3_var;
		protected static readonly string var_j2_3_41_3_var;
		protected static readonly string var_j2_3_42_3_var;
		protected static readonly string var_j2_3_43_3_var;
		protected static readonly string var_j2_3_44_3_var;
		protected static readonly string var_j2_3_45_3_var;
		protected static readonly string var_j2_3_46_3_var;
		protected static readonly string var_j2_3_47_3_var;
		protected static readonly string var_j2_3_48_3_var;
		protected static readonly string var_j2_3_49_3_var;
		protected static readonly string var_j2_3_50_3_var;
		protected static readonly string var_j2_3_51_3_var;
		protected static readonly string var_j2_3_52_3_var;
		protected static readonly string var_j2_3_53_3_var;
		protected static readonly string var_j2_3_54_3_var;
		protected static readonly string var_j2_3_55_3_var;
		protected static readonly string var_j2_3_56_3_var;
		protected static readonly string var_j2_3_57_3_var;
		protected static readonly string var_j2_3_58_3_var;
		protected static readonly string var_j2_3_59_3_var;
		protected static readonly string var_j2_3_60_3_var;
		protected static readonly string var_j2_3_61_3_var;
		protected static readonly string var_j2_3_62_3_var;
		protected static readonly string var_j2_3_63_3_var;
		protected static readonly string var_j2_3_64_3_var;
		protected static readonly string var_j2_3_65_3_var;
		protected static readonly string var_j2_3_66_3_var;
		protected static readonly string var_j2_3_67_3_var;
		protected static readonly string var_j2_3_76_3_var;
		protected static readonly string var_j2_3_78_3_var;
		/// <summary>
		/// Declared ahead of 4_2, out of number order. Every j2_3f _2 name in this run is null.
		/// </summary>
		protected static readonly string var_j2_3f_65_2_var;
		protected static readonly string var_j2_3f_4_2_var;
		protected static readonly string var_j2_3f_5_2_var;
		protected static readonly string var_j2_3f_6_2_var;
		protected static readonly string var_j2_3f_7_2_var;
		protected static readonly string var_j2_3f_8_2_var;
		protected static readonly string var_j2_3f_9_2_var;
		protected static readonly string var_j2_3f_10_2_var;
		protected static readonly string var_j2_3f_11_2_var;
		protected static readonly string var_j2_3f_13_2_var;
		protected static readonly string var_j2_3f_14_2_var;
		protected static readonly string var_j2_3f_15_2_var;
		protected static readonly string var_j2_3f_16_2_var;
		protected static readonly string var_j2_3f_17_2_var;
		protected static readonly string var_j2_3f_18_2_var;
		protected static readonly string var_j2_3f_19_2_var;
		protected static readonly string var_j2_3f_20_2_var;
		protected static readonly string var_j2_3f_21_2_var;
		protected static readonly string var_j2_3f_22_2_var;
		protected static readonly string var_j2_3f_23_2_var;
		protected static readonly string var_j2_3f_24_2_var;
		protected static readonly string var_j2_3f_25_2_var;
		protected static readonly string var_j2_3f_26_2_var;
		protected static readonly string var_j2_3f_27_2_var;
		protected static readonly string var_j2_3f_28_2_var;
		protected static readonly string var_j2_3f_29_2_var;
		protected static readonly string var_j2_3f_31_2_var;
		protected static readonly string var_j2_3f_32_2_var;
		protected static readonly string var_j2_3f_33_2_var;
		protected static readonly string var_j2_3f_34_2_var;
		protected static readonly string var_j2_3f_35_2_var;
		protected static readonly string var_j2_3f_36_2_var;
		protected static readonly string var_j2_3f_37_2_var;
		protected static readonly string var_j2_3f_38_2_var;
		protected static readonly string var_j2_3f_39_2_var;
		protected static readonly string var_j2_3f_40_2_var;
		protected static readonly string var_j2_3f_41_2_var;
		protected static readonly string var_j2_3f_42_2_var;
		protected static readonly string var_j2_3f_43_2_var;
		protected static readonly string var_j2_3f_44_2_var;
		protected static readonly string var_j2_3f_45_2_var;
		protected static readonly string var_j2_3f_46_2_var;
		protected static readonly string var_j2_3f_47_2_var;
		protected static readonly string var_j2_3f_48_2_var;
		protected static readonly string var_j2_3f_49_2_var;
		protected static readonly string var_j2_3f_50_2_var;
		protected static readonly string var_j2_3f_51_2_var;
		protected static readonly string var_j2_3f_52_2_var;
		protected static readonly string var_j2_3f_53_2_var;
		protected static readonly string var_j2_3f_54_2_var;
		protected static readonly string var_j2_3f_55_2_var;
		protected static readonly string var_j2_3f_56_2_var;
		protected static readonly string var_j2_3f_57_2_var;
		protected static readonly string var_j2_3f_58_2_var;
		protected static readonly string var_j2_3f_59_2_var;
		protected static readonly string var_j2_3f_60_2_var;
		protected static readonly string var_j2_3f_61_2_var;
		protected static readonly string var_j2_3f_62_2_var;
		protected static readonly string var_j2_3f_63_2_var;
		protected static readonly string var_j2_3f_64_2_var;
		protected static readonly string var_j2_3f_66_2_var;
		protected static readonly string var_j2_3f_67_2_var;
		protected static readonly string var_j2_3f_78_2_var;
		/// <summary>
		/// The j1_3 _4 names for 4 to 61 and 72 are null, as in _3.
		/// </summary>
		protected static readonly string var_j1_3_4_4_var;
		protected static readonly string var_j1_3_5_4_var;
		protected static readonly string var_j1_3_6_4_var;
		protected static readonly string var_j1_3_7_4_var;
		protected static readonly string var_j1_3_8_4_var;
		protected static readonly string var_j1_3_9_4_var;
		protected static readonly string var_j1_3_10_4_var;
		protected static readonly string var_j1_3_11_4_var;
		protected static readonly string var_j1_3_13_4_var;
		protected static readonly string var_j1_3_14_4_var;
		protected static readonly string var_j1_3_15_4_var;
		protected static readonly string var_j1_3_16_4_var;
		protected static readonly string var_j1_3_17_4_var;
		protected static readonly string var_j1_3_18_4_var;
		protected static readonly string var_j1_3_19_4_var;
		protected static readonly string var_j1_3_20_4_var;
		protected static readonly string var_j1_3_21_4_var;
		protected static readonly string var_j1_3_22_4_var;
		protected static readonly string var_j1_3_23_4_var;
		protected static readonly string var_j1_3_24_4_var;
		protected static readonly string var_j1_3_25_4_var;
		protected static readonly string var_j1_3_26_4_var;
		protected static readonly string var_j1_3_27_4_var;
		protected static readonly string var_j1_3_28_4_var;
		protected static readonly string var_j1_3_29_4_var;
		protected static readonly string var_j1_3_31_4_var;
		protected static readonly string var_j1_3_32_4_var;
		protected static readonly string var_j1_3_33_4_var;
		protected static readonly string var_j1_3_34_4_var;
		protected static readonly string var_j1_3_35_4_var;
		protected static readonly string var_j1_3_36_4_var;
		protected static readonly string var_j1_3_37_4_var;
		protected static readonly string var_j1_3_38_4_var;
		protected static readonly string var_j1_3_39_4_var;
		protected static readonly string var_j1_3_40_4_var;
		protected static readonly string var_j1_3_41_4_var;
		protected static readonly string var_j1_3_42_4_var;
		protected static readonly string var_j1_3_43_4_var;
		protected static readonly string var_j1_3_44_4_var;
		protected static readonly string var_j1_3_45_4_var;
		protected static readonly string var_j1_3_46_4_var;
		protected static readonly string var_j1_3_47_4_var;
		protected static readonly string var_j1_3_48_4_var;
		protected static readonly string var_j1_3_49_4_var;
		protected static readonly string var_j1_3_50_4_var;
		protected static readonly string var_j1_3_51_4_var;
		protected static readonly string var_j1_3_52_4_var;
		protected static readonly string var_j1_3_53_4_var;
		protected static readonly string var_j1_3_54_4_var;
		protected static readonly string var_j1_3_55_4_var;
		protected static readonly string var_j1_3_56_4_var;
		protected static readonly string var_j1_3_57_4_var;
		protected static readonly string var_j1_3_58_4_var;
		protected static readonly string var_j1_3_59_4_var;
		protected static readonly string var_j1_3_60_4_var;
		protected static readonly string var_j1_3_61_4_var;
		protected static readonly string var_j1_3_72_4_var;
		/// <summary>
		/// The j1_3f2 _3 names here are null, unlike the valued j1_3f2 _2 run above.
		/// </summary>
		protected static readonly string var_j1_3f2_4_3_var;
		protected static readonly string var_j1_3f2_5_3_var;
		protected static readonly string var_j1_3f2_6_3_var;
		protected static readonly string var_j1_3f2_7_3_var;
		protected static readonly string var_j1_3f2_8_3_var;
		protected static readonly string var_j1_3f2_9_3_var;
		protected static readonly string var_j1_3f2_10_3_var;
		protected static readonly string var_j1_3f2_11_3_var;
		protected static readonly string var_j1_3f2_13_3_var;
		protected static readonly string var_j1_3f2_14_3_var;
		protected static readonly string var_j1_3f2_15_3_var;
		protected static readonly string var_j1_3f2_16_3_var;
		protected static readonly string var_j1_3f2_17_3_var;
		protected static readonly string var_j1_3f2_18_3_var;
		protected static readonly string var_j1_3f2_19_3_var;
		protected static readonly string var_j1_3f2_20_3_var;
		protected static readonly string var_j1_3f2_21_3_var;
		protected static readonly string var_j1_3f2_22_3_var;
		protected static readonly string var_j1_3f2_23_3_var;
		protected static readonly string var_j1_3f2_24_3_var;
		protected static readonly string var_j1_3f2_25_3_var;
		protected static readonly string var_j1_3f2_26_3_var;
		protected static readonly string var_j1_3f2_27_3_var;
		protected static readonly string var_j1_3f2_28_3_var;
		protected static readonly string var_j1_3f2_29_3_var;
		protected static readonly string var_j1_3f2_31_3_var;
		protected static readonly string var_j1_3f2_32_3_var;
		protected static readonly string var_j1_3f2_33_3_var;
		protected static readonly string var_j1_3f2_34_3_var;
		protected static readonly string var_j1_3f2_35_3_var;
		protected static readonly string var_j1_3f2_36_3_var;
		protected static readonly string var_j1_3f2_37_3_var;
		protected static readonly string var_j1_3f2_38_3_var;
		protected static readonly string var_j1_3f2_39_3_var;
		protected static readonly string var_j1_3f2_40_3_var;
		protected static readonly string var_j1_3f2_41_3_var;
		protected static readonly string var_j1_3f2_42_3_var;
		protected static readonly string var_j1_3f2_43_3_var;
		protected static readonly string var_j1_3f2_44_3_var;
		protected static readonly string var_j1_3f2_45_3_var;
		protected static readonly string var_j1_3f2_46_3_var;
		protected static readonly string var_j1_3f2_47_3_var;
		protected static readonly string var_j1_3f2_48_3_var;
		protected static readonly string var_j1_3f2_49_3_var;
		protected static readonly string var_j1_3f2_50_3_var;
		protected static readonly string var_j1_3f2_51_3_var;
		protected static readonly string var_j1_3f2_52_3_var;
		protected static readonly string var_j1_3f2_53_3_var;
		protected static readonly string var_j1_3f2_54_3_var;
		protected static readonly string var_j1_3f2_55_3_var;
		protected static readonly string var_j1_3f2_56_3_var;
		protected static readonly string var_j1_3f2_57_3_var;
		protected static readonly string var_j1_3f2_58_3_var;
		protected static readonly string var_j1_3f2_59_3_var;
		protected static readonly string var_j1_3f2_60_3_var;
		protected static readonly string var_j1_3f2_61_3_var;
		protected static readonly string var_j1_3f2_72_3_var;
		/// <summary>
		/// The j2_3 _4 names for 4 to 67, 76 and 78 are null.
		/// </summary>
		protected static readonly string var_j2_3_4_4_var;
		protected static readonly string var_j2_3_5_4_var;
		protected static readonly string var_j2_3_6_4_var;
		protected static readonly string var_j2_3_7_4_var;
		protected static readonly string var_j2_3_8_4_var;
		protected static readonly string var_j2_3_9_4_var;
		protected static readonly string var_j2_3_10_4_var;
		protected static readonly string var_j2_3_11_4_var;
		protected static readonly string var_j2_3_13_4_var;
		protected static readonly string var_j2_3_14_4_var;
		protected static readonly string var_j2_3_15_4_var;
		protected static readonly string var_j2_3_16_4_var;
		protected static readonly string var_j2_3_17_4_var;
		protected static readonly string var_j2_3_18_4_var;
		protected static readonly string var_j2_3_19_4_var;
		protected static readonly string var_j2_3_20_4_var;
		protected static readonly string var_j2_3_21_4_var;
		protected static readonly string var_j2_3_22_4_var;
		protected static readonly string var_j2_3_23_4_var;
		protected static readonly string var_j2_3_24_4_var;
		protected static readonly string var_j2_3_25_4_var;
		protected static readonly string var_j2_3_26_4_var;
		protected static readonly string var_j2_3_27_4_var;
		protected static readonly string var_j2_3_28_4_var;
		protected static readonly string var_j2_3_29_4_var;
		protected static readonly string var_j2_3_31_4_var;
		protected static readonly string var_j2_3_32_4_var;
		protected static readonly string var_j2_3_33_4_var;
		protected static readonly string var_j2_3_34_4_var;
		protected static readonly string var_j2_3_35_4_var;
		protected static readonly string var_j2_3_36_4_var;
		protected static readonly string var_j2_3_37_4_var;
		protected static readonly string var_j2_3_38_4_var;
		protected static readonly string var_j2_3_39_4_var;
		protected static readonly string var_j2_3_40_4_var;
		protected static readonly string var_j2_3_41_4_var;
		protected static readonly string var_j2_3_42_4_var;
		protected static readonly string var_j2_3_43_4_var;
		protected static readonly string var_j2_3_44_4_var;
		protected static readonly string var_j2_3_45_4_var;
		protected static readonly string var_j2_3_46_4_var;
		protected static readonly string var_j2_3_47_4_var;
		protected static readonly string var_j2_3_48_4_var;
		protected static readonly string var_j2_3_49_4_var;
		protected static readonly string var_j2_3_50_4_var;
		protected static readonly string var_j2_3_51_4_var;
		protected static readonly string var_j2_3_52_4_var;
		protected static readonly string var_j2_3_53_4_var;
		protected static readonly string var_j2_3_54_4_var;
		protected static readonly string var_j2_3_55_4_var;
		protected static readonly string var_j2_3_56_4_var;
		protected static readonly string var_j2_3_57_4_var;
		protected static readonly string var_j2_3_58_4_var;
		protected static readonly string var_j2_3_59_4_var;
		protected static readonly string var_j2_3_60_4_var;
		protected static readonly string var_j2_3_61_4_var;
		protected static readonly string var_j2_3_62_4_var;
		protected static readonly string var_j2_3_63_4_var;
		protected static readonly string var_j2_3_64_4_var;
		protected static readonly string var_j2_3_65_4_var;
		protected static readonly string var_j2_3_66_4_var;
		protected static readonly string var_j2_3_67_4_var;
		protected static readonly string var_j2_3_76_4_var;
		protected static readonly string var_j2_3_78_4_var;
		/// <summary>
		/// The j2_3f _3 names for 4 to 67 and 78 are null.
		/// </summary>
		protected static readonly string var_j2_3f_4_3_var;
		protected static readonly string var_j2_3f_5_3_var;
		protected static readonly string var_j2_3f_6_3_var;
		protected static readonly string var_j2_3f_7_3_var;
		protected static readonly string var_j2_3f_8_3_var;
		protected static readonly string var_j2_3f_9_3_var;
		protected static readonly string var_j2_3f_10_3_var;
		protected static readonly string var_j2_3f_11_3_var;
		protected static readonly string var_j2_3f_13_3_var;
		protected static readonly string var_j2_3f_14_3_var;
		protected static readonly string var_j2_3f_15_3_var;
		protected static readonly string var_j2_3f_16_3_var;
		protected static readonly string var_j2_3f_17_3_var;
		protected static readonly string var_j2_3f_18_3_var;
		protected static readonly string var_j2_3f_19_3_var;
		protected static readonly string var_j2_3f_20_3_var;
		protected static readonly string var_j2_3f_21_3_var;
		protected static readonly string var_j2_3f_22_3_var;
		protected static readonly string var_j2_3f_23_3_var;
		protected static readonly string var_j2_3f_24_3_var;
		protected static readonly string var_j2_3f_25_3_var;
		protected static readonly string var_j2_3f_26_3_var;
		protected static readonly string var_j2_3f_27_3_var;
		protected static readonly string var_j2_3f_28_3_var;
		protected static readonly string var_j2_3f_29_3_var;
		protected static readonly string var_j2_3f_31_3_var;
		protected static readonly string var_j2_3f_32_3_var;
		protected static readonly string var_j2_3f_33_3_var;
		protected static readonly string var_j2_3f_34_3_var;
		protected static readonly string var_j2_3f_35_3_var;
		protected static readonly string var_j2_3f_36_3_var;
		protected static readonly string var_j2_3f_37_3_var;
		protected static readonly string var_j2_3f_38_3_var;
		protected static readonly string var_j2_3f_39_3_var;
		protected static readonly string var_j2_3f_40_3_var;
		protected static readonly string var_j2_3f_41_3_var;
		protected static readonly string var_j2_3f_42_3_var;
		protected static readonly string var_j2_3f_43_3_var;
		protected static readonly string var_j2_3f_44_3_var;
		protected static readonly string var_j2_3f_45_3_var;
		protected static readonly string var_j2_3f_46_3_var;
		protected static readonly string var_j2_3f_47_3_var;
		protected static readonly string var_j2_3f_48_3_var;
		protected static readonly string var_j2_3f_49_3_var;
		protected static readonly string var_j2_3f_50_3_var;
		protected static readonly string var_j2_3f_51_3_var;
		protected static readonly string var_j2_3f_52_3_var;
		protected static readonly string var_j2_3f_53_3_var;
		protected static readonly string var_j2_3f_54_3_var;
		protected static readonly string var_j2_3f_55_3_var;
		protected static readonly string var_j2_3f_56_3_var;
		protected static readonly string var_j2_3f_57_3_var;
		protected static readonly string var_j2_3f_58_3_var;
		protected static readonly string var_j2_3f_59_3_var;
		protected static readonly string var_j2_3f_60_3_var;
		protected static readonly string var_j2_3f_61_3_var;
		protected static readonly string var_j2_3f_62_3_var;
		protected static readonly string var_j2_3f_63_3_var;
		protected static readonly string var_j2_3f_64_3_var;
		protected static readonly string var_j2_3f_65_3_var;
		protected static readonly string var_j2_3f_66_3_var;
		protected static readonly string var_j2_3f_67_3_var;
		protected static readonly string var_j2_3f_78_3_var;
		/// <summary>
		/// The j1_3 _5 names for 4 to 61 and 72 are null.
		/// </summary>
		protected static readonly string var_j1_3_4_5_var;
		protected static readonly string var_j1_3_5_5_var;
		protected static readonly string var_j1_3_6_5_var;
		protected static readonly string var_j1_3_7_5_var;
		protected static readonly string var_j1_3_8_5_var;
		protected static readonly string var_j1_3_9_5_var;
		protected static readonly string var_j1_3_10_5_var;
		protected static readonly string var_j1_3_11_5_var;
		protected static readonly string var_j1_3_13_5_var;
		protected static readonly string var_j1_3_14_5_var;
		protected static readonly string var_j1_3_15_5_var;
		protected static readonly string var_j1_3_16_5_var;
		protected static readonly string var_j1_3_17_5_var;
		protected static readonly string var_j1_3_18_5_var;
		protected static readonly string var_j1_3_19_5_var;
		protected static readonly string var_j1_3_20_5_var;
		protected static readonly string var_j1_3_21_5_var;
		protected static readonly string var_j1_3_22_5_var;
		protected static readonly string var_j1_3_23_5_var;
		protected static readonly string var_j1_3_24_5_var;
		protected static readonly string var_j1_3_25_5_var;
		protected static readonly string var_j1_3_26_5_var;
		protected static readonly string var_j1_3_27_5_var;
		protected static readonly string var_j1_3_28_5_var;
		protected static readonly string var_j1_3_29_5_var;
		protected static readonly string var_j1_3_31_5_var;
		protected static readonly string var_j1_3_32_5_var;
		protected static readonly string var_j1_3_33_5_var;
		protected static readonly string var_j1_3_34_5_var;
		protected static readonly string var_j1_3_35_5_var;
		protected static readonly string var_j1_3_36_5_var;
		protected static readonly string var_j1_3_37_5_var;
		protected static readonly string var_j1_3_38_5_var;
		protected static readonly string var_j1_3_39_5_var;
		protected static readonly string var_j1_3_40_5_var;
		protected static readonly string var_j1_3_41_5_var;
		protected static readonly string var_j1_3_42_5_var;
		protected static readonly string var_j1_3_43_5_var;
		protected static readonly string var_j1_3_44_5_var;
		protected static readonly string var_j1_3_45_5_var;
		protected static readonly string var_j1_3_46_5_var;
		protected static readonly string var_j1_3_47_5_var;
		protected static readonly string var_j1_3_48_5_var;
		protected static readonly string var_j1_3_49_5_var;
		protected static readonly string var_j1_3_50_5_var;
		protected static readonly string var_j1_3_51_5_var;
		protected static readonly string var_j1_3_52_5_var;
		protected static readonly string var_j1_3_53_5_var;
		protected static readonly string var_j1_3_54_5_var;
		protected static readonly string var_j1_3_55_5_var;
		protected static readonly string var_j1_3_56_5_var;
		protected static readonly string var_j1_3_57_5_var;
		protected static readonly string var_j1_3_58_5_var;
		protected static readonly string var_j1_3_59_5_var;
		protected static readonly string var_j1_3_60_5_var;
		protected static readonly string var_j1_3_61_5_var;
		protected static readonly string var_j1_3_72_5_var;
		/// <summary>
		/// The j1_3f2 _4 names for 4 to 61 and 72 are null.
		/// </summary>
		protected static readonly string var_j1_3f2_4_4_var;
		protected static readonly string var_j1_3f2_5_4_var;
		protected static readonly string var_j1_3f2_6_4_var;
		protected static readonly string var_j1_3f2_7_4_var;
		protected static readonly string var_j1_3f2_8_4_var;
		protected static readonly string var_j1_3f2_9_4_var;
		protected static readonly string var_j1_3f2_10_4_var;
		protected static readonly string var_j1_3f2_11_4_var;
		protected static readonly string var_j1_3f2_13_4_var;
		protected static readonly string var_j1_3f2_14_4_var;
		protected static readonly string var_j1_3f2_15_4_var;
		protected static readonly string var_j1_3f2_16_4_var;
		protected static readonly string var_j1_3f2_17_4_var;
		protected static readonly string var_j1_3f2_18_4_var;
		protected static readonly string var_j1_3f2_19_4_var;
		protected static readonly string var_j1_3f2_20_4_var;
		protected static readonly string var_j1_3f2_21_4_var;
		protected static readonly string var_j1_3f2_22_4_var;
		protected static readonly string var_j1_3f2_23_4_var;
		protected static readonly string var_j1_3f2_24_4_var;
		protected static readonly string var_j1_3f2_25_4_var;
		protected static readonly string var_j1_3f2_26_4_var;
		protected static readonly string var_j1_3f2_27_4_var;
		protected static readonly string var_j1_3f2_28_4_var;
		protected static readonly string var_j1_3f2_29_4_var;
		protected static readonly string var_j1_3f2_31_4_var;
		protected static readonly string var_j1_3f2_32_4_var;
		protected static readonly string var_j1_3f2_33_4_var;
		protected static readonly string var_j1_3f2_34_4_var;
		protected static readonly string var_j1_3f2_35_4_var;
		protected static readonly string var_j1_3f2_36_4_var;
		protected static readonly string var_j1_3f2_37_4_var;
		protected static readonly string var_j1_3f2_38_4_var;
		protected static readonly string var_j1_3f2_39_4_var;
		protected static readonly string var_j1_3f2_40_4_var;
		protected static readonly string var_j1_3f2_41_4_var;
		protected static readonly string var_j1_3f2_42_4_var;
		protected static readonly string var_j1_3f2_43_4_var;
		protected static readonly string var_j1_3f2_44_4_var;
		protected static readonly string var_j1_3f2_45_4_var;
		protected static readonly string var_j1_3f2_46_4_var;
		protected static readonly string var_j1_3f2_47_4_var;
		protected static readonly string var_j1_3f2_48_4_var;
		protected static readonly string var_j1_3f2_49_4_var;
		protected static readonly string var_j1_3f2_50_4_var;
		protected static readonly string var_j1_3f2_51_4_var;
		protected static readonly string var_j1_3f2_52_4_var;
		protected static readonly string var_j1_3f2_53_4_var;
		protected static readonly string var_j1_3f2_54_4_var;
		protected static readonly string var_j1_3f2_55_4_var;
		protected static readonly string var_j1_3f2_56_4_var;
		protected static readonly string var_j1_3f2_57_4_var;
		protected static readonly string var_j1_3f2_58_4_var;
		protected static readonly string var_j1_3f2_59_4_var;
		protected static readonly string var_j1_3f2_60_4_var;
		protected static readonly string var_j1_3f2_61_4_var;
		protected static readonly string var_j1_3f2_72_4_var;
		/// <summary>
		/// The j2_3 _5 names for 4 to 67, 76 and 78 are null.
		/// </summary>
		protected static readonly string var_j2_3_4_5_var;
		protected static readonly string var_j2_3_5_5_var;
		protected static readonly string var_j2_3_6_5_var;
		protected static readonly string var_j2_3_7_5_var;
		protected static readonly string var_j2_3_8_5_var;
		protected static readonly string var_j2_3_9_5_var;
		protected static readonly string var_j2_3_10_5_var;
		protected static readonly string var_j2_3_11_5_var;
		protected static readonly string var_j2_3_13_5_var;
		protected static readonly string var_j2_3_14_5_var;
		protected static readonly string var_j2_3_15_5_var;
		protected static readonly string var_j2_3_16_5_var;
		protected static readonly string var_j2_3_17_5_var;
		protected static readonly string var_j2_3_18_5_var;
		protected static readonly string var_j2_3_19_5_var;
		protected static readonly string var_j2_3_20_5_var;
		protected static readonly string var_j2_3_21_5_var;
		protected static readonly string var_j2_3_22_5_var;
		protected static readonly string var_j2_3_23_5_var;
		protected static readonly string var_j2_3_24_5_var;
		protected static readonly string var_j2_3_25_5_var;
		protected static readonly string var_j2_3_26_5_var;
		protected static readonly string var_j2_3_27_5_var;
		protected static readonly string var_j2_3_28_5_var;
		protected static readonly string var_j2_3_29_5_var;
		protected static readonly string var_j2_3_31_5_var;
		protected static readonly string var_j2_3_32_5_var;
		protected static readonly string var_j2_3_33_5_var;
		protected static readonly string var_j2_3_34_5_var;
		protected static readonly string var_j2_3_35_5_var;
		protected static readonly string var_j2_3_36_5_var;
		protected static readonly string var_j2_3_37_5_var;
		protected static readonly string var_j2_3_38_5_var;
		protected static readonly string var_j2_3_39_5_var;
		protected static readonly string var_j2_3_40_5_var;
		protected static readonly string var_j2_3_41_5_var;
		protected static readonly string var_j2_3_42_5_var;
		protected static readonly string var_j2_3_43_5_var;
		protected static readonly string var_j2_3_44_5_var;
		protected static readonly string var_j2_3_45_5_var;
		protected static readonly string var_j2_3_46_5_var;
		protected static readonly string var_j2_3_47_5_var;
		protected static readonly string var_j2_3_48_5_var;
		protected static readonly string var_j2_3_49_5_var;
		protected static readonly string var_j2_3_50_5_var;
		protected static readonly string var_j2_3_51_5_var;
		protected static readonly string var_j2_3_52_5_var;
		protected static readonly string var_j2_3_53_5_var;
		protected static readonly string var_j2_3_54_5_var;
		protected static readonly string var_j2_3_55_5_var;
		protected static readonly string var_j2_3_56_5_var;
		protected static readonly string var_j2_3_57_5_var;
		protected static readonly string var_j2_3_58_5_var;
		protected static readonly string var_j2_3_59_5_var;
		protected static readonly string var_j2_3_60_5_var;
		protected static readonly string var_j2_3_61_5_var;
		protected static readonly string var_j2_3_62_5_var;
		protected static readonly string var_j2_3_63_5_var;
		protected static readonly string var_j2_3_64_5_var;
		protected static readonly string var_j2_3_65_5_var;
		protected static readonly string var_j2_3_66_5_var;
		protected static readonly string var_j2_3_67_5_var;
		protected static readonly string var_j2_3_76_5_var;
		protected static readonly string var_j2_3_78_5_var;
		/// <summary>
		/// The last null run: the j2_3f _4 names for 4 to 67 and 78.
		/// </summary>
		protected static readonly string var_j2_3f_4_4_var;
		protected static readonly string var_j2_3f_5_4_var;
		protected static readonly string var_j2_3f_6_4_var;
		protected static readonly string var_j2_3f_7_4_var;
		protected static readonly string var_j2_3f_8_4_var;
		protected static readonly string var_j2_3f_9_4_var;
		protected static readonly string var_j2_3f_10_4_var;
		protected static readonly string var_j2_3f_11_4_var;
		protected static readonly string var_j2_3f_13_4_var;
		protected static readonly string var_j2_3f_14_4_var;
		protected static readonly string var_j2_3f_15_4_var;
		protected static readonly string var_j2_3f_16_4_var;
		protected static readonly string var_j2_3f_17_4_var;
		protected static readonly string var_j2_3f_18_4_var;
		protected static readonly string var_j2_3f_19_4_var;
		protected static readonly string var_j2_3f_20_4_var;
		protected static readonly string var_j2_3f_21_4_var;
		protected static readonly string var_j2_3f_22_4_var;
		protected static readonly string var_j2_3f_23_4_var;
		protected static readonly string var_j2_3f_24_4_var;
		protected static readonly string var_j2_3f_25_4_var;
		protected static readonly string var_j2_3f_26_4_var;
		protected static readonly string var_j2_3f_27_4_var;
		protected static readonly string var_j2_3f_28_4_var;
		protected static readonly string var_j2_3f_29_4_var;
		protected static readonly string var_j2_3f_31_4_var;
		protected static readonly string var_j2_3f_32_4_var;
		protected static readonly string var_j2_3f_33_4_var;
		protected static readonly string var_j2_3f_34_4_var;
		protected static readonly string var_j2_3f_35_4_var;
		protected static readonly string var_j2_3f_36_4_var;
		protected static readonly string var_j2_3f_37_4_var;
		protected static readonly string var_j2_3f_38_4_var;
		protected static readonly string var_j2_3f_39_4_var;
		protected static readonly string var_j2_3f_40_4_var;
		protected static readonly string var_j2_3f_41_4_var;
		protected static readonly string var_j2_3f_42_4_var;
		protected static readonly string var_j2_3f_43_4_var;
		protected static readonly string var_j2_3f_44_4_var;
		protected static readonly string var_j2_3f_45_4_var;
		protected static readonly string var_j2_3f_46_4_var;
		protected static readonly string var_j2_3f_47_4_var;
		protected static readonly string var_j2_3f_48_4_var;
		protected static readonly string var_j2_3f_49_4_var;
		protected static readonly string var_j2_3f_50_4_var;
		protected static readonly string var_j2_3f_51_4_var;
		protected static readonly string var_j2_3f_52_4_var;
		protected static readonly string var_j2_3f_53_4_var;
		protected static readonly string var_j2_3f_54_4_var;
		protected static readonly string var_j2_3f_55_4_var;
		protected static readonly string var_j2_3f_56_4_var;
		protected static readonly string var_j2_3f_57_4_var;
		protected static readonly string var_j2_3f_58_4_var;
		protected static readonly string var_j2_3f_59_4_var;
		protected static readonly string var_j2_3f_60_4_var;
		protected static readonly string var_j2_3f_61_4_var;
		protected static readonly string var_j2_3f_62_4_var;
		protected static readonly string var_j2_3f_63_4_var;
		protected static readonly string var_j2_3f_64_4_var;
		protected static readonly string var_j2_3f_65_4_var;
		protected static readonly string var_j2_3f_66_4_var;
		protected static readonly string var_j2_3f_67_4_var;
		protected static readonly string var_j2_3f_78_4_var;
		/// <summary>
		/// The _6 j1_3 group starts over at JSCS. Its field numbers line up differently from the _1
		/// group, for example _12_6 is WKYZZDFPT, while _12_1 has no value at all.
		/// </summary>
		protected static readonly string var_j1_3_3_6_var = "JSCS";
		/// <summary>
		/// Numbers 4 to 11 in the _6 group hold the same names as j1_3 _1 fields 4 to 11.
		/// </summary>
		protected static readonly string var_j1_3_4_6_var = "CSJBJ";
		protected static readonly string var_j1_3_5_6_var = "CSJBJTD";
		protected static readonly string var_j1_3_6_6_var = "CSCGHJYXM";
		protected static readonly string var_j1_3_7_6_var = "CSCGJJYXM";
		protected static readonly string var_j1_3_8_6_var = "CSCGYCYXJJ";
		protected static readonly string var_j1_3_9_6_var = "ZXZGSJFMZLQZ";
		protected static readonly string var_j1_3_10_6_var = "ZXZGSJFMZLSQ";
		protected static readonly string var_j1_3_11_6_var = "SYCSGWFMZLSQ";
		/// <summary>
		/// WKYZZDFPT for 12 also appears as j2_3 _6 12 and j2_3f _5 12.
		/// </summary>
		protected static readonly string var_j1_3_12_6_var = "WKYZZDFPT";
		protected static readonly string var_j1_3_13_6_var = "BYZSCCSBS";
		protected static readonly string var_j1_3_14_6_var = "ZKGKGRSCCSBS";
		protected static readonly string var_j1_3_15_6_var = "HJGSCBS";
		protected static readonly string var_j1_3_16_6_var = "BSSSHBSCDCCSBS";
		protected static readonly string var_j1_3_17_6_var = "YXZZBSQYCCSBS";
		protected static readonly string var_j1_3_18_6_var = "BSHYYJSGZZ";
		protected static readonly string var_j1_3_19_6_var = "BYZSHGWWJXQK";
		protected static readonly string var_j1_3_20_6_var = "JSSSZYBZL";
		protected static readonly string var_j1_3_21_6_var = "CBCKSFZZZ";
		protected static readonly string var_j1_3_22_6_var = "QTDQG";
		protected static readonly string var_j1_3_23_6_var = "QTDQGJ_QY";
		protected static readonly string var_j1_3_24_6_var = "QTDQJ";
		protected static readonly string var_j1_3_25_6_var = "QTDQJ_QY";
		protected static readonly string var_j1_3_26_6_var = "GJJYBZB";
		protected static readonly string var_j1_3_27_6_var = "GJJYBZB_QY";
		protected static readonly string var_j1_3_28_6_var = "GJJYZJG";
		protected static readonly string var_j1_3_29_6_var = "GJJYZJG_QY";
		/// <summary>
		/// 30 is CB_DJQDYXM here, while j1_3 _1 30 is null. j2_3 _6 30 and j2_3f _5 25 hold the
		/// same name.
		/// </summary>
		protected static readonly string var_j1_3_30_6_var = "CB_DJQDYXM";
		protected static readonly string var_j1_3_31_6_var = "HW_FHJXYQYZJ";
		protected static readonly string var_j1_3_32_6_var = "HW_YFPCBDJV";
		protected static readonly string var_j1_3_33_6_var = "GLKHTZHGZWQYZJ";
		protected static readonly string var_j1_3_34_6_var = "PGCLBD";
		protected static readonly string var_j1_3_35_6_var = "SCCSMX";
		protected static readonly string var_j1_3_36_6_var = "GNDQXTCS";
		protected static readonly string var_j1_3_37_6_var = "SBCCSSY";
		protected static readonly string var_j1_3_38_6_var = "GJCSMX";
		protected static readonly string var_j1_3_39_6_var = "GJJYZSGZWQY";
		protected static readonly string var_j1_3_40_6_var = "SYCSYYSM";
		protected static readonly string var_j1_3_41_6_var = "BB_STXM";
		protected static readonly string var_j1_3_42_6_var = "XXTYZDCSJSDS";
		protected static readonly string var_j1_3_43_6_var = "SJYYCSMX";
		protected static readonly string var_j1_3_44_6_var = "YWCSYFHT";
		protected static readonly string var_j1_3_45_6_var = "YWCSHZJJ";
		protected static readonly string var_j1_3_46_6_var = "BYSRSRC";
		protected static readonly string var_j1_3_47_6_var = "SB_YBF";
		protected static readonly string var_j1_3_48_6_var = "SB_ZFSGFJE";
		protected static readonly string var_j1_3_49_6_var = "SB_SGZ";
		protected static readonly string var_j1_3_50_6_var = "SBXGSB";
		protected static readonly string var_j1_3_51_6_var = "ZBFZ";
		protected static readonly string var_j1_3_52_6_var = "ZBRLFZ";
		protected static readonly string var_j1_3_53_6_var = "JSSBJDZB";
		protected static readonly string var_j1_3_54_6_var = "ZJJFZB";
		protected static readonly string var_j1_3_55_6_var = "KJJFZB";
		protected static readonly string var_j1_3_56_6_var = "CMEXYQD";
		protected static readonly string var_j1_3_57_6_var = "CMEXYQY";
		protected static readonly string var_j1_3_58_6_var = "YJSCY";
		protected static readonly string var_j1_3_59_6_var = "DXSJSCJFWFFXNSR";
		protected static readonly string var_j1_3_60_6_var = "CWJBZB";
		protected static readonly string var_j1_3_61_6_var = "SJSR";
		/// <summary>
		/// 62 to 64 shift against the _1 group: JSDXS is new at 62, JSJCXS moves from 64 to 63,
		/// ZJSR moves from 65 to 64, and 65 has no field.
		/// </summary>
		protected static readonly string var_j1_3_62_6_var = "JSDXS";
		protected static readonly string var_j1_3_63_6_var = "JSJCXS";
		protected static readonly string var_j1_3_64_6_var = "ZJSR";
		/// <summary>
		/// From 66 to 75 the _6 names match j1_3 _1 number for number; for example, 68 is GYSR in
		/// both.
		/// </summary>
		protected static readonly string var_j1_3_66_6_var = "ZFSR";
		protected static readonly string var_j1_3_67_6_var = "SYCSYFFYRS";
		protected static readonly string var_j1_3_68_6_var = "GYSR";
		protected static readonly string var_j1_3_69_6_var = "CGSR";
		protected static readonly string var_j1_3_70_6_var = "CSGNSXSRHJ";
		protected static readonly string var_j1_3_71_6_var = "RJSR";
		protected static readonly string var_j1_3_72_6_var = "HGSR";
		protected static readonly string var_j1_3_73_6_var = "SBCCSZJZ";
		protected static readonly string var_j1_3_74_6_var = "QKCBCSZZTS";
		protected static readonly string var_j1_3_75_6_var = "SBCCSYSTZS";
		/// <summary>
		/// 76 to 78 have no field here, and 79 keeps the LCWKJZXCSYZSZ name of _1 79.
		/// </summary>
		protected static readonly string var_j1_3_79_6_var = "LCWKJZXCSYZSZ";
		/// <summary>
		/// ZLQTCSKHF for 80 is also j2_3 _6 95. The f2 and j2_3f groups hold longer variants, such
		/// as QZLQTCSKHFJ, QZLQTCSKHFE and ZZLQTCSKHF.
		/// </summary>
		protected static readonly string var_j1_3_80_6_var = "ZLQTCSKHF";
		protected static readonly string var_j1_3_82_6_var = "ZXQYSJSCXNJFSR";
		protected static readonly string var_j1_3_83_6_var = "SYSCBXNJFSR";
		/// <summary>
		/// No initializer, so this field is null, unlike its neighbours in the _6 group.
		/// </summary>
		protected static readonly string var_j1_3_84_6_var;
		/// <summary>
		/// 85 has no field, between the null 84 and SBFMZLFMSR at 86.
		/// </summary>
		protected static readonly string var_j1_3_86_6_var = "SBFMZLFMSR";
		/// <summary>
		/// Null like var_j1_3_84_6_var, so 84 and 87 are the two declared _6 numbers with no name.
		/// </summary>
		protected static readonly string var_j1_3_87_6_var;
		protected static readonly string var_j1_3_88_6_var = "CLBJSCSDXMSR";
		protected static readonly string var_j1_3_89_6_var = "JSSBHTSR";
		/// <summary>
		/// FY is a two-letter name, and the f2 _5 group uses it for 72.
		/// </summary>
		protected static readonly string var_j1_3_90_6_var = "FY";
		protected static readonly string var_j1_3_91_6_var = "DXSXSJSCJFFMSR";
		protected static readonly string var_j1_3_92_6_var = "PGSR";
		protected static readonly string var_j1_3_93_6_var = "JSJCXSPGSR";
		/// <summary>
		/// 95 is the last _6 field, and 94 has none.
		/// </summary>
		protected static readonly string var_j1_3_95_6_var = "WKJZXCSXM";
		/// <summary>
		/// The j1_3f2 _5 group renumbers its columns, so the number in the name does not match the
		/// _1 group. For example _4_5 is SB_ZFSGFJE, while _4_1 is CSJBJ.
		/// </summary>
		protected static readonly string var_j1_3f2_3_5_var = "SB_YBFJE";
		protected static readonly string var_j1_3f2_4_5_var = "SB_ZFSGFJE";
		protected static readonly string var_j1_3f2_5_5_var = "SB_SGZ";
		protected static readonly string var_j1_3f2_6_5_var = "SBXGSB";
		/// <summary>
		/// The RCLS names for 7 to 11 also appear in j2_3f _5 as 46 to 50, in the same order.
		/// </summary>
		protected static readonly string var_j1_3f2_7_5_var = "RCLSZB";
		protected static readonly string var_j1_3f2_8_5_var = "RCLSKHXGZB";
		protected static readonly string var_j1_3f2_9_5_var = "RCLSKHKTZB";
		protected static readonly string var_j1_3f2_10_5_var = "RCLSKHDWZB";
		protected static readonly string var_j1_3f2_11_5_var = "RCLSKHBMSD";
		protected static readonly string var_j1_3f2_12_5_var = "ZBFZ";
		protected static readonly string var_j1_3f2_13_5_var = "ZBRLFZ";
		protected static readonly string var_j1_3f2_14_5_var = "JSSBJDZB";
		protected static readonly string var_j1_3f2_15_5_var = "ZJJFZB";
		protected static readonly string var_j1_3f2_16_5_var = "KJJFZB";
		/// <summary>
		/// SJSR to HGSR, fields 17 to 27, repeat in order the j1_3 _6 names at 61 to 64 and 66 to
		/// 72.
		/// </summary>
		protected static readonly string var_j1_3f2_17_5_var = "SJSR";
		protected static readonly string var_j1_3f2_18_5_var = "JSDXS";
		protected static readonly string var_j1_3f2_19_5_var = "JSJCXS";
		protected static readonly string var_j1_3f2_20_5_var = "ZJSR";
		protected static readonly string var_j1_3f2_21_5_var = "ZFSR";
		protected static readonly string var_j1_3f2_22_5_var = "SYCSYFFYRS";
		protected static readonly string var_j1_3f2_23_5_var = "GYSR";
		protected static readonly string var_j1_3f2_24_5_var = "CGSR";
		protected static readonly string var_j1_3f2_25_5_var = "CSGNSXSRHJ";
		protected static readonly string var_j1_3f2_26_5_var = "RJSR";
		protected static readonly string var_j1_3f2_27_5_var = "HGSR";
		protected static readonly string var_j1_3f2_28_5_var = "SBCCSZJZ";
		protected static readonly string var_j1_3f2_29_5_var = "QKCBCSZZTS";
		protected static readonly string var_j1_3f2_30_5_var = "SBCCSYSTZS";
		protected static readonly string var_j1_3f2_31_5_var = "CYQBKJZXCSSBS";
		protected static readonly string var_j1_3f2_32_5_var = "EPLJYMB";
		protected static readonly string var_j1_3f2_33_5_var = "DZASRZ";
		/// <summary>
		/// QCOYJFEJ and QTCS also appear in j2_3f _5, at 73 and 75.
		/// </summary>
		protected static readonly string var_j1_3f2_34_5_var = "QCOYJFEJ";
		protected static readonly string var_j1_3f2_35_5_var = "QTCS";
		protected static readonly string var_j1_3f2_36_5_var = "QTXSSB";
		/// <summary>
		/// QZLQTCSKHFJ, QZLQTCSKHFE at 48 and QZLQTCSKHFZE at 66 differ only in their endings, so
		/// each names its own column.
		/// </summary>
		protected static readonly string var_j1_3f2_37_5_var = "QZLQTCSKHFJ";
		protected static readonly string var_j1_3f2_38_5_var = "QNPGFYSTHT";
		/// <summary>
		/// The QN-prefixed names, such as QNSBFMZLFMSR, extend names used without QN elsewhere; for
		/// example, SBFMZLFMSR appears in the j1_3 _6 and j2_3f _5 groups.
		/// </summary>
		protected static readonly string var_j1_3f2_39_5_var = "QNDWSJSCJFWFFXNSR";
		protected static readonly string var_j1_3f2_40_5_var = "QNSBFMZLFMSR";
		protected static readonly string var_j1_3f2_41_5_var = "QNCLBJSCSDXMSR";
		protected static readonly string var_j1_3f2_42_5_var = "QNJSSBHTSR";
		protected static readonly string var_j1_3f2_43_5_var = "QNQTDWWHTCYTSXMSR";
		protected static readonly string var_j1_3f2_44_5_var = "QNZLWHTYCTSXMSR";
		/// <summary>
		/// QYCED and QTFEXSSP sit between the QN names but carry no QN prefix.
		/// </summary>
		protected static readonly string var_j1_3f2_45_5_var = "QYCED";
		protected static readonly string var_j1_3f2_46_5_var = "QTFEXSSP";
		protected static readonly string var_j1_3f2_47_5_var = "QNJSJCXSPGSR";
		protected static readonly string var_j1_3f2_48_5_var = "QZLQTCSKHFE";
		/// <summary>
		/// 49 to 57 repeat the CBCKSFZZZ, QTDQ and GJJY names that j1_3 _1 holds at 21 to 29.
		/// </summary>
		protected static readonly string var_j1_3f2_49_5_var = "CBCKSFZZZ";
		protected static readonly string var_j1_3f2_50_5_var = "QTDQG";
		protected static readonly string var_j1_3f2_51_5_var = "QTDQGJ_QY";
		protected static readonly string var_j1_3f2_52_5_var = "QTDQJ";
		protected static readonly string var_j1_3f2_53_5_var = "QTDQJ_QY";
		protected static readonly string var_j1_3f2_54_5_var = "GJJYBZB";
		protected static readonly string var_j1_3f2_55_5_var = "GJJYBZB_QY";
		protected static readonly string var_j1_3f2_56_5_var = "GJJYZJG";
		protected static readonly string var_j1_3f2_57_5_var = "GJJYZJG_QY";
		/// <summary>
		/// An empty string, not null. A name lookup or concatenation with it behaves differently
		/// from the null fields above.
		/// </summary>
		protected static readonly string var_j1_3f2_58_5_var = "";
		/// <summary>
		/// After the empty 58, fields 59 to 61 hold QN forms, without the underscore, of the HW_
		/// and GLKH names that 73 to 75 hold plain.
		/// </summary>
		protected static readonly string var_j1_3f2_59_5_var = "QNHWFHJXYQYZJ";
		protected static readonly string var_j1_3f2_60_5_var = "QNHWYFPCBDJV";
		protected static readonly string var_j1_3f2_61_5_var = "QNGLKHTZHGZWQYZJ";
		/// <summary>
		/// DXSJSCJFFMSR, JSJCXSXM and DXSXSJSCJFFMSR take 62 to 64, and 65 has no field.
		/// </summary>
		protected static readonly string var_j1_3f2_62_5_var = "DXSJSCJFFMSR";
		protected static readonly string var_j1_3f2_63_5_var = "JSJCXSXM";
		protected static readonly string var_j1_3f2_64_5_var = "DXSXSJSCJFFMSR";
		protected static readonly string var_j1_3f2_66_5_var = "QZLQTCSKHFZE";
		protected static readonly string var_j1_3f2_67_5_var = "QNZXQYSJSCXNJFSR";
		protected static readonly string var_j1_3f2_68_5_var = "QNSYSCBXNJFSR";
		protected static readonly string var_j1_3f2_69_5_var = "QNPGSR";
		protected static readonly string var_j1_3f2_70_5_var = "QNWKJZXCSXMSR";
		protected static readonly string var_j1_3f2_71_5_var = "JSJCXSPGSR";
		protected static readonly string var_j1_3f2_72_5_var = "FY";
		/// <summary>
		/// 73 to 77 match the names j1_3 _1 holds at 31 to 35.
		/// </summary>
		protected static readonly string var_j1_3f2_73_5_var = "HW_FHJXYQYZJ";
		protected static readonly string var_j1_3f2_74_5_var = "HW_YFPCBDJV";
		protected static readonly string var_j1_3f2_75_5_var = "GLKHTZHGZWQYZJ";
		protected static readonly string var_j1_3f2_76_5_var = "PGCLBD";
		protected static readonly string var_j1_3f2_77_5_var = "SCCSMX";
		/// <summary>
		/// 78 and 82 have no field, so 79 to 90 carry the j1_3 _1 names for 36 to 46 with 82
		/// skipped.
		/// </summary>
		protected static readonly string var_j1_3f2_79_5_var = "GNDQXTCS";
		protected static readonly string var_j1_3f2_80_5_var = "SBCCSSY";
		protected static readonly string var_j1_3f2_81_5_var = "GJCSMX";
		protected static readonly string var_j1_3f2_83_5_var = "GJJYZSGZWQY";
		protected static readonly string var_j1_3f2_84_5_var = "SYCSYYSM";
		protected static readonly string var_j1_3f2_85_5_var = "BB_STXM";
		protected static readonly string var_j1_3f2_86_5_var = "XXTYZDCSJSDS";
		protected static readonly string var_j1_3f2_87_5_var = "SJYYCSMX";
		protected static readonly string var_j1_3f2_88_5_var = "YWCSYFHT";
		protected static readonly string var_j1_3f2_89_5_var = "YWCSHZJJ";
		protected static readonly string var_j1_3f2_90_5_var = "BYSRSRC";
		/// <summary>
		/// XXLJ for 92 is also the value of var_j1_2_31_1_var, and 91 has no field.
		/// </summary>
		protected static readonly string var_j1_3f2_92_5_var = "XXLJ";
		/// <summary>
		/// Numbers 4 to 11 and 13 to 25 of j2_3 _6 hold the same names as j2_3 _1. 3 and 12, null
		/// in _1, hold JSCS and WKYZZDFPT here.
		/// </summary>
		protected static readonly string var_j2_3_3_6_var = "JSCS";
		protected static readonly string var_j2_3_4_6_var = "CSCGJJYXM";
		protected static readonly string var_j2_3_5_6_var = "ZXZGSJFMZLSXQZ";
		protected static readonly string var_j2_3_6_6_var = "ZXZGSJFMZLSXSQ";
		protected static readonly string var_j2_3_7_6_var = "SYCSGWFMZLSX";
		protected static readonly string var_j2_3_8_6_var = "YXZZBSQCSBS";
		protected static readonly string var_j2_3_9_6_var = "BSHYYJSGZZ";
		protected static readonly string var_j2_3_10_6_var = "BYZSHGWWJXQK";
		protected static readonly string var_j2_3_11_6_var = "JSSSZYBZL";
		protected static readonly string var_j2_3_12_6_var = "WKYZZDFPT";
		protected static readonly string var_j2_3_13_6_var = "GNCLSBLJCCXDWQZ";
		protected static readonly string var_j2_3_14_6_var = "JSSBJD_ZB";
		protected static readonly string var_j2_3_15_6_var = "ZJJF_ZB";
		protected static readonly string var_j2_3_16_6_var = "KJJF_ZB";
		protected static readonly string var_j2_3_17_6_var = "YJE_ZB";
		protected static readonly string var_j2_3_18_6_var = "CMEXYQD";
		protected static readonly string var_j2_3_19_6_var = "CMEXYQY_YB";
		protected static readonly string var_j2_3_20_6_var = "YJSSZCMDZ";
		protected static readonly string var_j2_3_21_6_var = "YJSSZCMYB";
		protected static readonly string var_j2_3_22_6_var = "ZJCMYB";
		protected static readonly string var_j2_3_23_6_var = "JRYYD";
		protected static readonly string var_j2_3_24_6_var = "WGRYYD";
		protected static readonly string var_j2_3_25_6_var = "GNBY";
		/// <summary>
		/// 26 and 27 are new names, and after them the _1 names come back at shifted numbers:
		/// GWFWHTJE moves from 26 to 28, YJSSSKCSSY from 27 to 31, and ZJWGJSRY from 31 to 34.
		/// </summary>
		protected static readonly string var_j2_3_26_6_var = "GJYXMSHTCG";
		protected static readonly string var_j2_3_27_6_var = "JSGCYXMSHTCG";
		protected static readonly string var_j2_3_28_6_var = "GWFWHTJE";
		/// <summary>
		/// JSDXS and CB_DJQDYXM at 29 and 30 also appear in the j1_3 _6 group, at 62 and 30.
		/// </summary>
		protected static readonly string var_j2_3_29_6_var = "JSDXS";
		protected static readonly string var_j2_3_30_6_var = "CB_DJQDYXM";
		protected static readonly string var_j2_3_31_6_var = "YJSSSKCSSY";
		protected static readonly string var_j2_3_32_6_var = "YJSSSKPSZSY";
		protected static readonly string var_j2_3_33_6_var = "YJSSSKGRSY";
		protected static readonly string var_j2_3_34_6_var = "ZJWGJSRY";
		protected static readonly string var_j2_3_35_6_var = "ZJGNGWXSRY";
		protected static readonly string var_j2_3_36_6_var = "WZWGJSRY";
		protected static readonly string var_j2_3_37_6_var = "WZWGXSRY";
		protected static readonly string var_j2_3_38_6_var = "KJWHCBRY";
		protected static readonly string var_j2_3_39_6_var = "YYSCYS";
		protected static readonly string var_j2_3_40_6_var = "KYJLSBRY";
		protected static readonly string var_j2_3_41_6_var = "CMFSDKGJ";
		protected static readonly string var_j2_3_42_6_var = "GFJSSRFCDK";
		protected static readonly string var_j2_3_43_6_var = "GJTYSTDCSGC";
		protected static readonly string var_j2_3_44_6_var = "YTSCSBYXMYSBS";
		/// <summary>
		/// ZLCLFFTSDKGJ is 42 in _1 and 45 here, three higher. That offset holds through QSSYYYQ,
		/// which is 67 in _1 and 70 here.
		/// </summary>
		protected static readonly string var_j2_3_45_6_var = "ZLCLFFTSDKGJ";
		protected static readonly string var_j2_3_46_6_var = "XYC";
		protected static readonly string var_j2_3_47_6_var = "XYF";
		protected static readonly string var_j2_3_48_6_var = "ZFXYJZKFYT";
		protected static readonly string var_j2_3_49_6_var = "ZXZGDWGSGC";
		protected static readonly string var_j2_3_50_6_var = "DFYSGSGC";
		protected static readonly string var_j2_3_51_6_var = "SHPTDGJ";
		protected static readonly string var_j2_3_52_6_var = "GJSYKHFF";
		protected static readonly string var_j2_3_53_6_var = "DQSYKHFF";
		protected static readonly string var_j2_3_54_6_var = "GJSGCCLFF";
		protected static readonly string var_j2_3_55_6_var = "DFSGCCLFF";
		protected static readonly string var_j2_3_56_6_var = "QTDW";
		protected static readonly string var_j2_3_57_6_var = "SKZB";
		protected static readonly string var_j2_3_58_6_var = "ZZBRLB";
		protected static readonly string var_j2_3_59_6_var = "KFZXGFFSJ";
		protected static readonly string var_j2_3_60_6_var = "ZZGJJB";
		protected static readonly string var_j2_3_61_6_var = "JSGCZXBZ";
		protected static readonly string var_j2_3_62_6_var = "SBSJSB";
		protected static readonly string var_j2_3_63_6_var = "ZJFZ";
		protected static readonly string var_j2_3_64_6_var = "RLFZ";
		protected static readonly string var_j2_3_65_6_var = "WZBRLFZ";
		protected static readonly string var_j2_3_66_6_var = "WZBZJFZ";
		protected static readonly string var_j2_3_67_6_var = "XYQYFRJDCBRLFZ";
		protected static readonly string var_j2_3_68_6_var = "XYCZFZ";
		protected static readonly string var_j2_3_69_6_var = "XYCZFZ_QY";
		protected static readonly string var_j2_3_70_6_var = "QSSYYYQ";
		/// <summary>
		/// GNCLSBLJCCXDWQZ_YB is 71 here and 76 in _1, while QT_ZB2 keeps 78 in both.
		/// </summary>
		protected static readonly string var_j2_3_71_6_var = "GNCLSBLJCCXDWQZ_YB";
		/// <summary>
		/// 72 to 77 are new GJYXM and JSGCYXM names, declared in pairs.
		/// </summary>
		protected static readonly string var_j2_3_72_6_var = "GJYXMSHTE";
		protected static readonly string var_j2_3_73_6_var = "JSGCYXMSHTE";
		protected static readonly string var_j2_3_74_6_var = "GJYXMYCYXXMSHTCG";
		protected static readonly string var_j2_3_75_6_var = "JSGCYXMYCYXSHTCG";
		protected static readonly string var_j2_3_76_6_var = "GJYXMYCYXXMSHTE";
		protected static readonly string var_j2_3_77_6_var = "JSGCYXMYCYXSHTE";
		protected static readonly string var_j2_3_78_6_var = "QT_ZB2";
		protected static readonly string var_j2_3_79_6_var = "QSSYYYQ_YB";
		/// <summary>
		/// Written without spaces around '='; the compiler treats this declaration the same as the
		/// spaced ones.
		/// </summary>
		protected static readonly string var_j2_3_80_6_var="WGZZBRLB";
		/// <summary>
		/// BDSJSCJFFMSR is also j2_3f _5 83.
		/// </summary>
		protected static readonly string var_j2_3_81_6_var="BDSJSCJFFMSR";
		/// <summary>
		/// 85 to 89 have the same text as j2_3f _5 85, 86, 87, 89 and 90.
		/// </summary>
		protected static readonly string var_j2_3_85_6_var = "SBFMZLFMSR";
		protected static readonly string var_j2_3_86_6_var = "CLBJSCSDXMSR";
		protected static readonly string var_j2_3_87_6_var = "JSSBHTSR";
		protected static readonly string var_j2_3_88_6_var = "QTDWWHTCYTSXMSR";
		protected static readonly string var_j2_3_89_6_var = "ZLWHTYCTSXMSR";
		protected static readonly string var_j2_3_90_6_var = "FZ";
		/// <summary>
		/// D2 here and D1 and D2 in the j2_3f group further down are short column names, not
		/// letters in the A to CR series.
		/// </summary>
		protected static readonly string var_j2_3_92_6_var = "D2";
		/// <summary>
		/// PGSR, JSJCXSPGSR and WKJZXCSXM at 93, 94 and 96 are also j2_3f _5 94, 95 and 96.
		/// </summary>
		protected static readonly string var_j2_3_93_6_var = "PGSR";
		protected static readonly string var_j2_3_94_6_var = "JSJCXSPGSR";
		protected static readonly string var_j2_3_95_6_var = "ZLQTCSKHF";
		protected static readonly string var_j2_3_96_6_var = "WKJZXCSXM";
		/// <summary>
		/// XXXWRY, ZZFJZ and ZZFBCLJ at 97 to 99 appear nowhere else in the class.
		/// </summary>
		protected static readonly string var_j2_3_97_6_var = "XXXWRY";
		protected static readonly string var_j2_3_98_6_var = "ZZFJZ";
		protected static readonly string var_j2_3_99_6_var = "ZZFBCLJ";
		/// <summary>
		/// 101 is the last j2_3 _6 number, and no j2_3 or j2_3f group has a field for 100.
		/// </summary>
		protected static readonly string var_j2_3_101_6_var = "GJYXMGJHZWBXSR";
		/// <summary>
		/// The j2_3f _5 group also renumbers its columns. For example _3_5 is CSCGYCYXJJ, while
		/// _3_2 is JSCS.
		/// </summary>
		protected static readonly string var_j2_3f_3_5_var = "CSCGYCYXJJ";
		protected static readonly string var_j2_3f_4_5_var = "ZXZGSJFMZLQZ";
		protected static readonly string var_j2_3f_5_5_var = "ZXZGSJFMZLSQ";
		protected static readonly string var_j2_3f_6_5_var = "SYCSGWFMZLSQ";
		/// <summary>
		/// j2_3f _5 fields 7 to 11 repeat the j1_3 _1 names for 13 to 17, six lower.
		/// </summary>
		protected static readonly string var_j2_3f_7_5_var = "BYZSCCSBS";
		protected static readonly string var_j2_3f_8_5_var = "ZKGKGRSCCSBS";
		protected static readonly string var_j2_3f_9_5_var = "HJGSCBS";
		protected static readonly string var_j2_3f_10_5_var = "BSSSHBSCDCCSBS";
		protected static readonly string var_j2_3f_11_5_var = "YXZZBSQYCCSBS";
		protected static readonly string var_j2_3f_12_5_var = "WKYZZDFPT";
		protected static readonly string var_j2_3f_13_5_var = "BSHYYJSGZZ";
		protected static readonly string var_j2_3f_14_5_var = "BYZSHGWWJXQK";
		protected static readonly string var_j2_3f_15_5_var = "JSSSZYBZL";
		/// <summary>
		/// 16 to 24 hold CBCKSFZZZ through GJJYZJG_QY, the same run that j1_3f2 _5 holds at 49 to
		/// 57.
		/// </summary>
		protected static readonly string var_j2_3f_16_5_var = "CBCKSFZZZ";
		protected static readonly string var_j2_3f_17_5_var = "QTDQG";
		protected static readonly string var_j2_3f_18_5_var = "QTDQGJ_QY";
		protected static readonly string var_j2_3f_19_5_var = "QTDQJ";
		protected static readonly string var_j2_3f_20_5_var = "QTDQJ_QY";
		protected static readonly string var_j2_3f_21_5_var = "GJJYBZB";
		protected static readonly string var_j2_3f_22_5_var = "GJJYBZB_QY";
		protected static readonly string var_j2_3f_23_5_var = "GJJYZJG";
		protected static readonly string var_j2_3f_24_5_var = "GJJYZJG_QY";
		protected static readonly string var_j2_3f_25_5_var = "CB_DJQDYXM";
		/// <summary>
		/// 26 to 41 follow the j1_3 _1 names for 31 to 46, five lower.
		/// </summary>
		protected static readonly string var_j2_3f_26_5_var = "HW_FHJXYQYZJ";
		protected static readonly string var_j2_3f_27_5_var = "HW_YFPCBDJV";
		protected static readonly string var_j2_3f_28_5_var = "GLKHTZHGZWQYZJ";
		protected static readonly string var_j2_3f_29_5_var = "PGCLBD";
		protected static readonly string var_j2_3f_30_5_var = "SCCSMX";
		protected static readonly string var_j2_3f_31_5_var = "GNDQXTCS";
		protected static readonly string var_j2_3f_32_5_var = "SBCCSSY";
		protected static readonly string var_j2_3f_33_5_var = "GJCSMX";
		protected static readonly string var_j2_3f_34_5_var = "GJJYZSGZWQY";
		protected static readonly string var_j2_3f_35_5_var = "SYCSYYSM";
		protected static readonly string var_j2_3f_36_5_var = "BB_STXM";
		protected static readonly string var_j2_3f_37_5_var = "XXTYZDCSJSDS";
		protected static readonly string var_j2_3f_38_5_var = "SJYYCSMX";
		protected static readonly string var_j2_3f_39_5_var = "YWCSYFHT";
		protected static readonly string var_j2_3f_40_5_var = "YWCSHZJJ";
		protected static readonly string var_j2_3f_41_5_var = "BYSRSRC";
		/// <summary>
		/// SB_YBF here, where j1_3f2 _5 uses SB_YBFJE at the head of the same SB run.
		/// </summary>
		protected static readonly string var_j2_3f_42_5_var = "SB_YBF";
		protected static readonly string var_j2_3f_43_5_var = "SB_ZFSGFJE";
		protected static readonly string var_j2_3f_44_5_var = "SB_SGZ";
		protected static readonly string var_j2_3f_45_5_var = "SBXGSB";
		protected static readonly string var_j2_3f_46_5_var = "RCLSZB";
		protected static readonly string var_j2_3f_47_5_var = "RCLSKHXGZB";
		protected static readonly string var_j2_3f_48_5_var = "RCLSKHKTZB";
		protected static readonly string var_j2_3f_49_5_var = "RCLSKHDWZB";
		protected static readonly string var_j2_3f_50_5_var = "RCLSKHBMSD";
		/// <summary>
		/// From ZBFZ at 51, each name is the j1_3f2 _5 name numbered 39 lower, through QCOYJFEJ at
		/// 73. 71 has no field, where f2 _5 has EPLJYMB at 32.
		/// </summary>
		protected static readonly string var_j2_3f_51_5_var = "ZBFZ";
		protected static readonly string var_j2_3f_52_5_var = "ZBRLFZ";
		protected static readonly string var_j2_3f_53_5_var = "JSSBJDZB";
		protected static readonly string var_j2_3f_54_5_var = "ZJJFZB";
		protected static readonly string var_j2_3f_55_5_var = "KJJFZB";
		protected static readonly string var_j2_3f_56_5_var = "SJSR";
		protected static readonly string var_j2_3f_57_5_var = "JSDXS";
		protected static readonly string var_j2_3f_58_5_var = "JSJCXS";
		protected static readonly string var_j2_3f_59_5_var = "ZJSR";
		protected static readonly string var_j2_3f_60_5_var = "ZFSR";
		protected static readonly string var_j2_3f_61_5_var = "SYCSYFFYRS";
		protected static readonly string var_j2_3f_62_5_var = "GYSR";
		protected static readonly string var_j2_3f_63_5_var = "CGSR";
		protected static readonly string var_j2_3f_64_5_var = "CSGNSXSRHJ";
		protected static readonly string var_j2_3f_65_5_var = "RJSR";
		protected static readonly string var_j2_3f_66_5_var = "HGSR";
		protected static readonly string var_j2_3f_67_5_var = "SBCCSZJZ";
		protected static readonly string var_j2_3f_68_5_var = "QKCBCSZZTS";
		protected static readonly string var_j2_3f_69_5_var = "SBCCSYSTZS";
		protected static readonly string var_j2_3f_70_5_var = "CYQBKJZXCSSBS";
		protected static readonly string var_j2_3f_72_5_var = "DZASRZ";
		protected static readonly string var_j2_3f_73_5_var = "QCOYJFEJ";
		/// <summary>
		/// QCOYJFCED has no counterpart in j1_3f2 _5. QTCS at 75 is f2 _5 35, forty lower, one step
		/// off the offset of the names before it.
		/// </summary>
		protected static readonly string var_j2_3f_74_5_var = "QCOYJFCED";
		protected static readonly string var_j2_3f_75_5_var = "QTCS";
		protected static readonly string var_j2_3f_77_5_var = "QZLQTCSKHF";
		protected static readonly string var_j2_3f_78_5_var = "DXSJSCJFFMSR";
		protected static readonly string var_j2_3f_79_5_var = "JSJCXSXM";
		/// <summary>
		/// ZZLQTCSKHF at 80 and QZLQTCSKHF at 77 differ only in their first letter.
		/// </summary>
		protected static readonly string var_j2_3f_80_5_var = "ZZLQTCSKHF";
		protected static readonly string var_j2_3f_81_5_var = "DXSXSJSCJFFMSR";
		/// <summary>
		/// ZZSR appears in no other field in the class.
		/// </summary>
		protected static readonly string var_j2_3f_82_5_var = "ZZSR";
		protected static readonly string var_j2_3f_83_5_var = "BDSJSCJFFMSR";
		protected static readonly string var_j2_3f_85_5_var = "SBFMZLFMSR";
		protected static readonly string var_j2_3f_86_5_var = "CLBJSCSDXMSR";
		protected static readonly string var_j2_3f_87_5_var = "JSSBHTSR";
		protected static readonly string var_j2_3f_89_5_var = "QTDWWHTCYTSXMSR";
		protected static readonly string var_j2_3f_90_5_var = "ZLWHTYCTSXMSR";
		/// <summary>
		/// FZ at 91 is also j2_3 _6 90, and D1 and D2 follow at 92 and 93.
		/// </summary>
		protected static readonly string var_j2_3f_91_5_var = "FZ";
		protected static readonly string var_j2_3f_92_5_var = "D1";
		protected static readonly string var_j2_3f_93_5_var = "D2";
		protected static readonly string var_j2_3f_94_5_var = "PGSR";
		protected static readonly string var_j2_3f_95_5_var = "JSJCXSPGSR";
		protected static readonly string var_j2_3f_96_5_var = "WKJZXCSXM";
		/// <summary>
		/// KYY at 97 appears in no other field.
		/// </summary>
		protected static readonly string var_j2_3f_97_5_var = "KYY";
		/// <summary>
		/// The last field in the class. CGKZZX repeats var_j1_2_23_1_var and var_j1_2f2_5_1_var, so
		/// fields in the j1_2, j1_2f2 and j2_3f groups all hold this one column name.
		/// </summary>
		protected static readonly string var_j2_3f_98_5_var = "CGKZZX";
		#endregion
	}
}
