/*
 * Builds the single data row of the 7-2 analysis table for one region: it queries two source
 * tables for fifteen fixed line codes, turns each line's figures into a ratio rounded to two
 * decimals, and stores the one-row table in the base class's DataSave under the table name plus
 * "$empty". GetFXBData uses Fubiao to pick one of two row builders. Both builders call
 * GetDataLevel, which fetches the data and hands it to GetData for the arithmetic. Fubiao also
 * fixes the output layout: consecutive columns f01 to f14 when set, otherwise every third column
 * from f02 to f41. The data methods log failures and return false instead of throwing; GetXuHao
 * alone rethrows, and GetData catches it.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
namespace Beldevo.Module2015.FxbAnalysis
{
	public class Table72Calculator : FXBBase
	{
		/// <summary>
		/// All parameters pass straight to FXBBase; this class keeps no fields of its own.
		/// </summary>
		public Table72Calculator(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao) : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
		{
		}
		/// <summary>
		/// Returns true only when a row was built and the table was added to DataSave; on false
		/// nothing is added.
		/// </summary>
		public override bool GetFXBData()
		{
			bool result;
			try
			{
				DataTable fXBDataTable = null;
				// CreateTable supplies the empty table through its out parameter, and the name
				// passed here is the same key used for DataSave below.
				base.CreateTable(this.Tablename + "$empty", this.Num, out fXBDataTable);
				// Fubiao selects the builder that skips last-year and in-table data; GetData
				// checks Fubiao again to choose the output columns.
				if (this.Fubiao)
				{
					if (!this.GetFXbDataf7f(ref fXBDataTable))
					{
						result = false;
						return result;
					}
				}
				else if (!this.GetFXbDataf7(ref fXBDataTable))
				{
					result = false;
					return result;
				}
				base.DataSave.Add(this.Tablename + "$empty", fXBDataTable);
				result = true;
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表7-1的GetFXBData方法出错！", e);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Builds the main-table row in a fixed order: region code and level, then last-year values
		/// from the base class, then the ratios, then GetDataInTable and CompleteRow, and finally
		/// adds the row to fxbdt.
		/// </summary>
		private bool GetFXbDataf7(ref DataTable fxbdt)
		{
			bool dataLevel;
			try
			{
				DataRow dataRow = fxbdt.NewRow();
				dataRow["dqdm"] = this.DQDM;
				dataRow["levelnum"] = this.LevelNumber;
				base.GetDataFromLastYear(dataRow);
				int levelNumber = this.LevelNumber;
				// Level -1 reads summed figures and levels 0 to 2 read per-line figures; any other
				// level skips the ratio step, and the row is still completed and added.
				switch (levelNumber)
				{
				case -1:
					if (!this.GetDataLevel(dataRow, false))
					{
						dataLevel = false;
						return dataLevel;
					}
					break;
				case 0:
				case 1:
				case 2:
					if (!this.GetDataLevel(dataRow, true))
					{
						dataLevel = false;
						return dataLevel;
					}
					break;
				}
				base.GetDataInTable(dataRow);
				base.CompleteRow(dataRow, this.Num);
				fxbdt.Rows.Add(dataRow);
				dataLevel = true;
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表7-2的GetFXbDataf7方法出错！", e);
				dataLevel = false;
			}
			return dataLevel;
		}
		/// <summary>
		/// Follows the same steps as GetFXbDataf7 for the supplementary table but leaves out
		/// GetDataFromLastYear and GetDataInTable, so only the ratios and CompleteRow fill the row.
		/// </summary>
		private bool GetFXbDataf7f(ref DataTable fxbdt)
		{
			bool dataLevel;
			try
			{
				DataRow dataRow = fxbdt.NewRow();
				dataRow["dqdm"] = this.DQDM;
				dataRow["levelnum"] = this.LevelNumber;
				int levelNumber = this.LevelNumber;
				switch (levelNumber)
				{
				case -1:
					if (!this.GetDataLevel(dataRow, false))
					{
						dataLevel = false;
						return dataLevel;
					}
					break;
				case 0:
				case 1:
				case 2:
					if (!this.GetDataLevel(dataRow, true))
					{
						dataLevel = false;
						return dataLevel;
					}
					break;
				}
				base.CompleteRow(dataRow, this.Num);
				fxbdt.Rows.Add(dataRow);
				dataLevel = true;
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表7-2的GetFXbDataf7f方法出错！", e);
				dataLevel = false;
			}
			return dataLevel;
		}
		/// <summary>
		/// Fetches the two source tables for one region and passes them to GetData. When flag is
		/// true it asks for per-line columns: z12 and z13 from one table, z19 and z20 from the
		/// other. When flag is false it asks for sum() of each column, aliased back to the same
		/// names, so GetData reads both shapes alike.
		/// </summary>
		private bool GetDataLevel(DataRow row, bool flag)
		{
			bool result;
			try
			{
				IDALFxb fxbDataAccess = DALResolver.Instance.Resolve<IDALFxb>();
				// With no data-access implementation registered, the row gets no ratios and the
				// caller reports failure.
				if (fxbDataAccess == null)
				{
					result = false;
				}
				else
				{
					// These fifteen codes are exactly the cases GetData handles; a returned row
					// with any other xuhao makes GetData fail.
					List<string> list = new List<string>();
					list.Add("3");
					list.Add("4");
					list.Add("5");
					list.Add("8");
					list.Add("9");
					list.Add("10");
					list.Add("12");
					list.Add("16");
					list.Add("17");
					list.Add("18");
					list.Add("19");
					list.Add("22");
					list.Add("23");
					list.Add("28");
					list.Add("29");
					DataTable dt;
					DataTable dt2;
					if (flag)
					{
						dt = fxbDataAccess.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,z12,z13", this.DQDM, list);
						dt2 = fxbDataAccess.SelectDataMulLine(this.var_z5_2_var, "xuhao,z19,z20", this.DQDM, list);
					}
					else
					{
						dt = fxbDataAccess.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z12) as z12 ,sum(z13) as z13 ", this.DQMC, list);
						dt2 = fxbDataAccess.SelectDataMulLine(this.var_z5_2_var, "xuhao,sum(z19) as z19,sum(z20) as z20", this.DQDM, list);
					}
					if (this.GetData(dt, dt2, row))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表7-2的GetDataLevel方法出错", e);
				result = false;
			}
			return result;
		}
		private bool GetData(DataTable dt4jc_2, DataTable dt5_2, DataRow row)
		{
			bool result;
			try
			{
				double line9Z12 = 0.0;
				double line9Z13 = 0.0;
				double line10Z12 = 0.0;
				double line10Z13 = 0.0;
				double line12Z12 = 0.0;
				double line12Z13 = 0.0;
				double numerator = 0.0;
				double denominator = 0.0;
				double line9Z19 = 0.0;
				double line10Z19 = 0.0;
				double line12Z19 = 0.0;
				// With either table null or empty the loop is skipped, but the combined ratio
				// below is still written as 0 and the method returns true.
				if (dt5_2 != null && dt5_2.Rows.Count > 0 && dt4jc_2 != null && dt4jc_2.Rows.Count > 0)
				{
					string strNumber = string.Empty;
					double z12 = 0.0;
					double z13 = 0.0;
					double z19 = 0.0;
					double z20 = 0.0;
					// The counts must agree; z12 and z13 are read from the dt4jc_2 row with the
					// same xuhao as row i of dt5_2.
					if (dt5_2.Rows.Count != dt4jc_2.Rows.Count)
					{
						result = false;
						return result;
					}
					for (int i = 0; i < dt4jc_2.Rows.Count; i++)
					{
						strNumber = dt5_2.Rows[i]["xuhao"].ToString();
						// GetXuHao returns -1 when row i already carries the code, otherwise the
						// index of the matching row, or 0 when no row matches.
						int xuHaoIndex = this.GetXuHao(i, dt4jc_2, strNumber);
						xuHaoIndex = xuHaoIndex == -1 ? i : xuHaoIndex;
						// Catches the not-found case, because index 0 then points at a row with a
						// different code.
						if (dt4jc_2.Rows[xuHaoIndex]["xuhao"].ToString() != strNumber)
						{
							result = false;
							return result;
						}
						// Blank cells count as 0; non-numeric text makes double.Parse throw, and
						// the catch turns that into false.
						z12 = ((dt4jc_2.Rows[xuHaoIndex]["z12"].ToString().Trim() == "") ? 0.0 : double.Parse(dt4jc_2.Rows[xuHaoIndex]["z12"].ToString().Trim()));
						z13 = ((dt4jc_2.Rows[xuHaoIndex]["z13"].ToString().Trim() == "") ? 0.0 : double.Parse(dt4jc_2.Rows[xuHaoIndex]["z13"].ToString().Trim()));
						z19 = ((dt5_2.Rows[i]["z19"].ToString().Trim() == "") ? 0.0 : double.Parse(dt5_2.Rows[i]["z19"].ToString().Trim()));
						// z20 is read from the same row i, so each of lines 3 to 5
						// subtracts its own z20.
						z20 = ((dt5_2.Rows[i]["z20"].ToString().Trim() == "") ? 0.0 : double.Parse(dt5_2.Rows[i]["z20"].ToString().Trim()));
						// With Fubiao the columns run f01 to f14 in line-code order, with the
						// combined ratio at f05; without it they run f02, f05, f08 and on in steps
						// of three up to f41, with the combined ratio at f14. A code that appears
						// twice overwrites its column with the later row.
						switch (strNumber)
						{
						case "3":
							if (z12 + z13 != 0.0)
							{
								if (z19 - z20 / 3.0 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f01"] = Math.Round((z12 + z13) / (z19 - z20 / 3.0), 2);
									}
									else
									{
										row["f02"] = Math.Round((z12 + z13) / (z19 - z20 / 3.0), 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f01"] = 0;
								}
								else
								{
									row["f02"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f01"] = 0;
							}
							else
							{
								row["f02"] = 0;
							}
							break;
						case "4":
							if (z12 + z13 != 0.0)
							{
								if (z19 - z20 / 3.0 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f02"] = Math.Round((z12 + z13) / (z19 - z20 / 3.0), 2);
									}
									else
									{
										row["f05"] = Math.Round((z12 + z13) / (z19 - z20 / 3.0), 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f02"] = 0;
								}
								else
								{
									row["f05"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f02"] = 0;
							}
							else
							{
								row["f05"] = 0;
							}
							break;
						case "5":
							if (z12 + z13 != 0.0)
							{
								if (z19 - z20 / 3.0 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f03"] = Math.Round((z12 + z13) / (z19 - z20 / 3.0), 2);
									}
									else
									{
										row["f08"] = Math.Round((z12 + z13) / (z19 - z20 / 3.0), 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f03"] = 0;
								}
								else
								{
									row["f08"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f03"] = 0;
							}
							else
							{
								row["f08"] = 0;
							}
							break;
						case "8":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f04"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f11"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f04"] = 0;
								}
								else
								{
									row["f11"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f04"] = 0;
							}
							else
							{
								row["f11"] = 0;
							}
							break;
						case "9":
							line9Z12 = z12;
							line9Z13 = z13;
							line9Z19 = z19;
							break;
						case "10":
							line10Z12 = z12;
							line10Z13 = z13;
							line10Z19 = z19;
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f06"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f17"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f06"] = 0;
								}
								else
								{
									row["f17"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f06"] = 0;
							}
							else
							{
								row["f17"] = 0;
							}
							break;
						case "12":
							line12Z12 = z12;
							line12Z13 = z13;
							line12Z19 = z19;
							break;
						case "16":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f07"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f20"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f07"] = 0;
								}
								else
								{
									row["f20"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f07"] = 0;
							}
							else
							{
								row["f20"] = 0;
							}
							break;
						case "17":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f08"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f23"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f08"] = 0;
								}
								else
								{
									row["f23"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f08"] = 0;
							}
							else
							{
								row["f23"] = 0;
							}
							break;
						case "18":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f09"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f26"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f09"] = 0;
								}
								else
								{
									row["f26"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f09"] = 0;
							}
							else
							{
								row["f26"] = 0;
							}
							break;
						case "19":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f10"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f29"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f10"] = 0;
								}
								else
								{
									row["f29"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f10"] = 0;
							}
							else
							{
								row["f29"] = 0;
							}
							break;
						case "22":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f11"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f32"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f11"] = 0;
								}
								else
								{
									row["f32"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f11"] = 0;
							}
							else
							{
								row["f32"] = 0;
							}
							break;
						case "23":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f12"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f35"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f12"] = 0;
								}
								else
								{
									row["f35"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f12"] = 0;
							}
							else
							{
								row["f35"] = 0;
							}
							break;
						case "28":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f13"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f38"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f13"] = 0;
								}
								else
								{
									row["f38"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f13"] = 0;
							}
							else
							{
								row["f38"] = 0;
							}
							break;
						case "29":
							if (z12 + z13 != 0.0)
							{
								if (z19 != 0.0)
								{
									if (this.Fubiao)
									{
										row["f14"] = Math.Round((z12 + z13) / z19, 2);
									}
									else
									{
										row["f41"] = Math.Round((z12 + z13) / z19, 2);
									}
								}
								else if (this.Fubiao)
								{
									row["f14"] = 0;
								}
								else
								{
									row["f41"] = 0;
								}
							}
							else if (this.Fubiao)
							{
								row["f14"] = 0;
							}
							else
							{
								row["f41"] = 0;
							}
							break;
						default:
							// A code outside the fifteen requested ends the method with false; any
							// columns already written stay set.
							result = false;
							return result;
						}
					}
				}
				denominator = line9Z19 + line10Z19 + line12Z19;
				numerator = line9Z12 + line9Z13 + line10Z12 + line10Z13 + line12Z12 + line12Z13;
				if (denominator != 0.0)
				{
					if (this.Fubiao)
					{
						row["f05"] = Math.Round(numerator / denominator, 2);
					}
					else
					{
						row["f14"] = Math.Round(numerator / denominator, 2);
					}
				}
				else if (this.Fubiao)
				{
					row["f05"] = 0;
				}
				else
				{
					row["f14"] = 0;
				}
				result = true;
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表生成公式f7_2的GetData方法出错", e);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Finds the row of dt whose xuhao equals No, checking row i first. Returns -1 when row i
		/// matches and the first matching index otherwise. Returns 0 when nothing matches, and the
		/// caller tells that case apart by checking the code again.
		/// </summary>
		private int GetXuHao(int i, DataTable dt, string No)
		{
			int result;
			try
			{
				string current = dt.Rows[i]["xuhao"].ToString();
				if (current != No)
				{
					int index = 0;
					for (int j = 0; j < dt.Rows.Count; j++)
					{
						string candidate = dt.Rows[j]["xuhao"].ToString();
						if (candidate == No)
						{
							index = j;
							// Setting j past the end leaves the loop at the first match.
							j = dt.Rows.Count + 1;
						}
					}
					result = index;
				}
				else
				{
					result = -1;
				}
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表7-2的GetXuHao方法出错！", e);
				// Rethrows after logging; GetData's catch turns the exception into false.
				throw;
			}
			return result;
		}
		/// <summary>
		/// Same as GetDataLevel, but sums over every code in this.DQDM_list.
		/// </summary>
		private bool GetDataLevel_XZHZ(DataRow row)
		{
			bool result;
			try
			{
				IDALFxb fxbDataAccess = DALResolver.Instance.Resolve<IDALFxb>();
				if (fxbDataAccess == null)
				{
					result = false;
				}
				else
				{
					List<string> list = new List<string>();
					list.Add("3");
					list.Add("4");
					list.Add("5");
					list.Add("8");
					list.Add("9");
					list.Add("10");
					list.Add("12");
					list.Add("16");
					list.Add("17");
					list.Add("18");
					list.Add("19");
					list.Add("22");
					list.Add("23");
					list.Add("28");
					list.Add("29");
					// The results go through GetData, so the row gets the same columns as the
					// single-region path.
					DataTable dt = fxbDataAccess.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z12) as z12 ,sum(z13) as z13 ", this.DQDM_list, list);
					DataTable dt2 = fxbDataAccess.SelectDataMulLine(this.var_z5_2_var, "xuhao,sum(z19) as z19,sum(z20) as z20", this.DQDM_list, list);
					if (this.GetData(dt, dt2, row))
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception e)
			{
				FXBBase.log.Error("分析表7-2的GetDataLevel_XZHZ方法出错！", e);
				result = false;
			}
			return result;
		}
	}
}
