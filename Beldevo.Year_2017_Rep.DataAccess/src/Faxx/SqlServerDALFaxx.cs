/*
 * Reads and writes rows of the dbo.faxxinfo table through the shared SqlHelper.DataBaseHelper, and
 * turns each row into a ModelFaxxInfo on read. Every value passes through CreateParameter, which
 * sends it as a string, so numeric properties also reach SQL Server as text. Insert and Update
 * stamp UpdateTime with the server's getdate() rather than a client value. Update targets one row
 * by ID, and Delete matches on both FAMC and ID. Insert and Update ignore a null model, and Delete
 * returns false for one.
 */
using System;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlClient;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.DataAccess.Faxx
{
    /// <summary>
    /// Sql Server数据库
    /// </summary>
    public class SqlServerDALFaxx : IDALFaxx
    {
        /// <summary>
        /// 查询数据库中是否存在方案记录信息
        /// </summary>
        /// <returns>返回查询集</returns>
        public ObservableCollection<ModelFaxxInfo> SelectAll()
        {
            ObservableCollection<ModelFaxxInfo> list = new ObservableCollection<ModelFaxxInfo>();
            string str_sql = "SELECT * FROM  dbo.faxxinfo ";
            // The using block disposes the reader even if a ModelFaxxInfo constructor throws. Rows
            // are built one at a time while the reader is open, and an empty table yields an empty
            // collection rather than null.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(
                CommandType.Text, str_sql, null))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFaxxInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询数据库中是否存在指定名称的方案
        /// </summary>
        /// <param name="fangAnName">方案名称</param>
        /// <returns>存在方案，返回true；不存在，返回false</returns>
        public bool Exist(string fangAnName)
        {
            // top 1 stops the lookup at a single row, so the result only tells whether any match
            // exists, not how many.
            string sql = "select top 1 FAMC from dbo.faxxinfo where FAMC=@FAMC";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { CreateParameter("@FAMC", fangAnName) });
            // A null DataTable from the helper is treated like zero rows, so Exist returns false
            // in both cases.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 新增方案记录
        /// </summary>
        /// <param name="fangAnIno">方案信息</param>
        public void Insert(ModelFaxxInfo fangAnIno)
        {
            // A null model is ignored without an exception, and no statement is sent.
            if (fangAnIno == null)
            {
                return;
            }

            // UpdateTime is not taken from the model but set by getdate() on the server, which is
            // why the 19 listed columns have only 18 parameters below.
            string sql =
            "insert into dbo.faxxinfo(FAMC,DQDM,XXDM,XXLBDM,LSGXDM,XZQH,SXMZ,GMLQ,BJSX,JJSX,LPTK,UpdateTime,DQBS,XXBS,JSZ,PHX,MZXX,ZHLG,CXFLDM) values(@FAMC,@DQDM,@XXDM,@XXLBDM,@LSGXDM,@XZQH,@SXMZ,@GMLQ,@BJSX,@JJSX,@LPTK,getdate(),@DQBS,@XXBS,@JSZ,@PHX,@MZXX,@ZHLG,@CXFLDM)";
            // SqlParameter binds by name, so the order of this array need not follow the column
            // order in the statement.
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@FAMC", fangAnIno.FAMC),
                CreateParameter("@DQDM", fangAnIno.DQDM),
                CreateParameter("@XXDM", fangAnIno.XXDM),
                CreateParameter("@XXLBDM", fangAnIno.XXLBDM),
                CreateParameter("@LSGXDM", fangAnIno.LSGXDM),
                CreateParameter("@XZQH", fangAnIno.XZQH),
                CreateParameter("@SXMZ", fangAnIno.SXMZ),
                CreateParameter("@GMLQ", fangAnIno.GMLQ),
                CreateParameter("@BJSX", fangAnIno.BJSX),
                CreateParameter("@JJSX", fangAnIno.JJSX),
                CreateParameter("@LPTK", fangAnIno.LPTK),
                CreateParameter("@DQBS", fangAnIno.DQBS),
                CreateParameter("@XXBS", fangAnIno.XXBS),
                CreateParameter("@JSZ", fangAnIno.JSZ),
                CreateParameter("@PHX", fangAnIno.PHX),
                CreateParameter("@MZXX", fangAnIno.MZXX),
                CreateParameter("@ZHLG", fangAnIno.ZHLG),
                CreateParameter("@CXFLDM", fangAnIno.CXFLDM)
            };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 更新方案记录
        /// </summary>
        /// <param name="fangAnIno">方案信息</param>
        public void Update(ModelFaxxInfo fangAnIno)
        {
            if (fangAnIno == null)
            {
                return;
            }

            // Every column except ID is overwritten from the model, and UpdateTime is reset to the
            // server time. If no row has the given ID, nothing changes and no error is raised.
            string sql =
            "update dbo.faxxinfo set FAMC=@FAMC,DQDM=@DQDM,XXDM=@XXDM,XXLBDM=@XXLBDM,LSGXDM=@LSGXDM,XZQH=@XZQH,SXMZ=@SXMZ,GMLQ=@GMLQ,BJSX=@BJSX,JJSX=@JJSX,LPTK=@LPTK,UpdateTime=getdate(),DQBS=@DQBS,XXBS=@XXBS,JSZ=@JSZ,PHX=@PHX,MZXX=@MZXX,ZHLG=@ZHLG,CXFLDM=@CXFLDM where ID=@ID";
            // @ID sits in the middle of the array, which is harmless because parameters bind by
            // name.
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@FAMC", fangAnIno.FAMC),
                CreateParameter("@DQDM", fangAnIno.DQDM),
                CreateParameter("@XXDM", fangAnIno.XXDM),
                CreateParameter("@XXLBDM", fangAnIno.XXLBDM),
                CreateParameter("@LSGXDM", fangAnIno.LSGXDM),
                CreateParameter("@XZQH", fangAnIno.XZQH),
                CreateParameter("@SXMZ", fangAnIno.SXMZ),
                CreateParameter("@GMLQ", fangAnIno.GMLQ),
                CreateParameter("@BJSX", fangAnIno.BJSX),
                CreateParameter("@JJSX", fangAnIno.JJSX),
                CreateParameter("@LPTK", fangAnIno.LPTK),
                CreateParameter("@ID", fangAnIno.ID),
                CreateParameter("@DQBS", fangAnIno.DQBS),
                CreateParameter("@XXBS", fangAnIno.XXBS),
                CreateParameter("@JSZ", fangAnIno.JSZ),
                CreateParameter("@PHX", fangAnIno.PHX),
                CreateParameter("@MZXX", fangAnIno.MZXX),
                CreateParameter("@ZHLG", fangAnIno.ZHLG),
                CreateParameter("@CXFLDM", fangAnIno.CXFLDM)
            };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 删除方案记录
        /// </summary>
        /// <param name="fangAnInfo">方案信息</param>
        /// <returns>成功删除，返回true</returns>
        public bool Delete(ModelFaxxInfo fangAnInfo)
        {
            if (fangAnInfo == null)
            {
                return false;
            }

            // Any exception from the delete, such as a connection failure, is swallowed and
            // reported only as false. True means the statement ran, even if no row matched both
            // FAMC and ID.
            try
            {
                string sql = "delete from dbo.faxxinfo where FAMC=@FAMC and ID=@ID";
                DbParameter[] parameters = new DbParameter[]
                {
                    CreateParameter("@FAMC", fangAnInfo.FAMC),
                    CreateParameter("@ID", fangAnInfo.ID)
                };
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 创建文本参数，空值按空字符串处理
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns>参数</returns>
        private static DbParameter CreateParameter(string name, object value)
        {
            // Convert.ToString turns a null property into an empty string, so it is stored as ''
            // rather than DBNull. For example, an ID of 7 is sent as the text "7".
            return new SqlParameter(name, Convert.ToString(value));
        }
    }
}
