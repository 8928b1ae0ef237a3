/*
 * Implements IDALFaxx for MySQL over the faxxinfo table, running every statement through
 * DataBaseHelper with parameters. SelectAll builds one ModelFaxxInfo per row from a data reader,
 * and Exist looks up a row by FAMC. Insert and Update share the parameter list from
 * CreateParameters, and Delete removes a row matching both FAMC and ID. UpdateTime is never sent
 * as a parameter; the statements set it from the server clock with now().
 */
using IxvoLia.Model;
using MySql.Data.MySqlClient;
using static IxvoLia.DataAccess.SqlHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace IxvoLia.DataAccess.Faxx
{
    /// <summary>
    /// MY SQL数据库。
    /// </summary>
    public class MySqlDALFaxx : IDALFaxx
    {
        /// <summary>
        /// 获取所有方案
        /// </summary>
        /// <returns></returns>
        public System.Collections.ObjectModel.ObservableCollection<ModelFaxxInfo> SelectAll()
        {
            var result = new System.Collections.ObjectModel.ObservableCollection<ModelFaxxInfo>();
            string sql = "SELECT * FROM  faxxinfo ";
            // No parameters are passed; the using block disposes the reader when the loop ends,
            // also when building a row throws.
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    var faxx = new ModelFaxxInfo(reader);
                    result.Add(faxx);
                }
            }
            return result;
        }
        /// <summary>
        /// 方案存在。
        /// </summary>
        /// <param name="fangAnName">指定方案</param>
        /// <returns></returns>
        public bool Exist(string fangAnName)
        {
            // limit 0, 1 returns at most one row, since only whether any row exists is checked.
            string sql = "select FAMC from faxxinfo where FAMC=@FAMC limit 0, 1";
            var table = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { CreateParameter("@FAMC", fangAnName) });
            // A null table is treated the same as no match.
            if (table != null && table.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 插入反馈方案信息。
        /// </summary>
        /// <param name="fangAnIno">指定方案</param>
        public void Insert(ModelFaxxInfo fangAnIno)
        {
            // A null model is ignored without touching the database.
            if (fangAnIno == null)
            {
                return;
            }
            string sql = "insert into faxxinfo(FAMC,DQDM,XXDM,XXLBDM,LSGXDM,XZQH,SXMZ,GMLQ,BJSX,JJSX,LPTK,UpdateTime,DQBS,XXBS,JSZ,PHX,MZXX) values(@FAMC,@DQDM,@XXDM,@XXLBDM,@LSGXDM,@XZQH,@SXMZ,@GMLQ,@BJSX,@JJSX,@LPTK,now(),@DQBS,@XXBS,@JSZ,@PHX,@MZXX)";
            var parameters = CreateParameters(fangAnIno);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
        }
        /// <summary>
        /// 更新方案。
        /// </summary>
        /// <param name="fangAnIno">指定方案</param>
        public void Update(ModelFaxxInfo fangAnIno)
        {
            if (fangAnIno == null)
            {
                return;
            }
            // Rows are matched by ID alone, so FAMC can be changed; @ID is appended to the shared
            // list because only this statement uses it.
            string sql = "update faxxinfo set FAMC=@FAMC,DQDM=@DQDM,XXDM=@XXDM,XXLBDM=@XXLBDM,LSGXDM=@LSGXDM,XZQH=@XZQH,SXMZ=@SXMZ,GMLQ=@GMLQ,BJSX=@BJSX,JJSX=@JJSX,LPTK=@LPTK,UpdateTime=now(),DQBS=@DQBS,XXBS=@XXBS,JSZ=@JSZ,PHX=@PHX,MZXX=@MZXX where ID=@ID";
            var parameters = CreateParameters(fangAnIno);
            parameters.Add(CreateParameter("@ID", fangAnIno.ID));
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
        }
        /// <summary>
        /// 删除方案。
        /// </summary>
        /// <param name="fangAnInfo">指定方案。</param>
        /// <returns></returns>
        public bool Delete(ModelFaxxInfo fangAnInfo)
        {
            if (fangAnInfo == null)
            {
                return false;
            }
            try
            {
                // true means the statement ran without error, not that a row was removed, since
                // the affected-row count is not checked; any exception gives false.
                string sql = "delete from faxxinfo where FAMC=@FAMC and ID=@ID";
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[] { CreateParameter("@FAMC", fangAnInfo.FAMC), CreateParameter("@ID", fangAnInfo.ID) });
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 创建方案各字段的参数。
        /// </summary>
        /// <param name="fangAnIno">指定方案</param>
        /// <returns></returns>
        private static List<DbParameter> CreateParameters(ModelFaxxInfo fangAnIno)
        {
            // Sixteen parameters, one per placeholder in the insert and update statements other
            // than UpdateTime and ID. A new column needs an entry here and a placeholder in both
            // statements.
            return new List<DbParameter>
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
                CreateParameter("@MZXX", fangAnIno.MZXX)
            };
        }
        /// <summary>
        /// 创建参数，空值按空字符串处理。
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            // A null value becomes an empty string, so a null property is stored as '' rather than
            // NULL; MySqlParameter infers the parameter type from the value.
            return new MySqlParameter(name, value ?? string.Empty);
        }
    }
}
