using System.Collections.Generic;
using Beldevo.Model._2015;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
namespace Beldevo.DataAccess.Zbinfor
{
    /// <summary>
    /// 指标DAL父接口
    /// </summary>
    public interface IDALZb
    { 
        #region 自动取数
        /// <summary>
        /// 获取带级别代码、数据库、主键的list
        /// </summary>
        /// <param name="tablename">数据库表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        DataTable SelectDJB(string tablename, string dqdm, ConnectionBase conn);

        /// <summary>
        /// 查询类别之和
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdms">隶属级别代码</param>
        /// <param name="number">次数</param>
        /// <param name="tablename">表名</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        DataTable SelectSumZB(string dqdm, string[] lsjbdms, int number, string tablename, ConnectionBase conn);



        /// <summary>
        /// 查询J5
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="@var">字段名</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        double SelectJ5(string dqdm, string @var, ConnectionBase conn);

        /// <summary>
        /// 查询级别
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="@var">字段名</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        double SelectJB(string dqdm, string @var, string lsgxdm, ConnectionBase conn);

        /// <summary>
        /// 事务处理
        /// </summary>
        /// <param name="sql">sql列表</param>
        /// <returns></returns>
        bool RunAsTransaction(List<string> sql);


        /// <summary>
        /// 查询Data82 不分级别
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="tablename">表名</param>
        /// <param name="var">字段列表</param>
        /// <param name="conn">数据库连接</param>
        /// <param name="reserved">1普通高中2初中</param>
        /// <returns></returns>
        DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string reserved = null);

        /// <summary>
        /// 查询DataBydwdm k21-k51专用
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="tablename">表名</param>
        /// <param name="var">字段列表</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> @var, ConnectionBase conn);
        /// <summary>
        /// 查询DataBydwdm k21-k51专用
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="tablename">表名</param>
        /// <param name="var">字段列表</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> @var, ConnectionBase conn);
        /// <summary>
        /// 分序号查询指标DATa98-Data111专用 级别为4
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="tablename">表名</param>
        /// <param name="xuhao">序号</param>
        /// <param name="@var">字段列表</param>
        /// <param name="casenum">指定序号取不同的级别代码</param>
        /// <param name="conn">数据库连接</param>
        /// <returns></returns>
        DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null);
        #endregion

        #region 数据表
        /// <summary>
        /// 查询已删除指标
        /// </summary>
        /// <returns></returns>
        DataTable SelectDelete();
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="TableName">数据库表名</param>
        void DeleteData(string TableName);

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        DataTable selectdatarunsql(string sql);
        #endregion

        #region 指标页面DAL
        ObservableCollection<ModelZBInfo> Select();
        /// <summary>
        ///  查询所有指标不去除删除的
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelZBInfo> SelectAll();


        /// <summary>
        /// 按级别去查询表头是啥
        /// </summary>
        /// <param name="Lsjbdm">级别代码</param>
        /// <returns></returns>
        string Selectbiaoti2(string TableName, string Lsjbdm);

        /// <summary>
        /// 查询指标
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        int GetLevelNum(string DQDM);

        /// <summary>
        /// 查询Data82表中的DJB的BIAOTI3
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        DataTable SelectOne(string DBName, string dqdm);


        //判断是否是空数据库
        bool JUDGE();

        /// <summary>
        ///  查询所有指标分县表
        /// </summary>
        /// <returns></returns>
        DataTable GetALLFXBTableForTime();
        /// <summary>
        /// 数据库瘦身小闪屏用
        /// </summary>
        /// <returns></returns>
        ObservableCollection<ModelZBInfo> SelectDBSC();

        /// <summary>
        /// b1表tablename，没地区代码的
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        DataTable SelectDJBWithOutDqdm(string tablename, ConnectionBase conn);

        /// <summary>
        /// 获取保存指标（Datadelete的方式不同，保存理论数）的表
        /// </summary>
        /// <returns></returns>
        DataTable GetTableZBInfo();

        /// <summary>
        /// 上采集库
        /// </summary>
        /// <returns></returns>
        bool TruncatezfxbTables();

        #endregion
                /// <summary>
        /// 根据单位代码查询理论数校验后的数据
        /// </summary>
        /// <param name="tableDBName">数据库表名</param>
        /// <param name="dqdm">代码</param>
        /// <param name="lsjbdm">级别代码</param>
        /// <returns></returns>
        DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm);

        /// <summary>
        /// 2018-01-09
        /// 保存Z1教育部中央部门填报金额
        /// </summary>
        void SaveJiaoYuBuLuRuShuJu(double value);

        /// <summary>
        /// 2018-01-09
        /// 获取Z1教育部中央部门填报金额
        /// </summary>
        /// <returns></returns>
        double GetZ1JiaoYuBuLuRuShuJu();

    }
}
