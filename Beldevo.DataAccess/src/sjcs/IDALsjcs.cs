using System.Collections.Generic;
using System.Data;
using Beldevo.Model.Enums;
namespace Beldevo.DataAccess.sjcs
{
    /// <summary>
    /// 创建临时数据库 父接口
    /// </summary>
    public interface IDALsjcs
    {

        /// <summary>
        /// 数据库名
        /// </summary>
        string DBDataName { get; set; }

        /// <summary>
        /// 清空数据
        /// </summary>
        void DeletAllTableData();


        /// <summary>
        /// 执行数据库脚本
        /// </summary>
        /// <param name="filePath"></param>
        void RunSqlFile(string filePath);

        /// <summary>
        /// 根据单位代码查询数据     
        /// </summary>
        /// <param name="xxtype">学校类型</param>
        /// <param name="dwdm">地区代码</param>
        /// <returns></returns>
        List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm);

        /// <summary>
        /// 根据filter查询数据  
        /// </summary>
        /// <returns></returns>
        List<DataTable> GetDataByDQDM(string filter, bool OnlyJ3J4J5);

        /// <summary>
        /// 创建临时数据库
        /// </summary>
        /// <param name="userType">账号类型</param>
        /// <type> 1县级账号  2地（市）级账号 3省级账号 4学校账号</type>
        void CreateTempDatabaseOrClearData(int userType);

        /// <summary>
        /// 将临时数据库插入数据
        /// </summary>
        /// <param name="clearData">是否情况当前数据库中的数据</param>
        /// <param name="userType">账号类型</param> 
        /// <type> 1县级账号  2地（市）级账号 3省级账号 4学校账号</type>
        void InsertDbFromTempDb(bool clearData, int userType);


        /// <summary>
        /// 检查学校数据库是否有数据
        /// </summary>
        /// <param name="XXDM">学校代码</param>
        /// <returns></returns>
        bool SchoolHasAllData(string XXDM); //手机上报用-判断学校数据库中是否有数据



        /// <summary>
        /// 检查地区数据库是否有全部地区数据
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        bool RegionHasAllData(string DQDM); //手机上报 用 -判断地区数据库中是否有地区数据

        /// <summary>
        /// 检查地区数据库是否有全部地区数据
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        bool J3j4j5HasAllData(string DQDM);  //手机上报 用- 判断j3j4j5数据库中是否有数据
    }
}
