/*
 * Declares the data access for the analysis-table check tips. It reads and writes single
 * ModelFXBCheck records, counts and pages them under optional filters, builds reason statistics,
 * and rebuilds the tip table through a temporary copy. Every filter parameter has a default, so
 * callers name only the filters they use.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbjy
{
    /// <summary>
    /// Data access for the analysis-table check tips (fxbvalidtip), as its engine classes implement it.
    /// </summary>
    public interface IDALFxbjy
    {
        DataTable SelectDataByTableName(string tableName, string dqdm);
        DataTable SelectDataByTableName(string tableName, string dqdm, string schooldif);
        DataTable SelectDataByTableNameWithDqdm(string tableName, string dqdm);
        int Insert(ModelFXBCheck model);
        int Update(ModelFXBCheck model);
        bool isExist(ModelFXBCheck model);
        bool Delete(long recordID);
        /// <summary>
        /// lsjbdm is an int here, while dqdm, xuhao and fxbdm are strings. The last flag defaults
        /// to false.
        /// </summary>
        ModelFXBCheck GetSingleModel(string dqdm, string xuhao, string fxbdm, int lsjbdm,bool isUsedOriginalFxbValidTip=false);
        /// <summary>
        /// changType can default to null only because ChangeType is a reference type. GetPageData
        /// takes the same filters in the same order, so a pager can count with these values and
        /// then fetch one page with limitIndex and limitLength.
        /// </summary>
        int GetCount(string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null, string fxbzb = null, string changReason = null, bool isBianDong = false);
        List<ModelFXBCheck> GetTJZJIs2();
        ObservableCollection<ModelFXBCheck> GetPageData(int limitIndex, int limitLength, string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null, string fxbzb = null, string changReason = null, bool isBianDong = false);
        /// <summary>
        /// totalCount is passed by ref, so the page and the total come back from one call. The
        /// DataTable twin takes the same filters without paging, isOnlyCount or totalCount.
        /// </summary>
        ObservableCollection<ModelFXBCheck> GetReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, string fxbName = null, string fxbZB = null , string changeType = null, string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null);
        DataTable GetReasonStatisticsDataTable(string dqdm = null, string fxbName = null, string fxbZB = null , string changeType = null, string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null);
        /// <summary>
        /// Follows the same pattern as GetReasonStatistics, grouped by indicator. Here isSheng,
        /// isShi and isXian come right after dqdm instead of after the reason filters, so
        /// positional arguments do not carry over between the two methods.
        /// </summary>
        ObservableCollection<ModelFXBCheck> GetZBReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null);
        DataTable GetZBReasonStatisticsDataTable(string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null, double? minZengJian = null, double? maxZengJian = null);
        ObservableCollection<ModelFxbGroupBy> GetGroupByData(string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, int? categoryId = null, bool isJY = false,bool isBianDong=false);
        DataTable GetDataTable(bool isJY = false,bool isBianDong=false, string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, string dqmc = null, string fxbzb = null, string changReason = null);
        DataTable GetNotSysDataTable(string tableNameEx = null);
        DataTable SelectReasonsShengji(string tableName,string zhibiao);
        DataTable SelectChangeType(string tableName, string zhibiao, int dmlength);
        DataTable SelectChangeTypeSum(string tableName, string xuhao, int dmlength, string changetype, string changereason);
        int GetNotExplainCount(string dqdm);
        int GetTJZJis2Count(string dqdm);
        bool isShangBao(string dqdm);
        DataTable GetDataTableForExport();
        DataTable SelectDataByZhiBiao(string lastColumnName, string currentColumnName, string CurrentZhiBiao, string TableDBName, bool ShengJ, bool ShiJ, bool XianJ, string DQDM, int levelnum, int FxbSelectNum, string FromValue, string ToValue, ChangeType ChangeTypeModel);
        bool lastYearHasData(int year);
        /// <summary>
        /// These members create a temporary tip table, fill it, and then rename or drop tables. The
        /// interface fixes no order, so callers must keep whatever order the implementation
        /// expects.
        /// </summary>
        void CreateFxbvalidtipTemp();
        void PrepareFxbvalidtipIntoTemp(List<GenericKV<string, string, string, string, string, string, string, string, string>> fxbjyConfigList, int levelnum);
        void InsertFxbvalidtipIntoTempSatisfyStd(List<DataRow> listDataRow);
        void UpdateFxbvalidtipTemp();
        void RenameTable(string tableOldName, string tableNewName);
        void DropTable(string tableName);
        void InsertIntoFxbvalidtipTempIsvalidEquals0();
    }
}
