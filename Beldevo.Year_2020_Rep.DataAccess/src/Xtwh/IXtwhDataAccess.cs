/*
 * Declares clear, count and list operations for two kinds of school errors, J2_6 data and
 * merged-school data. It also lists schools whose fixed assets do not balance.
 */
using System.Collections.ObjectModel;
using IxvoLia.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.Xtwh
{
    /// <summary>
    /// 日期: 2015-12-15
    /// 描述: 定义抽象访问数据表的访问接口
    /// </summary>
    public interface IXtwhDataAccess
    {
        void ClearJ2_6ErrorData();
        int GetJ2_6ErrorDataCount();
        ObservableCollection<ModelSchoolInfo> GetJ2_6ErrorSchools();
        void ClearMergedSchoolData();
        int GetErrorMergedSchoolCount();
        ObservableCollection<ModelSchoolInfo> GetErrorMergedSchools();


        /// <summary>
        /// 日期: 2017-09-08 
        /// 描述: 查询出固定资产不平衡的学校
        /// </summary>
        ObservableCollection<ModelSchoolInfo> SelectGuDingZiChanBuPingSchool();
    }
}
