/*
 * Declares the check-record operations each engine class must provide. These cover reading data by
 * table name, inserting, updating and deleting ModelFXBCheck records, and filtered statistics.
 * Most statistics come in two forms: an observable collection, usually paged, and a DataTable that
 * takes the same filters without paging.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbjy
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALFxbjy
    {
        DataTable SelectDataByTableName(string tableName, string dqdm);
        DataTable SelectDataByTableName(string tableName, string dqdm, string schooldif);
        DataTable SelectDataByTableNameWithDqdm(string tableName, string dqdm);
        /// <summary>
        /// Insert and Update return an int, while Delete returns a bool.
        /// </summary>
        int Insert(ModelFXBCheck model);
        int Update(ModelFXBCheck model);
        bool isExist(ModelFXBCheck model);
        /// <summary>
        /// Delete takes the long record id rather than a model.
        /// </summary>
        bool Delete(long recordID);
        List<ModelFXBCheck> GetTJZJIs2();
        /// <summary>
        /// totalCount is passed by ref so the implementation can hand a total back alongside the
        /// page, and limitIndex and limitLength select the page. Every filter is optional: strings
        /// default to null, flags to false, and the numeric bounds and isValidate to null.
        /// </summary>
        ObservableCollection<ModelFXBCheck> GetReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, string fxbName = null, string fxbZB = null, string changeType = null, string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null);
        /// <summary>
        /// Takes the same filters as GetReasonStatistics but has no paging, no count and no
        /// isOnlyCount.
        /// </summary>
        DataTable GetReasonStatisticsDataTable(string dqdm = null, string fxbName = null, string fxbZB = null, string changeType = null, string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null);
        /// <summary>
        /// Unlike GetReasonStatistics, the three level flags come before fxbName here, so
        /// positional callers must follow this order.
        /// </summary>
        ObservableCollection<ModelFXBCheck> GetZBReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null);
        DataTable GetZBReasonStatisticsDataTable(string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null, double? minZengJian = null, double? maxZengJian = null);
        DataTable GetNotSysDataTable(string tableNameEx = null);
        DataTable SelectReasonsShengji(string tableName, string zhibiao);
        DataTable SelectChangeType(string tableName, string zhibiao, int dmlength);
        int GetNotExplainCount();
        int GetTJZJis2Count();
        bool isShangBao();
        DataTable GetDataTableForExport();
        bool lastYearHasData();
        /// <summary>
        /// GetCount and GetPageData take their filters in the same order, while GetDataTable puts
        /// isJY and isBianDong first. changType defaults to null in all of them.
        /// </summary>
        int GetCount(string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null, string fxbzb = null, string changReason = null, bool isBianDong = false);
        DataTable GetDataTable(bool isJY = false, bool isBianDong = false, string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, string dqmc = null, string fxbzb = null, string changReason = null);
        /// <summary>
        /// This is the only one of these methods that adds a categoryId filter.
        /// </summary>
        ObservableCollection<ModelFxbGroupBy> GetGroupByData(string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, int? categoryId = null, bool isJY = false, bool isBianDong = false);
        ObservableCollection<ModelFXBCheck> GetPageData(int limitIndex, int limitLength, string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null, string fxbzb = null, string changReason = null, bool isBianDong = false);
        /// <summary>
        /// Identifies one record by dqdm, xuhao, fxbdm and an int lsjbdm.
        /// </summary>
        ModelFXBCheck GetSingleModel(string dqdm, string xuhao, string fxbdm,int lsjbdm);
        /// <summary>
        /// All thirteen arguments are required: the column names, the indicator, the database name,
        /// three level flags, the region code, two ints, a from/to value pair and a ChangeType.
        /// </summary>
        DataTable SelectDataByZhiBiao(string lastColumnName, string currentColumnName, string CurrentZhiBiao, string TableDBName, bool ShengJ, bool ShiJ, bool XianJ, string DQDM, int levelnum, int FxbSelectNum, string FromValue, string ToValue, ChangeType ChangeTypeModel);
    }
}
