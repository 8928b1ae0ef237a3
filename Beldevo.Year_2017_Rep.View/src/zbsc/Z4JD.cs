/*
 * Builds the in-memory tables for one report family, keyed "z4jd", from detail tables fetched per
 * region code (DQDM). GetZBData_ex loads up to four detail tables through GetJBDJData into
 * DJDataTable, then walks the level entries in ZbbuildinfoZ and ZbbuildinfoZF. For each entry it
 * creates an empty table and either fills it row by row from detail data (CreateDataZ,
 * CreateDataZF) or combines tables already built (CreateDataByAdd), then stores it in DataSave
 * under "tablename$lsjbdm". GetZBDataFinal and GetZBProvinceCityDataFinal run afterwards and add
 * the higher-level combined tables from the "Final" dictionaries to that same DataSave.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
	public class Z4JD : ZBBase
	{
		/// <summary>
		/// Runs once per type and fills the four static dictionaries that every instance shares.
		/// Each key is "tablename$lsjbdm". Entries built with true carry a ZBBase lsgxdm filter and
		/// are read from detail data. Entries built with false carry a list of other keys and are
		/// built by combining those tables.
		/// </summary>
		static Z4JD()
		{
			// Level "Z" set. z4jd_1_1, z4jd_1_2 and z4jd_2 get a "$1" and a "$2" entry, and z4jd_3
			// gets only "$2". The two "$0" entries each list the "$2" and "$1" keys of the same
			// table, and those keys are added above them.
			Z4JD.ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_1_1$1", new ZBInfodetial("z4jd_1_1", "1", ZBBase.lsgxdm11, true));
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_1_1$2", new ZBInfodetial("z4jd_1_1", "2", ZBBase.lsgxdm21, true));
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_1_2$1", new ZBInfodetial("z4jd_1_2", "1", ZBBase.lsgxdm12, true));
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_1_2$2", new ZBInfodetial("z4jd_1_2", "2", ZBBase.lsgxdm22, true));
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_2$1", new ZBInfodetial("z4jd_2", "1", ZBBase.lsgxdm14, true));
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_2$2", new ZBInfodetial("z4jd_2", "2", ZBBase.lsgxdm24, true));
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_3$2", new ZBInfodetial("z4jd_3", "2", ZBBase.lsgxdm25, true));
			// One list object is refilled and cleared between entries, so each combining entry is
			// given the list exactly as it stands at its own Add call.
			List<string> list = new List<string>();
			list.Add("z4jd_1_1$2");
			list.Add("z4jd_1_1$1");
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_1_1$0", new ZBInfodetial("z4jd_1_1", "0", list, false));
			list.Clear();
			list.Add("z4jd_2$2");
			list.Add("z4jd_2$1");
			Z4JD.ZbbuildinfoZlocal.Add("z4jd_2$0", new ZBInfodetial("z4jd_2", "0", list, false));
			list.Clear();
			// "ZF" set mirrors the Z set with an "f" suffix on every table name and the same
			// lsgxdm codes. It is filled from the ZF detail row layout rather than the Z one.
			Z4JD.ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_1_1f$1", new ZBInfodetial("z4jd_1_1f", "1", ZBBase.lsgxdm11, true));
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_1_1f$2", new ZBInfodetial("z4jd_1_1f", "2", ZBBase.lsgxdm21, true));
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_1_2f$1", new ZBInfodetial("z4jd_1_2f", "1", ZBBase.lsgxdm12, true));
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_1_2f$2", new ZBInfodetial("z4jd_1_2f", "2", ZBBase.lsgxdm22, true));
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_2f$1", new ZBInfodetial("z4jd_2f", "1", ZBBase.lsgxdm14, true));
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_2f$2", new ZBInfodetial("z4jd_2f", "2", ZBBase.lsgxdm24, true));
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_3f$2", new ZBInfodetial("z4jd_3f", "2", ZBBase.lsgxdm25, true));
			list.Add("z4jd_1_1f$2");
			list.Add("z4jd_1_1f$1");
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_1_1f$0", new ZBInfodetial("z4jd_1_1f", "0", list, false));
			list.Clear();
			list.Add("z4jd_2f$2");
			list.Add("z4jd_2f$1");
			Z4JD.ZbbuildinfoZFlocal.Add("z4jd_2f$0", new ZBInfodetial("z4jd_2f", "0", list, false));
			list.Clear();
			// Final Z set holds only combining entries, and some of them list keys that exist only
			// in the level set, such as "z4jd_1_1$2". Those tables must already be in DataSave, so
			// this set is used only after the level pass. Within this set, "z4jd_1$1" and
			// "z4jd_1$2" are added before "z4jd_1$0" and "z4jd$…", which list them.
			Z4JD.ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
			list.Add("z4jd_1_2$2");
			list.Add("z4jd_1_2$1");
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd_1_2$0", new ZBInfodetial("z4jd_1_2", "0", list, false));
			list.Clear();
			list.Add("z4jd_1_1$2");
			list.Add("z4jd_1_2$2");
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd_1$2", new ZBInfodetial("z4jd_1", "2", list, false));
			list.Clear();
			list.Add("z4jd_1_1$1");
			list.Add("z4jd_1_2$1");
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd_1$1", new ZBInfodetial("z4jd_1", "1", list, false));
			list.Clear();
			list.Add("z4jd_1$1");
			list.Add("z4jd_1$2");
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd_1$0", new ZBInfodetial("z4jd_1", "0", list, false));
			list.Clear();
			list.Add("z4jd_1$2");
			list.Add("z4jd_2$2");
			list.Add("z4jd_3$2");
			// The "$2" total takes three parts (z4jd_1, z4jd_2, z4jd_3). The "$1" total below
			// takes only two because the level set has no "z4jd_3$1" entry.
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd$2", new ZBInfodetial("z4jd", "2", list, false));
			list.Clear();
			list.Add("z4jd_1$1");
			list.Add("z4jd_2$1");
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd$1", new ZBInfodetial("z4jd", "1", list, false));
			list.Clear();
			list.Add("z4jd$1");
			list.Add("z4jd$2");
			Z4JD.ZbbuildinfoZlocalFinal.Add("z4jd$0", new ZBInfodetial("z4jd", "0", list, false));
			list.Clear();
			// Final ZF set, with the same structure as the Final Z set and "f"-suffixed names.
			Z4JD.ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
			list.Add("z4jd_1_2f$2");
			list.Add("z4jd_1_2f$1");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jd_1_2f$0", new ZBInfodetial("z4jd_1_2f", "0", list, false));
			list.Clear();
			list.Add("z4jd_1_1f$2");
			list.Add("z4jd_1_2f$2");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jd_1f$2", new ZBInfodetial("z4jd_1f", "2", list, false));
			list.Clear();
			list.Add("z4jd_1_1f$1");
			list.Add("z4jd_1_2f$1");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jd_1f$1", new ZBInfodetial("z4jd_1f", "1", list, false));
			list.Clear();
			list.Add("z4jd_1f$1");
			list.Add("z4jd_1f$2");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jd_1f$0", new ZBInfodetial("z4jd_1f", "0", list, false));
			list.Clear();
			list.Add("z4jd_1f$2");
			list.Add("z4jd_2f$2");
			list.Add("z4jd_3f$2");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jdf$2", new ZBInfodetial("z4jdf", "2", list, false));
			list.Clear();
			list.Add("z4jd_1f$1");
			list.Add("z4jd_2f$1");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jdf$1", new ZBInfodetial("z4jdf", "1", list, false));
			list.Clear();
			list.Add("z4jdf$1");
			list.Add("z4jdf$2");
			Z4JD.ZbbuildinfoZFlocalFinal.Add("z4jdf$0", new ZBInfodetial("z4jdf", "0", list, false));
		}

		/// <summary>
		/// Tags the instance as "z4jd" and points the base class at the shared level dictionaries.
		/// GetZBDataFinal later replaces both references on this instance with the Final sets.
		/// </summary>
		public Z4JD(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null) : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
		{
			this.ZBBH = "z4jd";
			base.ZbbuildinfoZ = Z4JD.ZbbuildinfoZlocal;
			base.ZbbuildinfoZF = Z4JD.ZbbuildinfoZFlocal;
		}

		/// <summary>
		/// Returns false on the first table that cannot be created or filled, and on any exception,
		/// which is logged. In that case DataSave may hold only some of the tables. On success,
		/// DataSave holds one table per entry of ZbbuildinfoZ and ZbbuildinfoZF.
		/// </summary>
		protected override bool GetZBData_ex()
		{
			bool result;
			try
			{
				if (!this.GetJBDJData())
				{
					result = false;
				}
				else
				{
					// jbDataTable is chosen by the first matching case. If none matches, it keeps
					// whatever it already held.
					if (base.LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
					{
						if (base.IsXZHZ)
						{
							this.jbDataTable = this.dalzb.SelectJB(base.DQDM, base.XZQH, base.SXMZ, base.GMLQ, base.BJSX, base.JJSX, base.LPTK, base.DQBS, base.LsgxdmsXzhz);
						}
						else
						{
							this.jbDataTable = this.dalzb.SelectJB(base.DQDM, null, null, null, null, null, null, null, null);
						}
					}
					else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
					{
						this.jbDataTable = this.dalzb.SelectJB(base.DQDM);
					}
					else if (base.DQDM.EndsWith("99A") || (base.LevelNumber == 2 && !base.DQDM.EndsWith("0000")))
					{
						this.jbDataTable = this.dalzb.SelectJB(base.DQDM, true);
					}
					// A new DataSave is made on each call, so tables from an earlier run are
					// dropped. The Final methods add to this dictionary, so this method has to run
					// before them.
					base.DataSave = new Dictionary<string, DataTable>();
					foreach (string text in base.ZbbuildinfoZ.Keys)
					{
						DataTable dataTable = null;
						// Z tables are created with Znum data columns. The ZF loop below uses
						// Znumf for the same step.
						if (!base.CreateTable(base.ZbbuildinfoZ[text].Tablenamedetial, base.Znum, out dataTable))
						{
							result = false;
							return result;
						}
						// Leaf entries (Buildway true) are computed from detail rows filtered by
						// their lsgxdm. The "$0" combining entries go through CreateDataByAdd with
						// their list of component keys.
						if (base.ZbbuildinfoZ[text].Buildway)
						{
							if (!this.CreateDataZ(base.ZbbuildinfoZ[text].Tablenamedetial, base.ZbbuildinfoZ[text].Lsjbdm, base.Znum, base.ZbbuildinfoZ[text].Lsgxdm, ref dataTable))
							{
								result = false;
								return result;
							}
						}
						else if (!this.CreateDataByAdd(base.ZbbuildinfoZ[text].Tablenamedetial, base.ZbbuildinfoZ[text].Lsjbdm, base.Znum, base.ZbbuildinfoZ[text].Addtablename, ref dataTable))
						{
							result = false;
							return result;
						}
						if (dataTable == null)
						{
							result = false;
							return result;
						}
						// The string + char + string concatenation gives keys such as
						// "z4jd_1_1$1". These are the same form as the keys listed in the
						// combining entries.
						this.DataSave.Add(base.ZbbuildinfoZ[text].Tablenamedetial + '$' + base.ZbbuildinfoZ[text].Lsjbdm, dataTable);
					}
					// Same steps as the Z loop, but for the "f" tables, using Znumf and the ZF row
					// layout.
					foreach (string text2 in base.ZbbuildinfoZF.Keys)
					{
						DataTable dataTable2 = null;
						if (!base.CreateTable(base.ZbbuildinfoZF[text2].Tablenamedetial, base.Znumf, out dataTable2))
						{
							result = false;
							return result;
						}
						if (base.ZbbuildinfoZF[text2].Buildway)
						{
							if (!this.CreateDataZF(base.ZbbuildinfoZF[text2].Tablenamedetial, base.ZbbuildinfoZF[text2].Lsjbdm, base.Znumf, base.ZbbuildinfoZF[text2].Lsgxdm, ref dataTable2))
							{
								result = false;
								return result;
							}
						}
						else if (!this.CreateDataByAdd(base.ZbbuildinfoZF[text2].Tablenamedetial, base.ZbbuildinfoZF[text2].Lsjbdm, base.Znumf, base.ZbbuildinfoZF[text2].Addtablename, ref dataTable2))
						{
							result = false;
							return result;
						}
						if (dataTable2 == null)
						{
							result = false;
							return result;
						}
						this.DataSave.Add(base.ZbbuildinfoZF[text2].Tablenamedetial + '$' + base.ZbbuildinfoZF[text2].Lsjbdm, dataTable2);
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				// The message is logged together with the exception, and the method reports
				// failure instead of rethrowing.
				this.log.Error("获取综4简D表数据出现错误", ex);
				result = false;
			}
			finally
			{
				// Runs on success, on each early return and after an exception, so the base's
				// temporary tables and jb1table are cleared in every case.
				base.ClearJtable();
				if (this.jb1table != null)
				{
					this.jb1table.Clear();
				}
			}
			return result;
		}

		/// <summary>
		/// Loads the detail tables and indexes them by their table-name fields in DJDataTable. The
		/// row builders look them up there by name, so this must run before CreateDataZ or
		/// CreateDataZF. It always returns true.
		/// </summary>
		private bool GetJBDJData()
		{
			if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
			{
				// Only when SchoolOrXiangjiGuoLuLevel is set and DQDM has 9 characters ending in
				// seven or five zeros. Examples: "110000000" (Substring(2,7) is "0000000") or
				// "110100000" (Substring(4,5) is "00000"). In that case only j1_3 and j2_3 are
				// fetched, and j1_3f2table and j2_3ftable keep their current values. A code such
				// as "110101000" falls to the else branch and fetches all four.
				if (base.DQDM.Length == 9 && (base.DQDM.Substring(2, 7) == "0000000" || base.DQDM.Substring(4, 5) == "00000"))
				{
					this.j1_3table = this.dalzb.SelectDJB(this.j1_3djname, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
					this.j2_3table = this.dalzb.SelectDJB(this.j2_3djname, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
				}
				else
				{
					this.j1_3table = this.dalzb.SelectDJB(this.j1_3djname, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
					this.j1_3f2table = this.dalzb.SelectDJB(this.j1_3f2dj_z4name, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
					this.j2_3table = this.dalzb.SelectDJB(this.j2_3djname, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
					this.j2_3ftable = this.dalzb.SelectDJB(this.j2_3fdj_z4name, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
				}
			}
			else
			{
				this.j1_3table = this.dalzb.SelectDJB(this.j1_3djname, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
				this.j1_3f2table = this.dalzb.SelectDJB(this.j1_3f2dj_z4name, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
				this.j2_3table = this.dalzb.SelectDJB(this.j2_3djname, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
				this.j2_3ftable = this.dalzb.SelectDJB(this.j2_3fdj_z4name, base.DQDM, ZBBase.GuoLulevel, base.Conn, base.DWDM);
			}
			// The dictionary is rebuilt on every call. Dictionary.Add throws if two of the six
			// name fields are equal, so the names must stay distinct.
			this.DJDataTable = new Dictionary<string, DataTable>();
			this.DJDataTable.Add(this.j1_3djname, this.j1_3table);
			this.DJDataTable.Add(this.j1_3f2dj_z4name, this.j1_3f2table);
			this.DJDataTable.Add(this.j2_3djname, this.j2_3table);
			this.DJDataTable.Add(this.j2_3fdj_z4name, this.j2_3ftable);
			// The two "_all_z4" tables are not fetched here. They are registered with whatever the
			// fields currently hold.
			this.DJDataTable.Add(this.j2_3f_all_z4djname, this.j2_3f_all_z4table);
			this.DJDataTable.Add(this.j1_3f2_all_z4djname, this.j1_3f2_all_z4table);
			return true;
		}

		/// <summary>
		/// Fills the leaf Z table. Each Addrow call writes one computed value array into a fixed
		/// row number, and the AddByrow calls then fill the total rows. It always returns true, and
		/// dt is modified in place.
		/// </summary>
		private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
		{
			// Rows 4 to 7 come from the j1_3 detail tables, split by the xxlbdm school-category
			// filter. Several codes can be joined with ZBBase.or, as in row 5.
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
			// Rows 9 onward come from the j2_3 detail tables. An empty cxfldm means no third
			// filter.
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
			// Row 11 repeats row 10's category with the cxfldmnot11 condition added. Row 11 is not
			// listed in any AddByrow source below. The same holds for rows 6, 17, 19, 23 and 29.
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31);
			// CreateDataQita forwards to the same builder with an empty cxfldm, so both branches
			// currently compute row 32 with the same filter.
			if (name == "z4jd_1_2")
			{
				Addrow(ref dt, this.CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
			}
			else
			{
				Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
			}
			// Rows used as sources in later calls (3, 15, then 2, 8, 14, 21, 25) are themselves
			// targets of earlier calls. This call order has to be kept.
			List<int> rownum = new List<int>();
			rownum.Add(4);
			rownum.Add(5);
			AddByrow(ref dt, 3, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(16);
			rownum.Add(18);
			AddByrow(ref dt, 15, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(3);
			rownum.Add(7);
			AddByrow(ref dt, 2, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(9);
			rownum.Add(10);
			rownum.Add(12);
			rownum.Add(13);
			AddByrow(ref dt, 8, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(15);
			rownum.Add(20);
			AddByrow(ref dt, 14, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(22);
			rownum.Add(24);
			AddByrow(ref dt, 21, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(26);
			rownum.Add(27);
			AddByrow(ref dt, 25, lsjbdm, rownum);
			rownum.Clear();
			// Row 1 combines the section rows 2, 8, 14, 21 and 25 with the single rows 28, 30, 31
			// and 32.
			rownum.Add(2);
			rownum.Add(8);
			rownum.Add(14);
			rownum.Add(21);
			rownum.Add(25);
			rownum.Add(28);
			rownum.Add(30);
			rownum.Add(31);
			rownum.Add(32);
			AddByrow(ref dt, 1, lsjbdm, rownum);
			rownum.Clear();
			rownum = null;
			return true;
		}

		/// <summary>
		/// Fills a leaf ZF table. The row numbering differs from CreateDataZ: j2_3 categories start
		/// at row 10, and the remaining categories are merged into fewer rows. It always returns
		/// true.
		/// </summary>
		private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
		{
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
			Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
			// Row 23 uses the single code xxlbdm7, where CreateDataZ splits it into xxlbdm71 and
			// xxlbdm72 on separate rows.
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
			Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);
			// Row 26 gathers nine category codes joined by ZBBase.or into one filter. The
			// z4jd_1_2f branch reaches the same builder through CreateDataQita.
			if (name == "z4jd_1_2f")
			{
				Addrow(ref dt, this.CreateDataQita(name, lsgxdm, string.Concat(new string[]
				{
					ZBBase.xxlbdm42,
					ZBBase.or,
					ZBBase.xxlbdm62,
					ZBBase.or,
					ZBBase.xxlbdm91,
					ZBBase.or,
					ZBBase.xxlbdm92,
					ZBBase.or,
					ZBBase.xxlbdm931,
					ZBBase.or,
					ZBBase.xxlbdm932,
					ZBBase.or,
					ZBBase.xxlbdm933,
					ZBBase.or,
					ZBBase.xxlbdm934,
					ZBBase.or,
					ZBBase.xxlbdm941
				}), lsjbdm, number), lsjbdm, 26);
			}
			else
			{
				Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, string.Concat(new string[]
				{
					ZBBase.xxlbdm42,
					ZBBase.or,
					ZBBase.xxlbdm62,
					ZBBase.or,
					ZBBase.xxlbdm91,
					ZBBase.or,
					ZBBase.xxlbdm92,
					ZBBase.or,
					ZBBase.xxlbdm931,
					ZBBase.or,
					ZBBase.xxlbdm932,
					ZBBase.or,
					ZBBase.xxlbdm933,
					ZBBase.or,
					ZBBase.xxlbdm934,
					ZBBase.or,
					ZBBase.xxlbdm941
				}), string.Empty, number), lsjbdm, 26);
			}
			// Row 9 collects rows 10, 11, 13 and 14. Row 8 then uses row 9, so row 9 must be
			// computed first.
			List<int> rownum = new List<int>();
			rownum.Add(4);
			rownum.Add(5);
			AddByrow(ref dt, 3, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(10);
			rownum.Add(11);
			rownum.Add(13);
			rownum.Add(14);
			AddByrow(ref dt, 9, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(3);
			rownum.Add(7);
			AddByrow(ref dt, 2, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(9);
			rownum.Add(15);
			AddByrow(ref dt, 8, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(19);
			rownum.Add(21);
			rownum.Add(23);
			// Row 17 sums the plain rows 19, 21 and 23. Row 18 collects the cxfldmnot11 rows 20
			// and 22, and row 18 is not part of row 1.
			AddByrow(ref dt, 17, lsjbdm, rownum);
			rownum.Clear();
			rownum.Add(20);
			rownum.Add(22);
			AddByrow(ref dt, 18, lsjbdm, rownum);
			rownum.Clear();
			// Row 1 uses rows 2, 8, 17, 24 and 26. Rows 6, 12, 16, 18, 20, 22 and 25 are filled
			// but do not feed it.
			rownum.Add(2);
			rownum.Add(8);
			rownum.Add(17);
			rownum.Add(24);
			rownum.Add(26);
			AddByrow(ref dt, 1, lsjbdm, rownum);
			rownum.Clear();
			rownum = null;
			return true;
		}

		/// <summary>
		/// Filters j1_3 and j1_3f2 with the same expression and collapses each result with
		/// SumDataRow. It adds matching fields from the two sources and then derives subtotals and
		/// differences. Index 0 of the result is left at 0.0.
		/// </summary>
		private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
		{
			// The lsgxdm and xxlbdm conditions are each wrapped in leftbra/rightbra and joined
			// with ZBBase.and. The result is used as a DataTable.Select filter expression.
			string text = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
			// The array is sized number + 1 and is written up to index 27, so number must be at
			// least 27 or the writes throw IndexOutOfRangeException.
			double[] array = new double[number + 1];
			DataRow datarow = null;
			// The DJDataTable indexer throws if the key is missing, so GetJBDJData must have
			// registered j1_3djname. A null table is only skipped.
			if (base.DJDataTable[this.j1_3djname] != null)
			{
				DataRow[] rows = base.DJDataTable[this.j1_3djname].Select(text);
				datarow = SumDataRow(rows);
			}
			DataRow datarow2 = null;
			if (base.DJDataTable[this.j1_3f2dj_z4name] != null)
			{
				DataRow[] rows2 = base.DJDataTable[this.j1_3f2dj_z4name].Select(text);
				datarow2 = SumDataRow(rows2);
			}
			// With no data from either source, an all-zero array is returned without computing the
			// derived indices.
			if (datarow == null && datarow2 == null)
			{
				return array;
			}
			array[3] =
                GetRowData(datarow, ZBBase.var_j1_3_3_6_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_3_5_var);
			array[4] =
                GetRowData(datarow, ZBBase.var_j1_3_12_6_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_12_5_var);
			// In each source, the field named by var_j1_3_64_6_var (or var_j1_3f2_64_5_var) is
			// subtracted from the field named by the _32_ name. The two results are then added.
			array[5] = 
                GetRowData(datarow, ZBBase.var_j1_3_32_6_var) - 
                GetRowData(datarow, ZBBase.var_j1_3_64_6_var) + 
				(GetRowData(datarow2, ZBBase.var_j1_3f2_32_5_var) - 
                GetRowData(datarow2, ZBBase.var_j1_3f2_64_5_var));
			array[7] =
                GetRowData(datarow, ZBBase.var_j1_3_67_6_var) + 
                GetRowData(datarow, ZBBase.var_j1_3_68_6_var) + 
                GetRowData(datarow, ZBBase.var_j1_3_70_6_var) + 
                GetRowData(datarow, ZBBase.var_j1_3_71_6_var) + 
                GetRowData(datarow, ZBBase.var_j1_3_72_6_var) + 
                GetRowData(datarow, ZBBase.var_j1_3_73_6_var) + 
				(GetRowData(datarow2, ZBBase.var_j1_3f2_67_5_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_68_5_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_70_5_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_71_5_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_72_5_var) + 
                GetRowData(datarow2, ZBBase.var_j1_3f2_73_5_var));
			array[8] = GetRowData(datarow, ZBBase.var_j1_3_66_6_var) + GetRowData(datarow, ZBBase.var_j1_3_69_6_var) + (GetRowData(datarow2, ZBBase.var_j1_3f2_66_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_69_5_var));
			// Index 9 and index 25 are fixed at 0.0 but still take part in the sums below.
			array[9] = 0.0;
			array[19] = GetRowData(datarow, ZBBase.var_j1_3_82_6_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_79_5_var);
			array[20] = GetRowData(datarow, ZBBase.var_j1_3_83_6_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_80_5_var);
			array[21] = GetRowData(datarow, ZBBase.var_j1_3_84_6_var) - GetRowData(datarow, ZBBase.var_j1_3_64_6_var) + (GetRowData(datarow2, ZBBase.var_j1_3f2_81_5_var) - GetRowData(datarow2, ZBBase.var_j1_3f2_64_5_var));
			array[23] = GetRowData(datarow, ZBBase.var_j1_3_87_6_var) + GetRowData(datarow, ZBBase.var_j1_3_88_6_var) + GetRowData(datarow, ZBBase.var_j1_3_90_6_var) + GetRowData(datarow, ZBBase.var_j1_3_91_6_var) + GetRowData(datarow, ZBBase.var_j1_3_92_6_var) + GetRowData(datarow, ZBBase.var_j1_3_93_6_var) + (GetRowData(datarow2, ZBBase.var_j1_3f2_84_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_85_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_87_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_88_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_89_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_90_5_var));
			array[24] = GetRowData(datarow, ZBBase.var_j1_3_86_6_var) + GetRowData(datarow, ZBBase.var_j1_3_89_6_var) + (GetRowData(datarow2, ZBBase.var_j1_3f2_83_5_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_86_5_var));
			array[25] = 0.0;
			array[26] = GetRowData(datarow, ZBBase.var_j1_3_79_6_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_76_5_var);
			array[27] = GetRowData(datarow, ZBBase.var_j1_3_80_6_var) + GetRowData(datarow2, ZBBase.var_j1_3f2_77_5_var);
			// The derived indices must be computed in this order. Index 6 must exist before it is
			// used in index 2, and index 22 before it is used in index 18.
			array[6] = array[7] + array[8];
			array[22] = array[23] + array[24];
			array[2] = array[3] + array[4] + array[5] + array[6] + array[9];
			array[18] = array[19] + array[20] + array[21] + array[22] + array[25];
			// Indices 10 to 17 are differences of pairs 16 apart. Index 10 is index 2 minus index
			// 18, and index 11 is index 3 minus index 19.
			array[10] = array[2] - array[18];
			array[11] = array[3] - array[19];
			array[12] = array[4] - array[20];
			array[13] = array[5] - array[21];
			array[14] = array[6] - array[22];
			array[15] = array[7] - array[23];
			array[16] = array[8] - array[24];
			array[17] = array[9] - array[25];
			// Index 27 is filled but not added in. Example: [3]=10, [4]=5, [5]=2, [7]=1 and [8]=1
			// give [6]=2 and [2]=19. With [19]=4, [20]=2, [21]=1 and [23]=[24]=0, we get [18]=7
			// and [10]=12. With [26]=3, [1]=22.
			array[1] = array[2] + array[26];
			return array;
		}

		/// <summary>
		/// Same array layout and derivations as the j1_3 builder, but read from j2_3 and j2_3f with
		/// their own field names. It has an optional third filter condition.
		/// </summary>
		private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
		{
			string text;
			// Only exactly string.Empty drops the third condition. A null cxfldm would still
			// append an empty bracketed condition.
			if (cxfldm != string.Empty)
			{
				text = string.Concat(new string[]
				{
					ZBBase.leftbra,
					lsgxdm,
					ZBBase.rightbra,
					ZBBase.and,
					ZBBase.leftbra,
					xxlbdm,
					ZBBase.rightbra,
					ZBBase.and,
					ZBBase.leftbra,
					cxfldm,
					ZBBase.rightbra
				});
			}
			else
			{
				text = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
			}
			double[] array = new double[number + 1];
			DataRow datarow = null;
			// GetJBDJData must have registered j2_3djname and j2_3fdj_z4name, or the indexer
			// throws.
			if (base.DJDataTable[this.j2_3djname] != null)
			{
				DataRow[] rows = base.DJDataTable[this.j2_3djname].Select(text);
				datarow = SumDataRow(rows);
			}
			DataRow datarow2 = null;
			if (base.DJDataTable[this.j2_3fdj_z4name] != null)
			{
				DataRow[] rows2 = base.DJDataTable[this.j2_3fdj_z4name].Select(text);
				datarow2 = SumDataRow(rows2);
			}
			if (datarow == null && datarow2 == null)
			{
				return array;
			}
			array[3] = GetRowData(datarow, ZBBase.var_j2_3_3_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_3_5_var);
			array[4] = GetRowData(datarow, ZBBase.var_j2_3_12_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_12_5_var);
			array[5] = GetRowData(datarow, ZBBase.var_j2_3_32_6_var) - GetRowData(datarow, ZBBase.var_j2_3_70_6_var) + (GetRowData(datarow2, ZBBase.var_j2_3f_32_5_var) - GetRowData(datarow2, ZBBase.var_j2_3f_70_5_var));
			array[7] = GetRowData(datarow, ZBBase.var_j2_3_73_6_var) + GetRowData(datarow, ZBBase.var_j2_3_74_6_var) + GetRowData(datarow, ZBBase.var_j2_3_76_6_var) + GetRowData(datarow, ZBBase.var_j2_3_77_6_var) + GetRowData(datarow, ZBBase.var_j2_3_78_6_var) + GetRowData(datarow, ZBBase.var_j2_3_79_6_var) + (GetRowData(datarow2, ZBBase.var_j2_3f_73_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_74_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_76_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_77_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_78_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_79_5_var));
			array[8] = GetRowData(datarow, ZBBase.var_j2_3_72_6_var) + GetRowData(datarow, ZBBase.var_j2_3_75_6_var) + (GetRowData(datarow2, ZBBase.var_j2_3f_72_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_75_5_var));
			array[9] = 0.0;
			array[19] = GetRowData(datarow, ZBBase.var_j2_3_88_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_85_5_var);
			array[20] = GetRowData(datarow, ZBBase.var_j2_3_89_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_86_5_var);
			// Like index 5, each source subtracts the field named by the _70_ name, here from the
			// _90_ (or _87_) field.
			array[21] = GetRowData(datarow, ZBBase.var_j2_3_90_6_var) - GetRowData(datarow, ZBBase.var_j2_3_70_6_var) + (GetRowData(datarow2, ZBBase.var_j2_3f_87_5_var) - GetRowData(datarow2, ZBBase.var_j2_3f_70_5_var));
			array[23] = GetRowData(datarow, ZBBase.var_j2_3_93_6_var) + GetRowData(datarow, ZBBase.var_j2_3_94_6_var) + GetRowData(datarow, ZBBase.var_j2_3_96_6_var) + GetRowData(datarow, ZBBase.var_j2_3_97_6_var) + GetRowData(datarow, ZBBase.var_j2_3_98_6_var) + GetRowData(datarow, ZBBase.var_j2_3_99_6_var) + (GetRowData(datarow2, ZBBase.var_j2_3f_90_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_91_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_93_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_94_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_95_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_96_5_var));
			array[24] = GetRowData(datarow, ZBBase.var_j2_3_92_6_var) + GetRowData(datarow, ZBBase.var_j2_3_95_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_89_5_var) + GetRowData(datarow2, ZBBase.var_j2_3f_92_5_var);
			array[25] = 0.0;
			array[26] = GetRowData(datarow, ZBBase.var_j2_3_85_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_82_5_var);
			array[27] = GetRowData(datarow, ZBBase.var_j2_3_86_6_var) + GetRowData(datarow2, ZBBase.var_j2_3f_83_5_var);
			// The derived indices follow the same order and formulas as in
			// CreateDataGaoXiaobylsgxdm_xxlbdm.
			array[6] = array[7] + array[8];
			array[22] = array[23] + array[24];
			array[2] = array[3] + array[4] + array[5] + array[6] + array[9];
			array[18] = array[19] + array[20] + array[21] + array[22] + array[25];
			array[10] = array[2] - array[18];
			array[11] = array[3] - array[19];
			array[12] = array[4] - array[20];
			array[13] = array[5] - array[21];
			array[14] = array[6] - array[22];
			array[15] = array[7] - array[23];
			array[16] = array[8] - array[24];
			array[17] = array[9] - array[25];
			array[1] = array[2] + array[26];
			return array;
		}

		/// <summary>
		/// Returns the same result as CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm with an empty
		/// cxfldm. The name and lsjbdm values do not change the filter.
		/// </summary>
		private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
		{
			return this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
		}

		/// <summary>
		/// Builds the combined totals from tables that GetZBData_ex already put in DataSave and
		/// adds them to that dictionary. It has no try/catch, so exceptions propagate to the
		/// caller.
		/// </summary>
		protected override bool GetZBDataFinal()
		{
			// This replaces the base reference for the rest of the instance's life. A later
			// GetZBData_ex on the same object would loop over the Final entries.
			base.ZbbuildinfoZ = Z4JD.ZbbuildinfoZlocalFinal;
			bool result;
			foreach (string key in base.ZbbuildinfoZ.Keys)
			{
				DataTable dataTable = null;
				if (!base.CreateTable(base.ZbbuildinfoZ[key].Tablenamedetial, base.Znum, out dataTable))
				{
					result = false;
					return result;
				}
				// Every Final entry is built by combining tables, and Buildway is not checked
				// here. All Final entries are created with false.
				if (!this.CreateDataByAdd(base.ZbbuildinfoZ[key].Tablenamedetial, base.ZbbuildinfoZ[key].Lsjbdm, base.Znum, base.ZbbuildinfoZ[key].Addtablename, ref dataTable))
				{
					result = false;
					return result;
				}
				if (dataTable == null)
				{
					result = false;
					return result;
				}
				// Final keys such as "z4jd$0" do not collide with level keys. Calling this method
				// twice without re-running GetZBData_ex makes Dictionary.Add throw on the
				// duplicate key.
				base.DataSave.Add(base.ZbbuildinfoZ[key].Tablenamedetial + '$' + base.ZbbuildinfoZ[key].Lsjbdm, dataTable);
			}
			base.ZbbuildinfoZF = Z4JD.ZbbuildinfoZFlocalFinal;
			foreach (string key2 in base.ZbbuildinfoZF.Keys)
			{
				DataTable dataTable2 = null;
				if (!base.CreateTable(base.ZbbuildinfoZF[key2].Tablenamedetial, base.Znumf, out dataTable2))
				{
					result = false;
					return result;
				}
				if (!this.CreateDataByAdd(base.ZbbuildinfoZF[key2].Tablenamedetial, base.ZbbuildinfoZF[key2].Lsjbdm, base.Znumf, base.ZbbuildinfoZF[key2].Addtablename, ref dataTable2))
				{
					result = false;
					return result;
				}
				if (dataTable2 == null)
				{
					result = false;
					return result;
				}
				base.DataSave.Add(base.ZbbuildinfoZF[key2].Tablenamedetial + '$' + base.ZbbuildinfoZF[key2].Lsjbdm, dataTable2);
			}
			result = true;
			return result;
		}

		/// <summary>
		/// Runs the same steps as GetZBDataFinal over the same Final dictionaries, with the same
		/// precondition that DataSave already holds the level tables.
		/// </summary>
		protected override bool GetZBProvinceCityDataFinal()
		{
			base.ZbbuildinfoZ = Z4JD.ZbbuildinfoZlocalFinal;
			bool result;
			foreach (string key in base.ZbbuildinfoZ.Keys)
			{
				DataTable dataTable = null;
				if (!base.CreateTable(base.ZbbuildinfoZ[key].Tablenamedetial, base.Znum, out dataTable))
				{
					result = false;
					return result;
				}
				if (!this.CreateDataByAdd(base.ZbbuildinfoZ[key].Tablenamedetial, base.ZbbuildinfoZ[key].Lsjbdm, base.Znum, base.ZbbuildinfoZ[key].Addtablename, ref dataTable))
				{
					result = false;
					return result;
				}
				if (dataTable == null)
				{
					result = false;
					return result;
				}
				base.DataSave.Add(base.ZbbuildinfoZ[key].Tablenamedetial + '$' + base.ZbbuildinfoZ[key].Lsjbdm, dataTable);
			}
			base.ZbbuildinfoZF = Z4JD.ZbbuildinfoZFlocalFinal;
			foreach (string key2 in base.ZbbuildinfoZF.Keys)
			{
				DataTable dataTable2 = null;
				if (!base.CreateTable(base.ZbbuildinfoZF[key2].Tablenamedetial, base.Znumf, out dataTable2))
				{
					result = false;
					return result;
				}
				if (!this.CreateDataByAdd(base.ZbbuildinfoZF[key2].Tablenamedetial, base.ZbbuildinfoZF[key2].Lsjbdm, base.Znumf, base.ZbbuildinfoZF[key2].Addtablename, ref dataTable2))
				{
					result = false;
					return result;
				}
				if (dataTable2 == null)
				{
					result = false;
					return result;
				}
				base.DataSave.Add(base.ZbbuildinfoZF[key2].Tablenamedetial + '$' + base.ZbbuildinfoZF[key2].Lsjbdm, dataTable2);
			}
			result = true;
			return result;
		}

		/// <summary>
		/// One logger per instance, named after this type. Used only for the failure in
		/// GetZBData_ex.
		/// </summary>
		private ILog log = LogManager.GetLogger(typeof(Z4JD));

		/// <summary>
		/// The four static dictionaries are filled by the static constructor and shared by all
		/// instances. Instances only point the base class at them.
		/// </summary>
		protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;

		protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;

		protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;

		protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;

		/// <summary>
		/// Set in GetZBData_ex by whichever SelectJB case matches. It stays null until a case does.
		/// </summary>
		private DataTable jbDataTable = null;
	}
}
