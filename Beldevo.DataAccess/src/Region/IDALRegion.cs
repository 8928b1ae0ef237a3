using System.Collections.Generic;
using Beldevo.Model._2015;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

namespace Beldevo.DataAccess.Region
{
    /// <summary>
    /// 地区信息业务逻辑
    /// </summary>
    public interface IDALRegion
    { 
        /// <summary>
        /// 根据调查地区查询地区下的总条数
        /// </summary>
        /// <param name="defaultDQDM">地区代码</param>
        /// <param name="firstChar">模糊查询首字符</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <param name="levelnum">查询地区级别</param>
        /// <param name="dqdmOrdqmc">地区代码或地区名称</param>
        /// <param name="tableName">所在数据库表名</param>
        /// <returns></returns>
        int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo",int levelnum=-1);
        /// <summary>
        /// DataTable查询地区记录数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否以主体单位地区展示1.21</param>
        /// <param name="levelnum">行政代码有效码位数</param>
        /// <returns></returns>
        int Count(string dqdm,bool global,int levelnum = -1);
        /// <summary>
        /// 地区查找
        /// </summary>
        /// <param name="defaultDQDM">地区代码</param>
        /// <param name="dqdmOrdqmc">地区名称或地区代码</param>
        /// <param name="dqmcFirstChar">地区汉字首字母大写</param>
        /// <param name="index">分页起始位置</param>
        /// <param name="length">分页记录数</param>
        /// <param name="sortColumn">要排序的列名</param>
        /// <param name="order">排序方式</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <param name="tableName">所在数据库表名</param>
        /// <param name="levelnum">层级</param>
        /// <returns></returns>
        ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1);
        /// <summary>
        /// 查询全部地区记录
        /// </summary>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <returns></returns>
        DataTable SelectAllDataTable(string dqdm, bool global);
        /// <summary>
        /// 查询全部DataTable记录
        /// </summary>
        DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global);
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <param name="index">开始下边</param>
        /// <param name="length">记录数</param>
        /// <param name="sortColumn">要排序的列名</param>
        /// <param name="order">排序方式</param>
        /// <param name="tableName">所在数据库表名</param>
        /// <param name="levelnum">层级</param>
        /// <returns></returns>
        ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1);
        /// <summary>
        /// 查询等于条件的所有地区
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelnum">层级</param>
        /// <returns></returns>
        ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum);
        /// <summary>
        /// 根据地区代码查询本地区名称和下级地区名称的拼接
        /// </summary>
        /// <param name="dqdmPex">地区代码前缀</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <returns></returns>
        List<IxvoLia.Unity.GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false);
        /// <summary>
        /// 查询地区信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <param name="tablename">数据库表名称</param>
        /// <param name="datasetName">数据集合名称</param>
        /// <returns></returns>
        ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "");
        /// <summary>
        /// 查询上级地区及父亲级别
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <returns></returns>
        DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false);
        /// <summary>
        /// 获取级别
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">1.21调查显示统计学校所在地数据</param>
        /// <returns></returns>
        int GetLevelNum(string dqdm, bool global = false);

        /// <summary>
        /// 通过地区代码返回地区名称
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        string SelectDQMC(string dqdm);
        /// <summary>
        /// 地区代码是地区名称
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="ShiJidqdm">上级地区名称</param>
        /// <returns></returns>
        string SelectDQDM(string dqmc, string ShiJidqdm);
        /// <summary>
        /// 地区模糊查询
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        Dictionary<string, string> FuzzyQueryDQMC(string dqdm);
        /// <summary>
        /// 省市县村级别的代码
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelNumber">开始级别</param>
        /// <param name="endlevelNumber">结束级别</param>
        /// <returns></returns>
        DataTable SelectAllList(string dqdm, int levelNumber, int endlevelNumber);
        /// <summary>
        /// 查询地区信息
        /// </summary>
        /// <param name="dqmc">地区名称</param>
        /// <param name="ShiJidqdm">上一级地区地区代码</param>
        /// <param name="strdqdm">地区代码</param>
        /// <returns></returns>
        string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm);
        /// <summary>
        /// 查询某省某市下的地区名称
        /// </summary>
        /// <param name="ShengOrShiDQDM"></param>
        /// <param name="dqmc"></param>
        /// <returns></returns>
        string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc);
        /// <summary>
        /// 查询低于行政级别4的地区
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levelnum">层级</param>
        /// <returns></returns>

        DataTable SelectBydqdmlevel(string dqdm, int levelnum);
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="model">地区信息模型</param>
        /// <param name="datatableName">数据库表名</param>
        /// <param name="datasetName">数据集名称</param>
        /// <param name="trans">数据库事务</param>
        /// <returns></returns>
        bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "");
        /// <summary>
        /// 复制当前数据到目标数据库中
        /// </summary>
        /// <param name="TargetDBName">目标数据库名地址</param> 
        /// <param name="dqdm">代码</param> 
        /// <param name="regionTableName">区域表名</param> 
        void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo");

        /// <summary>
        /// 查询区域列表
        /// </summary>
        /// <returns></returns>
        List<ModelRegionInfo> SelectAll();

        /// <summary>
        /// 查询非统计地区所有
        /// </summary>
        /// <returns></returns>
        List<ModelRegionInfo> SelectAllFeiTongJi();

    }
}
