/*
 * Builds the z4a indicator tables for one region in two series: a plain series (entries in
 * ZbbuildinfoZ, sized by IndicatorCount) and an f-suffixed series (entries in ZbbuildinfoZF, sized
 * by IndicatorFormulaCount). Each finished DataTable is stored in DataSave under a key of the form
 * table$level. GetZBData_ex first loads four source tables into DJDataTable through
 * ZbDataAccess.SelectDJB. For each entry it then either computes rows from those sources, with
 * CreateDataZ or CreateDataZF feeding the row-vector builders into Addrow and AddByrow, or passes
 * a list of earlier keys to CreateDataByAdd. The two final methods swap in higher-level entries
 * and build them the same way; they do not create DataSave, but add to the dictionary GetZBData_ex
 * creates.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
namespace Beldevo.Module2015.Indicators
{
	/// <summary>
	/// Derives from ZBBase and works on state declared there: DataSave, DJDataTable, the j1_3 and
	/// j2_3 table fields and their name fields, RegionCode, Conn and ZbDataAccess. Only the entry
	/// configuration and the row and column layout of the z4a tables are defined here.
	/// </summary>
	public class Indicator4ABuilder : ZBBase
	{
		/// <summary>
		/// Used only by GetZBData_ex, to record an exception before that method returns false.
		/// </summary>
		private ILog log = LogManager.GetLogger(typeof(Indicator4ABuilder));
		/// <summary>
		/// Passes all seven arguments unchanged to ZBBase, then fills both entry dictionaries. Keys
		/// take the form table$level, where the level is 1, 2 or the combined level 0. The same
		/// text form appears in the key lists and in the DataSave keys written later, so these
		/// strings must match exactly.
		/// </summary>
		public Indicator4ABuilder(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef) : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
		{
			this.IndicatorCode = "z4a";
			this.ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
			// Directly computed entries: each pairs a table and a level with one ZBBase.lsgxdm
			// relation code and the flag true. z4a_3 exists only at level 2, so there is no
			// z4a_3$1 or z4a_3$0 entry, and the level-1 aggregates built later list only z4a_1 and
			// z4a_2.
			this.ZbbuildinfoZ.Add("z4a_1_1$1", new ZBInfodetial("z4a_1_1", "1", ZBBase.lsgxdm11, true));
			this.ZbbuildinfoZ.Add("z4a_1_1$2", new ZBInfodetial("z4a_1_1", "2", ZBBase.lsgxdm21, true));
			this.ZbbuildinfoZ.Add("z4a_1_2$1", new ZBInfodetial("z4a_1_2", "1", ZBBase.lsgxdm12, true));
			this.ZbbuildinfoZ.Add("z4a_1_2$2", new ZBInfodetial("z4a_1_2", "2", ZBBase.lsgxdm22, true));
			this.ZbbuildinfoZ.Add("z4a_2$1", new ZBInfodetial("z4a_2", "1", ZBBase.lsgxdm14, true));
			this.ZbbuildinfoZ.Add("z4a_2$2", new ZBInfodetial("z4a_2", "2", ZBBase.lsgxdm24, true));
			this.ZbbuildinfoZ.Add("z4a_3$2", new ZBInfodetial("z4a_3", "2", ZBBase.lsgxdm25, true));
			// The $0 entries are given a list of other keys and the flag false, so GetZBData_ex
			// passes them to CreateDataByAdd. Each is added after the $1 and $2 entries it lists.
			// z4a_1_2$0 is not created here; it is added in the final methods instead.
			List<string> list = new List<string>();
			list.Add("z4a_1_1$2");
			list.Add("z4a_1_1$1");
			this.ZbbuildinfoZ.Add("z4a_1_1$0", new ZBInfodetial("z4a_1_1", "0", list, false));
			list.Clear();
			list.Add("z4a_2$2");
			list.Add("z4a_2$1");
			this.ZbbuildinfoZ.Add("z4a_2$0", new ZBInfodetial("z4a_2", "0", list, false));
			list.Clear();
			// The f series mirrors the plain series, with an f before the '$' and the same
			// relation code for each table and level. These entries are sized by
			// IndicatorFormulaCount and computed by CreateDataZF rather than CreateDataZ.
			this.ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
			this.ZbbuildinfoZF.Add("z4a_1_1f$1", new ZBInfodetial("z4a_1_1f", "1", ZBBase.lsgxdm11, true));
			this.ZbbuildinfoZF.Add("z4a_1_1f$2", new ZBInfodetial("z4a_1_1f", "2", ZBBase.lsgxdm21, true));
			this.ZbbuildinfoZF.Add("z4a_1_2f$1", new ZBInfodetial("z4a_1_2f", "1", ZBBase.lsgxdm12, true));
			this.ZbbuildinfoZF.Add("z4a_1_2f$2", new ZBInfodetial("z4a_1_2f", "2", ZBBase.lsgxdm22, true));
			this.ZbbuildinfoZF.Add("z4a_2f$1", new ZBInfodetial("z4a_2f", "1", ZBBase.lsgxdm14, true));
			this.ZbbuildinfoZF.Add("z4a_2f$2", new ZBInfodetial("z4a_2f", "2", ZBBase.lsgxdm24, true));
			this.ZbbuildinfoZF.Add("z4a_3f$2", new ZBInfodetial("z4a_3f", "2", ZBBase.lsgxdm25, true));
			list.Add("z4a_1_1f$2");
			list.Add("z4a_1_1f$1");
			this.ZbbuildinfoZF.Add("z4a_1_1f$0", new ZBInfodetial("z4a_1_1f", "0", list, false));
			list.Clear();
			list.Add("z4a_2f$2");
			list.Add("z4a_2f$1");
			this.ZbbuildinfoZF.Add("z4a_2f$0", new ZBInfodetial("z4a_2f", "0", list, false));
			list.Clear();
		}
		/// <summary>
		/// Loads the source tables, then walks the plain entries and then the f entries, creating
		/// one table per entry and storing it in a new DataSave. Any failing step returns false at
		/// once, which leaves DataSave partly filled. Any exception is logged and also becomes
		/// false, so callers only ever see the boolean.
		/// </summary>
		protected override bool GetZBData_ex()
		{
			bool result;
			try
			{
				// GetJBDJData has no path that returns false. A failed load therefore shows up as
				// an exception that reaches the catch below, not through this check.
				if (!this.GetJBDJData())
				{
					result = false;
					return result;
				}
				// A new dictionary replaces any earlier DataSave. Running this method again
				// discards every table from a previous run, including the tables the final methods
				// added.
				this.DataSave = new Dictionary<string, DataTable>();
				foreach (string current in this.ZbbuildinfoZ.Keys)
				{
					DataTable dataTable = null;
					// CreateTable is called for every entry, whichever way the entry is filled
					// afterwards, and receives IndicatorCount as the size for the plain series.
					if (!this.CreateTable(this.ZbbuildinfoZ[current].Tablenamedetial, this.IndicatorCount, out dataTable))
					{
						result = false;
						return result;
					}
					// Buildway picks the path. When it is true, rows are computed from the loaded
					// source tables using the entry's RelationCode. When it is false, the keys
					// listed in Addtablename are handed to CreateDataByAdd.
					if (this.ZbbuildinfoZ[current].Buildway)
					{
						if (!this.CreateDataZ(this.ZbbuildinfoZ[current].Tablenamedetial, this.ZbbuildinfoZ[current].LevelCode, this.IndicatorCount, this.ZbbuildinfoZ[current].RelationCode, ref dataTable))
						{
							result = false;
							return result;
						}
					}
					else
					{
						if (!this.CreateDataByAdd(this.ZbbuildinfoZ[current].Tablenamedetial, this.ZbbuildinfoZ[current].LevelCode, this.IndicatorCount, this.ZbbuildinfoZ[current].Addtablename, ref dataTable))
						{
							result = false;
							return result;
						}
					}
					// A null table is treated as failure, so DataSave never receives a null value.
					if (dataTable == null)
					{
						result = false;
						return result;
					}
					// The stored key is the table name, then '$', then the level code; for
					// example, z4a_1_1 with level 2 gives z4a_1_1$2, the same text used in the key
					// lists. Dictionary.Add throws on a repeated key, and the catch below turns
					// that into false.
					this.DataSave.Add(this.ZbbuildinfoZ[current].Tablenamedetial + '$' + this.ZbbuildinfoZ[current].LevelCode, dataTable);
				}
				// Same sequence for the f entries, using IndicatorFormulaCount and CreateDataZF.
				// Their keys carry an f before the '$', so they never collide with plain keys in
				// DataSave.
				foreach (string current2 in this.ZbbuildinfoZF.Keys)
				{
					DataTable dataTable2 = null;
					if (!this.CreateTable(this.ZbbuildinfoZF[current2].Tablenamedetial, this.IndicatorFormulaCount, out dataTable2))
					{
						result = false;
						return result;
					}
					if (this.ZbbuildinfoZF[current2].Buildway)
					{
						if (!this.CreateDataZF(this.ZbbuildinfoZF[current2].Tablenamedetial, this.ZbbuildinfoZF[current2].LevelCode, this.IndicatorFormulaCount, this.ZbbuildinfoZF[current2].RelationCode, ref dataTable2))
						{
							result = false;
							return result;
						}
					}
					else
					{
						if (!this.CreateDataByAdd(this.ZbbuildinfoZF[current2].Tablenamedetial, this.ZbbuildinfoZF[current2].LevelCode, this.IndicatorFormulaCount, this.ZbbuildinfoZF[current2].Addtablename, ref dataTable2))
						{
							result = false;
							return result;
						}
					}
					if (dataTable2 == null)
					{
						result = false;
						return result;
					}
					this.DataSave.Add(this.ZbbuildinfoZF[current2].Tablenamedetial + '$' + this.ZbbuildinfoZF[current2].LevelCode, dataTable2);
				}
				result = true;
			}
			catch (Exception ex)
			{
				// The whole build is reported as one failure; which entry failed can only be seen
				// from the logged exception.
				this.log.Error("获取综4A表数据出现错误", ex);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Reads four source tables for RegionCode over Conn and registers each one in DJDataTable
		/// under its name field, where the row-vector builders look them up. j1_3 and j1_3f2 feed
		/// CreateDataGaoXiaobylsgxdm_xxlbdm, while j2_3 and j2_3f feed the other two builders.
		/// Dictionary.Add throws if two name fields hold the same text. A null result is stored as
		/// it is, and the builders check for null before selecting.
		/// </summary>
		private bool GetJBDJData()
		{
			this.j1_3table = this.ZbDataAccess.SelectDJB(this.j1_3djname, this.RegionCode, this.Conn);
			this.j1_3f2table = this.ZbDataAccess.SelectDJB(this.j1_3f2dj_z4name, this.RegionCode, this.Conn);
			this.j2_3table = this.ZbDataAccess.SelectDJB(this.j2_3djname, this.RegionCode, this.Conn);
			this.j2_3ftable = this.ZbDataAccess.SelectDJB(this.j2_3fdj_z4name, this.RegionCode, this.Conn);
			this.DJDataTable = new Dictionary<string, DataTable>();
			this.DJDataTable.Add(this.j1_3djname, this.j1_3table);
			this.DJDataTable.Add(this.j1_3f2dj_z4name, this.j1_3f2table);
			this.DJDataTable.Add(this.j2_3djname, this.j2_3table);
			this.DJDataTable.Add(this.j2_3fdj_z4name, this.j2_3ftable);
			return true;
		}
		/// <summary>
		/// Fills one plain table for one level. Rows 4 to 7 come from the j1_3 sources and rows 9
		/// to 32 from the j2_3 sources. Each row is filtered by the relation code plus one or more
		/// ZBBase.xxlbdm codes, and some rows add the cxfldmnot11 term. Subtotal rows are then
		/// filled with AddByrow. The method always returns true; failures surface only as
		/// exceptions.
		/// </summary>
		private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
		{
			// Addrow receives the computed vector, the level code and the target row number. Codes
			// joined with ZBBase.OrOperator, as in row 5, go into a single bracketed filter term.
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
			// Row 6 repeats the xxlbdm113 term that row 5 already includes. Row 6 is not listed in
			// any AddByrow call below, so it stays out of the subtotals.
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
			// Rows 11, 17, 19, 23 and 29 add the cxfldmnot11 term to the code of the row just
			// before them. None of these rows, and not row 6 either, appears in an AddByrow list.
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31);
			// Only z4a_1_2 builds row 32 through CreateDataQita, which also receives the level
			// code. Every other table fills row 32 from the plain j2_3 builder with no extra term.
			if (name == "z4a_1_2")
			{
				this.Addrow(ref dt, this.CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
			}
			else
			{
				this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
			}
			// Each AddByrow call names a target row and its source rows. The rows later reused as
			// sources (3, 15, 8, 14, 21, 25 and 2) all appear as targets in earlier calls, and row
			// 1 comes last. Keep that order when adding rows.
			List<int> list = new List<int>();
			list.Add(4);
			list.Add(5);
			this.AddByrow(ref dt, 3, lsjbdm, list);
			list.Clear();
			list.Add(16);
			list.Add(18);
			this.AddByrow(ref dt, 15, lsjbdm, list);
			list.Clear();
			list.Add(3);
			list.Add(7);
			this.AddByrow(ref dt, 2, lsjbdm, list);
			list.Clear();
			list.Add(9);
			list.Add(10);
			list.Add(12);
			list.Add(13);
			this.AddByrow(ref dt, 8, lsjbdm, list);
			list.Clear();
			list.Add(15);
			list.Add(20);
			this.AddByrow(ref dt, 14, lsjbdm, list);
			list.Clear();
			list.Add(22);
			list.Add(24);
			this.AddByrow(ref dt, 21, lsjbdm, list);
			list.Clear();
			list.Add(26);
			list.Add(27);
			this.AddByrow(ref dt, 25, lsjbdm, list);
			list.Clear();
			list.Add(2);
			list.Add(8);
			list.Add(14);
			list.Add(21);
			list.Add(25);
			list.Add(28);
			list.Add(30);
			list.Add(31);
			list.Add(32);
			this.AddByrow(ref dt, 1, lsjbdm, list);
			list.Clear();
			list = null;
			return true;
		}
		/// <summary>
		/// The formula-table counterpart of CreateDataZ, with a tighter layout. Rows 10 to 26 come
		/// from the j2_3 sources. Codes xxlbdm71 and xxlbdm72 share row 23. xxlbdm42, 62, 91 and 92
		/// share row 26 with the 93x and 941 codes. Row 9 becomes a subtotal here, whereas in
		/// CreateDataZ row 9 holds xxlbdm21.
		/// </summary>
		private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
		{
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
			this.Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71 + ZBBase.OrOperator + ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 23);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
			this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);
			// As in CreateDataZ, only z4a_1_2f goes through CreateDataQita. Here string.Empty is
			// passed as the level argument, so neither level branch inside CreateDataQita runs,
			// and row 26 equals what the plain j2_3 builder returns.
			if (name == "z4a_1_2f")
			{
				this.Addrow(ref dt, this.CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
			}
			else
			{
				this.Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
			}
			// Subtotal order: rows 3 and 9 are filled before rows 2 and 8 use them, and row 17
			// before row 1. Row 18 collects the cxfldmnot11 rows 20 and 22 but is not part of row
			// 1. Rows 6, 12, 16 and 25 are in no list.
			List<int> list = new List<int>();
			list.Add(4);
			list.Add(5);
			this.AddByrow(ref dt, 3, lsjbdm, list);
			list.Clear();
			list.Add(10);
			list.Add(11);
			list.Add(13);
			list.Add(14);
			this.AddByrow(ref dt, 9, lsjbdm, list);
			list.Clear();
			list.Add(3);
			list.Add(7);
			this.AddByrow(ref dt, 2, lsjbdm, list);
			list.Clear();
			list.Add(9);
			list.Add(15);
			this.AddByrow(ref dt, 8, lsjbdm, list);
			list.Clear();
			list.Add(19);
			list.Add(21);
			list.Add(23);
			this.AddByrow(ref dt, 17, lsjbdm, list);
			list.Clear();
			list.Add(20);
			list.Add(22);
			this.AddByrow(ref dt, 18, lsjbdm, list);
			list.Clear();
			list.Add(2);
			list.Add(8);
			list.Add(17);
			list.Add(24);
			list.Add(26);
			this.AddByrow(ref dt, 1, lsjbdm, list);
			list.Clear();
			list = null;
			return true;
		}
		/// <summary>
		/// Returns a vector of number+1 values, with index 0 unused, for one relation code and one
		/// code term. It sums the matching rows of the j1_3 and j1_3f2 tables. The two codes are
		/// wrapped in ZBBase.leftbra and rightbra, joined by ZBBase.and, and passed to
		/// DataTable.Select, which throws if the result is not a valid filter. Indices up to 84 are
		/// written once a row matches, so number must be at least 84.
		/// </summary>
		private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
		{
			string text = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
			double[] array = new double[number + 1];
			DataRow dataRow = null;
			// Each source is read on its own, so one table can be present while the other is
			// missing.
			if (this.DJDataTable[this.j1_3djname] != null)
			{
				DataRow[] rows = this.DJDataTable[this.j1_3djname].Select(text);
				dataRow = this.SumDataRow(rows);
			}
			DataRow dataRow2 = null;
			if (this.DJDataTable[this.j1_3f2dj_z4name] != null)
			{
				DataRow[] rows2 = this.DJDataTable[this.j1_3f2dj_z4name].Select(text);
				dataRow2 = this.SumDataRow(rows2);
			}
			// When neither source is present, an all-zero vector is returned, totals included.
			// When only one is present, GetRowData is still called for the other, null, row.
			if (dataRow == null && dataRow2 == null)
			{
				return array;
			}
			// Up to index 24, index i reads column i from both sources. After that the mapping
			// shifts: index 26 reads column 25 and index 41 reads column 39. Indices 25, 40, 42 to
			// 44, 56, 57 and 65 are never assigned, so they stay zero.
			array[4] = base.GetRowData(dataRow, ZBBase.var_j1_3_4_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_4_2_var);
			array[5] = base.GetRowData(dataRow, ZBBase.var_j1_3_5_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_5_2_var);
			array[6] = base.GetRowData(dataRow, ZBBase.var_j1_3_6_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_6_2_var);
			array[7] = base.GetRowData(dataRow, ZBBase.var_j1_3_7_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_7_2_var);
			array[8] = base.GetRowData(dataRow, ZBBase.var_j1_3_8_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_8_2_var);
			array[9] = base.GetRowData(dataRow, ZBBase.var_j1_3_9_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_9_2_var);
			array[10] = base.GetRowData(dataRow, ZBBase.var_j1_3_10_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_10_2_var);
			array[11] = base.GetRowData(dataRow, ZBBase.var_j1_3_11_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_11_2_var);
			array[13] = base.GetRowData(dataRow, ZBBase.var_j1_3_13_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_13_2_var);
			array[14] = base.GetRowData(dataRow, ZBBase.var_j1_3_14_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_14_2_var);
			array[15] = base.GetRowData(dataRow, ZBBase.var_j1_3_15_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_15_2_var);
			array[16] = base.GetRowData(dataRow, ZBBase.var_j1_3_16_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_16_2_var);
			array[17] = base.GetRowData(dataRow, ZBBase.var_j1_3_17_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_17_2_var);
			array[18] = base.GetRowData(dataRow, ZBBase.var_j1_3_18_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_18_2_var);
			array[19] = base.GetRowData(dataRow, ZBBase.var_j1_3_19_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_19_2_var);
			array[20] = base.GetRowData(dataRow, ZBBase.var_j1_3_20_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_20_2_var);
			array[21] = base.GetRowData(dataRow, ZBBase.var_j1_3_21_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_21_2_var);
			array[22] = base.GetRowData(dataRow, ZBBase.var_j1_3_22_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_22_2_var);
			array[23] = base.GetRowData(dataRow, ZBBase.var_j1_3_23_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_23_2_var);
			array[24] = base.GetRowData(dataRow, ZBBase.var_j1_3_24_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_24_2_var);
			array[26] = base.GetRowData(dataRow, ZBBase.var_j1_3_25_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_25_2_var);
			array[27] = base.GetRowData(dataRow, ZBBase.var_j1_3_26_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_26_2_var);
			array[28] = base.GetRowData(dataRow, ZBBase.var_j1_3_27_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_27_2_var);
			array[29] = base.GetRowData(dataRow, ZBBase.var_j1_3_28_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_28_2_var);
			array[30] = base.GetRowData(dataRow, ZBBase.var_j1_3_29_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_29_2_var);
			array[32] = base.GetRowData(dataRow, ZBBase.var_j1_3_31_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_31_2_var);
			array[33] = base.GetRowData(dataRow, ZBBase.var_j1_3_32_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_32_2_var);
			array[34] = base.GetRowData(dataRow, ZBBase.var_j1_3_33_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_33_2_var);
			array[35] = base.GetRowData(dataRow, ZBBase.var_j1_3_34_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_34_2_var);
			array[36] = base.GetRowData(dataRow, ZBBase.var_j1_3_35_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_35_2_var);
			array[37] = base.GetRowData(dataRow, ZBBase.var_j1_3_36_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_36_2_var);
			array[38] = base.GetRowData(dataRow, ZBBase.var_j1_3_37_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_37_2_var);
			array[39] = base.GetRowData(dataRow, ZBBase.var_j1_3_38_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_38_2_var);
			array[41] = base.GetRowData(dataRow, ZBBase.var_j1_3_39_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_39_2_var);
			array[45] = base.GetRowData(dataRow, ZBBase.var_j1_3_40_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_40_2_var);
			array[46] = base.GetRowData(dataRow, ZBBase.var_j1_3_41_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_41_2_var);
			array[47] = base.GetRowData(dataRow, ZBBase.var_j1_3_42_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_42_2_var);
			array[48] = base.GetRowData(dataRow, ZBBase.var_j1_3_43_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_43_2_var);
			array[49] = base.GetRowData(dataRow, ZBBase.var_j1_3_44_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_44_2_var);
			array[50] = base.GetRowData(dataRow, ZBBase.var_j1_3_45_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_45_2_var);
			array[51] = base.GetRowData(dataRow, ZBBase.var_j1_3_46_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_46_2_var);
			array[52] = base.GetRowData(dataRow, ZBBase.var_j1_3_47_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_47_2_var);
			array[53] = base.GetRowData(dataRow, ZBBase.var_j1_3_48_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_48_2_var);
			array[54] = base.GetRowData(dataRow, ZBBase.var_j1_3_49_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_49_2_var);
			array[55] = base.GetRowData(dataRow, ZBBase.var_j1_3_50_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_50_2_var);
			array[58] = base.GetRowData(dataRow, ZBBase.var_j1_3_51_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_51_2_var);
			array[59] = base.GetRowData(dataRow, ZBBase.var_j1_3_52_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_52_2_var);
			array[60] = base.GetRowData(dataRow, ZBBase.var_j1_3_53_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_53_2_var);
			array[61] = base.GetRowData(dataRow, ZBBase.var_j1_3_54_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_54_2_var);
			array[62] = base.GetRowData(dataRow, ZBBase.var_j1_3_55_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_55_2_var);
			array[63] = base.GetRowData(dataRow, ZBBase.var_j1_3_56_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_56_2_var);
			array[64] = base.GetRowData(dataRow, ZBBase.var_j1_3_57_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_57_2_var);
			array[66] = base.GetRowData(dataRow, ZBBase.var_j1_3_58_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_58_2_var);
			// Index 67 is a difference taken inside each source, column 59 minus column 62, and
			// the two differences are added. For example, 10 and 3 in j1_3 with 4 and 1 in j1_3f2
			// give (10 - 3) + (4 - 1) = 10.
			array[67] = base.GetRowData(dataRow, ZBBase.var_j1_3_59_3_var) - base.GetRowData(dataRow, ZBBase.var_j1_3_62_3_var) + (base.GetRowData(dataRow2, ZBBase.var_j1_3f2_59_2_var) - base.GetRowData(dataRow2, ZBBase.var_j1_3f2_62_2_var));
			array[68] = base.GetRowData(dataRow, ZBBase.var_j1_3_60_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_60_2_var);
			array[69] = base.GetRowData(dataRow, ZBBase.var_j1_3_61_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_61_2_var);
			array[72] = base.GetRowData(dataRow, ZBBase.var_j1_3_65_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_65_2_var);
			array[73] = base.GetRowData(dataRow, ZBBase.var_j1_3_66_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_66_2_var);
			array[74] = base.GetRowData(dataRow, ZBBase.var_j1_3_68_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_68_2_var);
			array[75] = base.GetRowData(dataRow, ZBBase.var_j1_3_69_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_69_2_var);
			array[76] = base.GetRowData(dataRow, ZBBase.var_j1_3_70_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_70_2_var);
			array[77] = base.GetRowData(dataRow, ZBBase.var_j1_3_71_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_71_2_var);
			array[78] = base.GetRowData(dataRow, ZBBase.var_j1_3_72_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_72_2_var);
			// Indices 80 and 81 read columns 64 and 67, out of step with their neighbours. From
			// index 83 on, the two sources also read different columns: 77 and 78 from j1_3, but
			// 74 and 75 from j1_3f2.
			array[80] = base.GetRowData(dataRow, ZBBase.var_j1_3_64_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_64_2_var);
			array[81] = base.GetRowData(dataRow, ZBBase.var_j1_3_67_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_67_2_var);
			array[82] = base.GetRowData(dataRow, ZBBase.var_j1_3_73_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_73_2_var);
			array[83] = base.GetRowData(dataRow, ZBBase.var_j1_3_77_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_74_2_var);
			array[84] = base.GetRowData(dataRow, ZBBase.var_j1_3_78_3_var) + base.GetRowData(dataRow2, ZBBase.var_j1_3f2_75_2_var);
			// The totals run after all data indices are set, and in dependency order: 71 and 79
			// before 70, then 3, 12, 31 and 70 before 2, and 2 before 1. For example, 72 to 77 all
			// equal to 1 give 71 = 6; with 80 = 2 and 81 = 3, 79 = 5 and 70 = 11.
			array[3] = array[4] + array[5] + array[6] + array[7] + array[8] + array[9] + array[10];
			// Some filled indices are left out of every total: 11, 21 to 24, 47, 48, 53, 68, 69,
			// 78 and 84.
			array[12] = array[13] + array[14] + array[15] + array[16] + array[17] + array[18] + array[19] + array[20] + array[26] + array[27] + array[28] + array[29] + array[30];
			array[31] = array[32] + array[33] + array[34] + array[35] + array[36] + array[37] + array[38] + array[39] + array[41] + array[45] + array[46] + array[49] + array[50] + array[51] + array[52] + array[54] + array[55] + array[58] + array[59] + array[60] + array[61] + array[62] + array[63] + array[64] + array[66] + array[67];
			array[71] = array[72] + array[73] + array[74] + array[75] + array[76] + array[77];
			array[79] = array[80] + array[81];
			array[70] = array[71] + array[79];
			array[2] = array[3] + array[12] + array[31] + array[70] + array[82];
			array[1] = array[2] + array[83];
			return array;
		}
		/// <summary>
		/// Builds the same kind of vector from the j2_3 and j2_3f tables. When cxfldm is not empty,
		/// a third bracketed term is added with ZBBase.and, which narrows the match. Otherwise the
		/// filter has the same two terms as in the j1_3 builder. With neither source present, all
		/// zeros are returned.
		/// </summary>
		private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
		{
			string text = string.Empty;
			if (cxfldm != string.Empty)
			{
				text = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
			}
			else
			{
				text = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
			}
			double[] array = new double[number + 1];
			DataRow dataRow = null;
			if (this.DJDataTable[this.j2_3djname] != null)
			{
				DataRow[] rows = this.DJDataTable[this.j2_3djname].Select(text);
				dataRow = this.SumDataRow(rows);
			}
			DataRow dataRow2 = null;
			if (this.DJDataTable[this.j2_3fdj_z4name] != null)
			{
				DataRow[] rows2 = this.DJDataTable[this.j2_3fdj_z4name].Select(text);
				dataRow2 = this.SumDataRow(rows2);
			}
			if (dataRow == null && dataRow2 == null)
			{
				return array;
			}
			// Here index i reads column i up to 23, index 25 reads column 24, and indices 32 to 52
			// read columns 31 to 51 with no gap. Compared with the j1_3 builder, indices 40, 42 to
			// 44, 56, 57 and 65 are filled, while 24 and 53 stay zero.
			array[4] = base.GetRowData(dataRow, ZBBase.var_j2_3_4_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_4_2_var);
			array[5] = base.GetRowData(dataRow, ZBBase.var_j2_3_5_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_5_2_var);
			array[6] = base.GetRowData(dataRow, ZBBase.var_j2_3_6_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_6_2_var);
			array[7] = base.GetRowData(dataRow, ZBBase.var_j2_3_7_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_7_2_var);
			array[8] = base.GetRowData(dataRow, ZBBase.var_j2_3_8_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_8_2_var);
			array[9] = base.GetRowData(dataRow, ZBBase.var_j2_3_9_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_9_2_var);
			array[10] = base.GetRowData(dataRow, ZBBase.var_j2_3_10_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_10_2_var);
			array[11] = base.GetRowData(dataRow, ZBBase.var_j2_3_11_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_11_2_var);
			array[13] = base.GetRowData(dataRow, ZBBase.var_j2_3_13_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_13_2_var);
			array[14] = base.GetRowData(dataRow, ZBBase.var_j2_3_14_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_14_2_var);
			array[15] = base.GetRowData(dataRow, ZBBase.var_j2_3_15_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_15_2_var);
			array[16] = base.GetRowData(dataRow, ZBBase.var_j2_3_16_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_16_2_var);
			array[17] = base.GetRowData(dataRow, ZBBase.var_j2_3_17_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_17_2_var);
			array[18] = base.GetRowData(dataRow, ZBBase.var_j2_3_18_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_18_2_var);
			array[19] = base.GetRowData(dataRow, ZBBase.var_j2_3_19_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_19_2_var);
			array[20] = base.GetRowData(dataRow, ZBBase.var_j2_3_20_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_20_2_var);
			array[21] = base.GetRowData(dataRow, ZBBase.var_j2_3_21_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_21_2_var);
			array[22] = base.GetRowData(dataRow, ZBBase.var_j2_3_22_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_22_2_var);
			array[23] = base.GetRowData(dataRow, ZBBase.var_j2_3_23_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_23_2_var);
			array[25] = base.GetRowData(dataRow, ZBBase.var_j2_3_24_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_24_2_var);
			array[26] = base.GetRowData(dataRow, ZBBase.var_j2_3_25_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_25_2_var);
			array[27] = base.GetRowData(dataRow, ZBBase.var_j2_3_26_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_26_2_var);
			array[28] = base.GetRowData(dataRow, ZBBase.var_j2_3_27_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_27_2_var);
			array[29] = base.GetRowData(dataRow, ZBBase.var_j2_3_28_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_28_2_var);
			array[30] = base.GetRowData(dataRow, ZBBase.var_j2_3_29_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_29_2_var);
			array[32] = base.GetRowData(dataRow, ZBBase.var_j2_3_31_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_31_2_var);
			array[33] = base.GetRowData(dataRow, ZBBase.var_j2_3_32_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_32_2_var);
			array[34] = base.GetRowData(dataRow, ZBBase.var_j2_3_33_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_33_2_var);
			array[35] = base.GetRowData(dataRow, ZBBase.var_j2_3_34_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_34_2_var);
			array[36] = base.GetRowData(dataRow, ZBBase.var_j2_3_35_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_35_2_var);
			array[37] = base.GetRowData(dataRow, ZBBase.var_j2_3_36_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_36_2_var);
			array[38] = base.GetRowData(dataRow, ZBBase.var_j2_3_37_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_37_2_var);
			array[39] = base.GetRowData(dataRow, ZBBase.var_j2_3_38_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_38_2_var);
			array[40] = base.GetRowData(dataRow, ZBBase.var_j2_3_39_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_39_2_var);
			array[41] = base.GetRowData(dataRow, ZBBase.var_j2_3_40_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_40_2_var);
			array[42] = base.GetRowData(dataRow, ZBBase.var_j2_3_41_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_41_2_var);
			array[43] = base.GetRowData(dataRow, ZBBase.var_j2_3_42_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_42_2_var);
			array[44] = base.GetRowData(dataRow, ZBBase.var_j2_3_43_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_43_2_var);
			array[45] = base.GetRowData(dataRow, ZBBase.var_j2_3_44_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_44_2_var);
			array[46] = base.GetRowData(dataRow, ZBBase.var_j2_3_45_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_45_2_var);
			array[47] = base.GetRowData(dataRow, ZBBase.var_j2_3_46_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_46_2_var);
			array[48] = base.GetRowData(dataRow, ZBBase.var_j2_3_47_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_47_2_var);
			array[49] = base.GetRowData(dataRow, ZBBase.var_j2_3_48_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_48_2_var);
			array[50] = base.GetRowData(dataRow, ZBBase.var_j2_3_49_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_49_2_var);
			array[51] = base.GetRowData(dataRow, ZBBase.var_j2_3_50_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_50_2_var);
			array[52] = base.GetRowData(dataRow, ZBBase.var_j2_3_51_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_51_2_var);
			array[54] = base.GetRowData(dataRow, ZBBase.var_j2_3_52_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_52_2_var);
			array[55] = base.GetRowData(dataRow, ZBBase.var_j2_3_53_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_53_2_var);
			array[56] = base.GetRowData(dataRow, ZBBase.var_j2_3_54_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_54_2_var);
			array[57] = base.GetRowData(dataRow, ZBBase.var_j2_3_55_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_55_2_var);
			array[58] = base.GetRowData(dataRow, ZBBase.var_j2_3_56_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_56_2_var);
			array[59] = base.GetRowData(dataRow, ZBBase.var_j2_3_57_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_57_2_var);
			array[60] = base.GetRowData(dataRow, ZBBase.var_j2_3_58_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_58_2_var);
			array[61] = base.GetRowData(dataRow, ZBBase.var_j2_3_59_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_59_2_var);
			array[62] = base.GetRowData(dataRow, ZBBase.var_j2_3_60_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_60_2_var);
			array[63] = base.GetRowData(dataRow, ZBBase.var_j2_3_61_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_61_2_var);
			array[64] = base.GetRowData(dataRow, ZBBase.var_j2_3_62_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_62_2_var);
			array[65] = base.GetRowData(dataRow, ZBBase.var_j2_3_63_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_63_2_var);
			array[66] = base.GetRowData(dataRow, ZBBase.var_j2_3_64_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_64_2_var);
			// Index 67 is again a difference taken per source, this time column 65 minus column
			// 68. CreateDataQita reads the same four columns.
			array[67] = base.GetRowData(dataRow, ZBBase.var_j2_3_65_3_var) - base.GetRowData(dataRow, ZBBase.var_j2_3_68_3_var) + (base.GetRowData(dataRow2, ZBBase.var_j2_3f_65_2_var) - base.GetRowData(dataRow2, ZBBase.var_j2_3f_68_2_var));
			array[68] = base.GetRowData(dataRow, ZBBase.var_j2_3_66_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_66_2_var);
			array[69] = base.GetRowData(dataRow, ZBBase.var_j2_3_67_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_67_2_var);
			array[72] = base.GetRowData(dataRow, ZBBase.var_j2_3_71_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_71_2_var);
			array[73] = base.GetRowData(dataRow, ZBBase.var_j2_3_72_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_72_2_var);
			array[74] = base.GetRowData(dataRow, ZBBase.var_j2_3_74_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_74_2_var);
			array[75] = base.GetRowData(dataRow, ZBBase.var_j2_3_75_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_75_2_var);
			array[76] = base.GetRowData(dataRow, ZBBase.var_j2_3_76_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_76_2_var);
			array[77] = base.GetRowData(dataRow, ZBBase.var_j2_3_77_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_77_2_var);
			array[78] = base.GetRowData(dataRow, ZBBase.var_j2_3_78_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_78_2_var);
			// Indices 80 to 82 read columns 70, 73 and 79. Indices 83 and 84 read columns 83 and
			// 84 from j2_3, but columns 80 and 81 from j2_3f.
			array[80] = base.GetRowData(dataRow, ZBBase.var_j2_3_70_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_70_2_var);
			array[81] = base.GetRowData(dataRow, ZBBase.var_j2_3_73_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_73_2_var);
			array[82] = base.GetRowData(dataRow, ZBBase.var_j2_3_79_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_79_2_var);
			array[83] = base.GetRowData(dataRow, ZBBase.var_j2_3_83_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_80_2_var);
			array[84] = base.GetRowData(dataRow, ZBBase.var_j2_3_84_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_81_2_var);
			// The totals use the same index formulas as the j1_3 builder. The indices filled only
			// here (40, 42 to 44, 56, 57 and 65) lie outside these sums, as do 47, 48, 68 and 69.
			array[3] = array[4] + array[5] + array[6] + array[7] + array[8] + array[9] + array[10];
			array[12] = array[13] + array[14] + array[15] + array[16] + array[17] + array[18] + array[19] + array[20] + array[26] + array[27] + array[28] + array[29] + array[30];
			array[31] = array[32] + array[33] + array[34] + array[35] + array[36] + array[37] + array[38] + array[39] + array[41] + array[45] + array[46] + array[49] + array[50] + array[51] + array[52] + array[54] + array[55] + array[58] + array[59] + array[60] + array[61] + array[62] + array[63] + array[64] + array[66] + array[67];
			array[71] = array[72] + array[73] + array[74] + array[75] + array[76] + array[77];
			array[79] = array[80] + array[81];
			array[70] = array[71] + array[79];
			array[2] = array[3] + array[12] + array[31] + array[70] + array[82];
			array[1] = array[2] + array[83];
			return array;
		}
		/// <summary>
		/// Starts from the plain j2_3 vector with no cxfldm term. For z4a_1_2 or z4a_1_2f it then
		/// selects the same rows again, using the same two-term filter. At level code "1" or "2" it
		/// rewrites index 67; any other level code, including the string.Empty passed by
		/// CreateDataZF, leaves the vector as it was returned.
		/// </summary>
		private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
		{
			double[] array = this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
			if (name == "z4a_1_2" || name == "z4a_1_2f")
			{
				string text = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
				DataRow dataRow = null;
				if (this.DJDataTable[this.j2_3djname] != null)
				{
					DataRow[] rows = this.DJDataTable[this.j2_3djname].Select(text);
					dataRow = this.SumDataRow(rows);
				}
				DataRow dataRow2 = null;
				if (this.DJDataTable[this.j2_3fdj_z4name] != null)
				{
					DataRow[] rows2 = this.DJDataTable[this.j2_3fdj_z4name].Select(text);
					dataRow2 = this.SumDataRow(rows2);
				}
				// The two branches assign index 67 with the same expression: the four columns
				// carry the same signs as in the builder, written without the grouping
				// parentheses. Totals 31, 2 and 1 are not recomputed afterwards, so they keep the
				// sums formed inside CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm.
				if (lsjbdm == "1")
				{
					array[67] = base.GetRowData(dataRow, ZBBase.var_j2_3_65_3_var) - base.GetRowData(dataRow, ZBBase.var_j2_3_68_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_65_2_var) - base.GetRowData(dataRow2, ZBBase.var_j2_3f_68_2_var);
				}
				else
				{
					if (lsjbdm == "2")
					{
						array[67] = base.GetRowData(dataRow, ZBBase.var_j2_3_65_3_var) - base.GetRowData(dataRow, ZBBase.var_j2_3_68_3_var) + base.GetRowData(dataRow2, ZBBase.var_j2_3f_65_2_var) - base.GetRowData(dataRow2, ZBBase.var_j2_3f_68_2_var);
					}
				}
			}
			return array;
		}
		/// <summary>
		/// Replaces the configured entries with aggregate levels and builds every one of them with
		/// CreateDataByAdd. The lists form a hierarchy: z4a_1_2$0 from its two levels, z4a_1 per
		/// level from z4a_1_1 and z4a_1_2, z4a per level from its parts, and each $0 from $1 and
		/// $2. Each list names keys that GetZBData_ex or an earlier entry in this method wrote to
		/// DataSave.
		/// </summary>
		protected override bool GetZBDataFinal()
		{
			// Clearing empties only the entry dictionary. The tables built from those entries stay
			// in DataSave under the keys the lists below refer to.
			this.ZbbuildinfoZ.Clear();
			List<string> list = new List<string>();
			list.Add("z4a_1_2$2");
			list.Add("z4a_1_2$1");
			this.ZbbuildinfoZ.Add("z4a_1_2$0", new ZBInfodetial("z4a_1_2", "0", list, false));
			list.Clear();
			list.Add("z4a_1_1$2");
			list.Add("z4a_1_2$2");
			this.ZbbuildinfoZ.Add("z4a_1$2", new ZBInfodetial("z4a_1", "2", list, false));
			list.Clear();
			list.Add("z4a_1_1$1");
			list.Add("z4a_1_2$1");
			this.ZbbuildinfoZ.Add("z4a_1$1", new ZBInfodetial("z4a_1", "1", list, false));
			list.Clear();
			list.Add("z4a_1$1");
			list.Add("z4a_1$2");
			this.ZbbuildinfoZ.Add("z4a_1$0", new ZBInfodetial("z4a_1", "0", list, false));
			list.Clear();
			// z4a$2 lists z4a_3$2, but z4a$1 has no z4a_3 part, because only a level-2 entry
			// exists for z4a_3.
			list.Add("z4a_1$2");
			list.Add("z4a_2$2");
			list.Add("z4a_3$2");
			this.ZbbuildinfoZ.Add("z4a$2", new ZBInfodetial("z4a", "2", list, false));
			list.Clear();
			list.Add("z4a_1$1");
			list.Add("z4a_2$1");
			this.ZbbuildinfoZ.Add("z4a$1", new ZBInfodetial("z4a", "1", list, false));
			list.Clear();
			list.Add("z4a$1");
			list.Add("z4a$2");
			this.ZbbuildinfoZ.Add("z4a$0", new ZBInfodetial("z4a", "0", list, false));
			list.Clear();
			// There is no Buildway check here; every entry goes to CreateDataByAdd. With no
			// try/catch, an exception propagates to the caller. One example is DataSave.Add
			// failing when a second call finds z4a_1_2$0 already present.
			foreach (string current in this.ZbbuildinfoZ.Keys)
			{
				DataTable dataTable = null;
				if (!this.CreateTable(this.ZbbuildinfoZ[current].Tablenamedetial, this.IndicatorCount, out dataTable))
				{
					return false;
				}
				if (!this.CreateDataByAdd(this.ZbbuildinfoZ[current].Tablenamedetial, this.ZbbuildinfoZ[current].LevelCode, this.IndicatorCount, this.ZbbuildinfoZ[current].Addtablename, ref dataTable))
				{
					return false;
				}
				if (dataTable == null)
				{
					return false;
				}
				this.DataSave.Add(this.ZbbuildinfoZ[current].Tablenamedetial + '$' + this.ZbbuildinfoZ[current].LevelCode, dataTable);
			}
			// The f series repeats the same hierarchy, with the f suffix placed before the '$'.
			this.ZbbuildinfoZF.Clear();
			list.Add("z4a_1_2f$2");
			list.Add("z4a_1_2f$1");
			this.ZbbuildinfoZF.Add("z4a_1_2f$0", new ZBInfodetial("z4a_1_2f", "0", list, false));
			list.Clear();
			list.Add("z4a_1_1f$2");
			list.Add("z4a_1_2f$2");
			this.ZbbuildinfoZF.Add("z4a_1f$2", new ZBInfodetial("z4a_1f", "2", list, false));
			list.Clear();
			list.Add("z4a_1_1f$1");
			list.Add("z4a_1_2f$1");
			this.ZbbuildinfoZF.Add("z4a_1f$1", new ZBInfodetial("z4a_1f", "1", list, false));
			list.Clear();
			list.Add("z4a_1f$1");
			list.Add("z4a_1f$2");
			this.ZbbuildinfoZF.Add("z4a_1f$0", new ZBInfodetial("z4a_1f", "0", list, false));
			list.Clear();
			list.Add("z4a_1f$2");
			list.Add("z4a_2f$2");
			list.Add("z4a_3f$2");
			this.ZbbuildinfoZF.Add("z4af$2", new ZBInfodetial("z4af", "2", list, false));
			list.Clear();
			list.Add("z4a_1f$1");
			list.Add("z4a_2f$1");
			this.ZbbuildinfoZF.Add("z4af$1", new ZBInfodetial("z4af", "1", list, false));
			list.Clear();
			list.Add("z4af$1");
			list.Add("z4af$2");
			this.ZbbuildinfoZF.Add("z4af$0", new ZBInfodetial("z4af", "0", list, false));
			list.Clear();
			foreach (string current2 in this.ZbbuildinfoZF.Keys)
			{
				DataTable dataTable2 = null;
				if (!this.CreateTable(this.ZbbuildinfoZF[current2].Tablenamedetial, this.IndicatorFormulaCount, out dataTable2))
				{
					return false;
				}
				if (!this.CreateDataByAdd(this.ZbbuildinfoZF[current2].Tablenamedetial, this.ZbbuildinfoZF[current2].LevelCode, this.IndicatorFormulaCount, this.ZbbuildinfoZF[current2].Addtablename, ref dataTable2))
				{
					return false;
				}
				if (dataTable2 == null)
				{
					return false;
				}
				this.DataSave.Add(this.ZbbuildinfoZF[current2].Tablenamedetial + '$' + this.ZbbuildinfoZF[current2].LevelCode, dataTable2);
			}
			// The base implementation runs only after both series have succeeded; any earlier
			// false skips it.
			return base.GetZBDataFinal();
		}
		/// <summary>
		/// Builds the same plain and f aggregate entries as GetZBDataFinal, step by step, but ends
		/// by returning true instead of calling base.GetZBDataFinal. The two hierarchies are
		/// written out separately, so they stay alike only if both are edited together.
		/// </summary>
		protected override bool GetZBProvinceCityDataFinal()
		{
			this.ZbbuildinfoZ.Clear();
			List<string> list = new List<string>();
			list.Add("z4a_1_2$2");
			list.Add("z4a_1_2$1");
			this.ZbbuildinfoZ.Add("z4a_1_2$0", new ZBInfodetial("z4a_1_2", "0", list, false));
			list.Clear();
			list.Add("z4a_1_1$2");
			list.Add("z4a_1_2$2");
			this.ZbbuildinfoZ.Add("z4a_1$2", new ZBInfodetial("z4a_1", "2", list, false));
			list.Clear();
			list.Add("z4a_1_1$1");
			list.Add("z4a_1_2$1");
			this.ZbbuildinfoZ.Add("z4a_1$1", new ZBInfodetial("z4a_1", "1", list, false));
			list.Clear();
			list.Add("z4a_1$1");
			list.Add("z4a_1$2");
			this.ZbbuildinfoZ.Add("z4a_1$0", new ZBInfodetial("z4a_1", "0", list, false));
			list.Clear();
			list.Add("z4a_1$2");
			list.Add("z4a_2$2");
			list.Add("z4a_3$2");
			this.ZbbuildinfoZ.Add("z4a$2", new ZBInfodetial("z4a", "2", list, false));
			list.Clear();
			list.Add("z4a_1$1");
			list.Add("z4a_2$1");
			this.ZbbuildinfoZ.Add("z4a$1", new ZBInfodetial("z4a", "1", list, false));
			list.Clear();
			list.Add("z4a$1");
			list.Add("z4a$2");
			this.ZbbuildinfoZ.Add("z4a$0", new ZBInfodetial("z4a", "0", list, false));
			list.Clear();
			// As in GetZBDataFinal, every entry is built by CreateDataByAdd, and exceptions
			// propagate because there is no try/catch.
			foreach (string current in this.ZbbuildinfoZ.Keys)
			{
				DataTable dataTable = null;
				if (!this.CreateTable(this.ZbbuildinfoZ[current].Tablenamedetial, this.IndicatorCount, out dataTable))
				{
					return false;
				}
				if (!this.CreateDataByAdd(this.ZbbuildinfoZ[current].Tablenamedetial, this.ZbbuildinfoZ[current].LevelCode, this.IndicatorCount, this.ZbbuildinfoZ[current].Addtablename, ref dataTable))
				{
					return false;
				}
				if (dataTable == null)
				{
					return false;
				}
				this.DataSave.Add(this.ZbbuildinfoZ[current].Tablenamedetial + '$' + this.ZbbuildinfoZ[current].LevelCode, dataTable);
			}
			this.ZbbuildinfoZF.Clear();
			list.Add("z4a_1_2f$2");
			list.Add("z4a_1_2f$1");
			this.ZbbuildinfoZF.Add("z4a_1_2f$0", new ZBInfodetial("z4a_1_2f", "0", list, false));
			list.Clear();
			list.Add("z4a_1_1f$2");
			list.Add("z4a_1_2f$2");
			this.ZbbuildinfoZF.Add("z4a_1f$2", new ZBInfodetial("z4a_1f", "2", list, false));
			list.Clear();
			list.Add("z4a_1_1f$1");
			list.Add("z4a_1_2f$1");
			this.ZbbuildinfoZF.Add("z4a_1f$1", new ZBInfodetial("z4a_1f", "1", list, false));
			list.Clear();
			list.Add("z4a_1f$1");
			list.Add("z4a_1f$2");
			this.ZbbuildinfoZF.Add("z4a_1f$0", new ZBInfodetial("z4a_1f", "0", list, false));
			list.Clear();
			list.Add("z4a_1f$2");
			list.Add("z4a_2f$2");
			list.Add("z4a_3f$2");
			this.ZbbuildinfoZF.Add("z4af$2", new ZBInfodetial("z4af", "2", list, false));
			list.Clear();
			list.Add("z4a_1f$1");
			list.Add("z4a_2f$1");
			this.ZbbuildinfoZF.Add("z4af$1", new ZBInfodetial("z4af", "1", list, false));
			list.Clear();
			list.Add("z4af$1");
			list.Add("z4af$2");
			this.ZbbuildinfoZF.Add("z4af$0", new ZBInfodetial("z4af", "0", list, false));
			list.Clear();
			// Same loop for the f aggregates, sized by IndicatorFormulaCount.
			foreach (string current2 in this.ZbbuildinfoZF.Keys)
			{
				DataTable dataTable2 = null;
				if (!this.CreateTable(this.ZbbuildinfoZF[current2].Tablenamedetial, this.IndicatorFormulaCount, out dataTable2))
				{
					return false;
				}
				if (!this.CreateDataByAdd(this.ZbbuildinfoZF[current2].Tablenamedetial, this.ZbbuildinfoZF[current2].LevelCode, this.IndicatorFormulaCount, this.ZbbuildinfoZF[current2].Addtablename, ref dataTable2))
				{
					return false;
				}
				if (dataTable2 == null)
				{
					return false;
				}
				this.DataSave.Add(this.ZbbuildinfoZF[current2].Tablenamedetial + '$' + this.ZbbuildinfoZF[current2].LevelCode, dataTable2);
			}
			// Success is reported directly, with no base step afterwards.
			return true;
		}
	}
}
