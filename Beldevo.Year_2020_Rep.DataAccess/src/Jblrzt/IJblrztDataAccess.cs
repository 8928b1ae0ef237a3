using System.Collections.Generic;
using System.Collections.ObjectModel;
using IxvoLia.Model;

namespace Beldevo.Year_2020_Rep.DataAccess.Jblrzt
{
    /// <summary>
    /// 日期: 2015-07-21
    /// 描述: 基本录入状态 DAL 接口
    /// </summary>
    public interface IJblrztDataAccess
    {
        /// <summary>
        /// 日期: 2015-07-21
        /// 描述: 根据 地区代码 获取记录数
        /// </summary>
        int GetCount(string pDqdm, bool pIsRegion, int pType);

        /// <summary>
        /// 日期: 2015-07-24
        /// 描述: 获取并返回该地区的记录数统计
        /// </summary>
        /// <returns>（小于1501：国家课程方案学校，大于1500：自定义课程方案学校）</returns>
        Dictionary<int, long> GetCountByAll(string pDqdm, bool pIsRegion);

        /// <summary>
        /// 日期: 2015-07-21
        /// 描述:  根据地区代码获 ModelJbluztInfo 信息集合。
        /// </summary>
        /// <param name="pDqdm">选中的地区代码，为生成SQL提供依据</param>
        /// <param name="pType">查询条件：具体的类别</param>
        /// <returns>返回学校基本录入状态对象集合（未填报学校、部分填报学校、已填报学校基本录入状态对象，无法匹配决策常量）</returns>
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfos(string pDqdm, bool pIsRegion, int pType, int pStartIndex, int pCount, string pSortColumn, string pSortOrder);

        /// <summary>
        /// 日期: 2015-07-21
        /// 描述: 修改地区的 JBLUZTinfo 信息
        /// </summary>
        /// <param name="pModelJbluztInfo">基本录入实体类对象。</param>
        /// <returns>true:执行修改成功，false:执行修改失败。</returns>
        bool UpdateModelJbluztInfo(ModelJBLUZTinfo pModelJbluztInfo);

        /// <summary>
        /// 日期: 2015-07-21
        /// 描述:批量更新系统预知未录入学校类型和未录原因
        /// </summary>
        /// <param name="pDqdm">地区代码</param>
        /// <param name="pType">学校类型</param>
        /// <param name="pNullDesc">为空类型</param>
        /// <returns>true:执行修改成功，false:执行修改失败。</returns>
        bool BatchUpdateModelJbluztInfo(string pDqdm, int pType, string pNullDesc, List<string>[] pCodeLst = null);

        /// <summary>
        /// 日期: 2015-10-24
        /// 描述: 根据 地区代码 获取 自定义方案的学校 ,但未录入信息 的学校来提供数据
        /// </summary>
        /// <returns>未确定学校类型和未录原因</returns>
        ObservableCollection<ModelJBLUZTinfo> GetModelJbluztInfosByZDYschoolnodata(string pDqdm, string pSortColumn, string pSortOrder);

        /// <summary>
        /// Count that goes with GetModelJbluztInfosByZDYschoolnodata for the same pDqdm, so the two
        /// must apply the same filter. It takes no sort arguments because ordering cannot change a
        /// count.
        /// </summary>
        int GetModelJbluztInfosByZDYschoolnodataCount(string pDqdm);
    }
}
