using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using log4net;

namespace Beldevo.DataAccess.Fxbinfor
{
    /// <summary>
    /// 处理SQLSERVER数据库
    /// </summary>
    public class SqlServerDalFxb : IDALFxb
    {

        #region 显示数据

        /// <summary>
        /// 获得上一年和当年同一张分析表的查询结果
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校层级</param>
        /// <returns>返回结果集</returns>
        public DataTable SelectLastYearFxb(string tablename, string dqdm, string schooldif)
        {
            return null;
        }

        /// <summary>
        /// 查询单行分析表查询结果
        /// </summary>
        /// <param name="tablename">分析表</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>查询结果集</returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            return null;
        }

        /// <summary>
        /// 查询多行分析表查询结果
        /// </summary>
        /// <param name="tablename">分析表</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xuhao">序号</param>
        /// <returns>查询结果集</returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            return null;
        }

        /// <summary>
        /// 运行事物
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> sql)
        {
            return true;
        }

        /// <summary>
        /// 判断是否需要运行Z
        /// </summary>
        /// <returns></returns>
        public bool JudgePreFxbneedZb()
        {
            return true;
        }

        /// <summary>
        /// 查询单行分析表查询结果
        /// </summary>
        /// <param name="tablename">分析表</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="dqdm_list">地区代码</param>
        /// <returns>查询结果集</returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            return null;
        }

        /// <summary>
        /// 查询多行分析表查询结果
        /// </summary>
        /// <param name="tablename">分析表</param>
        /// <param name="sql">SQL语句</param>
        /// <param name="dqdm_list">地区代码</param>
        /// <param name="xuhao">序号</param>
        /// <returns>查询结果集</returns>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            return null;
        }

        /// <summary>
        /// 查询出要清空的分析表
        /// </summary>
        /// <returns>要清空的分析表</returns>
        public DataTable SelectDelete()
        {
            return null;
        }

        /// <summary>
        /// 清空分析表中一张分析表
        /// </summary>
        /// <param name="TableName"></param>
        public void DeleteData(string TableName)
        {
            return;
        }

        /// <summary>
        /// 获得1年以前的随时间变化的所有表
        /// </summary>
        /// <returns>结果集</returns>
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            return null;
        }

        /// <summary>
        /// 获得所有表(查询表明和中文解释)
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> Select()
        {
            return null;
        }
        #endregion

        #region 插入数据

        /// <summary>
        /// 删除分析表数据
        /// </summary>
        /// <param name="insql">表名</param>
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dblist"></param>
        /// <param name="num"></param>
        /// <param name="znum"></param>
        /// <param name="schooldif"></param>
        public void InsertAll(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            return;
        }
        #endregion

        #region 其他查询

        /// <summary>
        /// 将存储的Var值更新数据
        /// </summary>
        /// <param name="sql"></param>
        public void Update(string sql)
        {
            return;
        }

        /// <summary>
        /// 按"地区代码"查询分析表,判断数据库是否存在
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>判断结果true和false</returns>
        public bool CountDQDM(string DBName, string dqdm)
        {
            return false;
        }

        /// <summary>
        /// 按"地区代码"查询分析表,判断数据库是否存在
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校层级</param>
        /// <returns>判断结果true和false</returns>
        public bool CountDqdmAndSchooldif(string DBName, string dqdm, string schooldif)
        {
            return false;
        }

        /// <summary>
        /// 按"地区代码"查询分析表中第一条数据
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="sch">学校层级</param>
        /// <returns>数据</returns>
        public DataTable SelectOne(string DBName, string dqdm, string sch=null)
        {
            return null;
        }

        /// <summary>
        /// 获得所有的分析表(仅表名+address)
        /// </summary>
        /// <returns>表名和address</returns>
        public DataTable SelectFenXiBiaoTable()
        {
            return null;
        }

        /// <summary>
        /// 按"层级"和"year"删除fzbfxb
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="Schooldif">层级</param>
        public void DeleteFXB(string DBName, string dqdm, string Schooldif = null)
        {
            return;
        }

        #region 新增

        /// <summary>
        /// 查询分析表配置信息
        /// </summary>
        /// <param name="tablenames">要查询的表名</param>
        /// <returns>要查询的分析表</returns>
        public ObservableCollection<ModelFXBInfo> SelectAll(List<string> tablenames)
        {
            return null;
        }

        /// <summary>
        /// 返回所有分析表配置信息
        /// </summary>
        /// <returns>所有分析表</returns>
        public ObservableCollection<ModelFXBInfo> SelectAll()
        {
            return null;
        }

        /// <summary>
        /// 返回分析表配置信息
        /// </summary>
        /// <returns>指定分析表</returns>
        public ModelFXBInfo GetFxbInfo(string tablename)
        {
            return null;
        }
        /// <summary>
        /// 返回分析表配置信息ex
        /// </summary>
        /// <returns>指定分析表</returns>
        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            return null;
        }

        /// <summary>
        /// 返回分析表配置信息和tablename
        /// </summary>
        /// <returns>指定分析表</returns>
        public DataTable SelectTableNameDeTail()
        {
            return null;
        }
        #endregion

        #region 组装2015新加的分析表单个报表
        public DataTable GetTableFXBInfo()
        {
            return null;
        }
        #endregion
        #endregion
    }
}
