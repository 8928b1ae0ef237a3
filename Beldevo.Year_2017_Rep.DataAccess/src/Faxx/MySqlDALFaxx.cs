/*
 * Keeps ModelFaxxInfo records in the MySQL table faxxinfo through SqlHelper.DataBaseHelper. Reads
 * either load every row or check whether a FAMC value is present. Insert, Update and Delete send
 * fixed statements whose values CreateParameters binds as positional @p0, @p1 and so on. Because
 * the names come from argument order, each statement's placeholders must match the order of the
 * values passed after it. UpdateTime is set by the server with now() on insert and update, not
 * taken from the model.
 */
#region using
using IxvoLia.Model;
using MySql.Data.MySqlClient;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
#endregion


namespace Beldevo.Year_2017_Rep.DataAccess.Faxx
{
    public class MySqlDALFaxx : IDALFaxx
    {
        /// <summary>
        /// Loads all rows with no filter or ordering; each row becomes a model while the reader is
        /// on it.
        /// </summary>
        public ObservableCollection<ModelFaxxInfo> SelectAll()
        {
            var result = new ObservableCollection<ModelFaxxInfo>();

            string stSql = "SELECT * FROM  faxxinfo ";
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, stSql))
            {
                while (reader.Read())
                {
                    result.Add(new ModelFaxxInfo(reader));
                }
            }

            return result;
        }

        public bool Exist(string fangAnName)
        {
            // LIMIT 0, 1 stops after the first match, since only presence matters.
            string stSql = "select FAMC from faxxinfo where FAMC=@p0 limit 0, 1";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, stSql, CreateParameters(fangAnName));

            // A null table and a table with zero rows both mean the name is absent.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        public void Insert(ModelFaxxInfo fangAnIno)
        {
            // A null record is ignored; nothing is written.
            if (fangAnIno == null)
                return;

            string stSql =
                "insert into faxxinfo(FAMC,DQDM,XXDM,XXLBDM,LSGXDM,XZQH,SXMZ,GMLQ,BJSX,JJSX,LPTK,UpdateTime,DQBS,XXBS,JSZ,PHX,MZXX,ZHLG,CXFLDM) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,now(),@p11,@p12,@p13,@p14,@p15,@p16,@p17)";
            // Eighteen values map to @p0 through @p17 in order. UpdateTime sits between @p10 and
            // @p11 in the column list as now(), so it takes no parameter, and ID is not written.
            DbParameter[] parameters = CreateParameters(
                    fangAnIno.FAMC, fangAnIno.DQDM, fangAnIno.XXDM, fangAnIno.XXLBDM, fangAnIno.LSGXDM, fangAnIno.XZQH,
                    fangAnIno.SXMZ, fangAnIno.GMLQ, fangAnIno.BJSX, fangAnIno.JJSX , fangAnIno.LPTK, fangAnIno.DQBS, fangAnIno.XXBS, fangAnIno.JSZ, fangAnIno.PHX, fangAnIno.MZXX, fangAnIno.ZHLG, fangAnIno.CXFLDM);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, stSql, parameters);
        }

        public void Update(ModelFaxxInfo fangAnIno)
        {
            if (fangAnIno == null)
                return;

            string stSql =
                "update faxxinfo set FAMC=@p0,DQDM=@p1,XXDM=@p2,XXLBDM=@p3,LSGXDM=@p4,XZQH=@p5,SXMZ=@p6,GMLQ=@p7,BJSX=@p8,JJSX=@p9,LPTK=@p10,UpdateTime=now(),DQBS=@p12,XXBS=@p13,JSZ=@p14,PHX=@p15,MZXX=@p16,ZHLG=@p17,CXFLDM=@p18 where ID=@p11";
            // ID is passed twelfth, so it becomes @p11, the WHERE key; that is why the SET list
            // jumps from @p10 to @p12. FAMC is itself written as @p0, so it can change too.
            DbParameter[] parameters = CreateParameters(
                    fangAnIno.FAMC, fangAnIno.DQDM, fangAnIno.XXDM, fangAnIno.XXLBDM, fangAnIno.LSGXDM, fangAnIno.XZQH,
                    fangAnIno.SXMZ, fangAnIno.GMLQ, fangAnIno.BJSX, fangAnIno.JJSX, fangAnIno.LPTK, fangAnIno.ID, fangAnIno.DQBS, fangAnIno.XXBS, fangAnIno.JSZ, fangAnIno.PHX, fangAnIno.MZXX, fangAnIno.ZHLG, fangAnIno.CXFLDM);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, stSql, parameters);
        }

        public bool Delete(ModelFaxxInfo fangAnInfo)
        {
            if (fangAnInfo == null)
                return false;

            try
            {
                // A row is removed only when both FAMC and ID match.
                string stSql = "delete from faxxinfo where FAMC=@p0 and ID=@p1";
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, stSql, CreateParameters(fangAnInfo.FAMC, fangAnInfo.ID));

                // True means the command ran without throwing, even if no row matched; any
                // exception is caught and reported as false.
                return true;

            }
            catch
            {
                return false;
            }

        }

        private static DbParameter[] CreateParameters(params object[] values)
        {
            var parameters = new DbParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new MySqlParameter("@p" + i, Convert.ToString(values[i]));
            }

            return parameters;
        }
    }
}
