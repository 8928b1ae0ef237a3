/*
 * Builds either a GrapeCity spreadsheet or a DataTable for one summary table through
 * ZongBiaoPresentViewModel, returning null instead of throwing.
 */
using Beldevo.Module2015.ReportQuery;
using GrapeCity.Windows.SpreadSheet.UI;
using System;
using System.Data;
namespace Beldevo.Module2015.SingleTableReport
{
	public class ZongBiaoTableGenerateHelper
	{
		/// <summary>
		/// Loads the layout and mapping byte resources named after the table and fills a new
		/// spreadsheet synchronously. Returns null when either resource is missing or anything
		/// throws; Moneychange is passed through unchanged.
		/// </summary>
		public static GcSpreadSheet GenerateZongBiaoSpreadSheet(string dqdm, string DBName, string lsjbdm, double Moneychange = 0.001)
		{
			GcSpreadSheet result;
			try
			{
				GcSpreadSheet gcSpreadSheet = new GcSpreadSheet();
				string tableName = string.Empty;
				int underscoreIndex = 0;
				for (int i = 0; i < DBName.Length; i++)
				{
					if (DBName[i] == '_')
					{
						underscoreIndex = i;
						break;
					}
				}
				// No underscore, or one at index 0, keeps the whole name. Otherwise the part
				// before the first underscore is kept, plus any trailing F or f, so "Z3_aF"
				// becomes "Z3F" and is read as "Z3Fssxml" and "Z3Fmapping".
				if (underscoreIndex == 0)
				{
					tableName = DBName;
				}
				else
				{
					tableName = DBName.Substring(0, underscoreIndex);
					if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
					{
						tableName += DBName[DBName.Length - 1];
					}
				}
				// Resources for Z7 and Z8 are named by the full DBName.
				if (tableName == "Z7" || tableName == "Z8")
				{
					tableName = DBName;
				}
				string ssxmlName = string.Format("{0}ssxml", tableName);
				byte[] ssxmlData = (byte[])Properties.Resources.ResourceManager.GetObject(ssxmlName);
				string mappingName = string.Format("{0}mapping", tableName);
				byte[] mappingData = (byte[])Properties.Resources.ResourceManager.GetObject(mappingName);
				if (ssxmlData == null)
				{
					result = null;
				}
				else if (mappingData == null)
				{
					result = null;
				}
				else
				{
					ZongBiaoPresentViewModel presentViewModel = new ZongBiaoPresentViewModel();
					presentViewModel.LoadSync(gcSpreadSheet, DBName, lsjbdm, ssxmlData, mappingData, dqdm, Moneychange, false);
					result = gcSpreadSheet;
				}
			}
			catch (Exception)
			{
				result = null;
			}
			return result;
		}
		public static DataTable GenerateZongBiaoDataTable(string dqdm, string DBName)
		{
			DataTable result;
			try
			{
				ZongBiaoPresentViewModel presentViewModel = new ZongBiaoPresentViewModel();
				result = presentViewModel.LoadDataTable(dqdm, DBName);
			}
			catch (Exception)
			{
				result = null;
			}
			return result;
		}
	}
}
