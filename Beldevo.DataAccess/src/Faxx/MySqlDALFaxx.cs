/*
 * Reads and writes saved schemes in the faxxinfo table through SqlHelper.DataBaseHelper. String
 * fields are passed through SqlStringHelper.EscapeValue and spliced into quoted literals. The
 * numeric ID is inserted unquoted. The SQL relies on MySQL syntax: now() for UpdateTime and limit
 * for the existence check. Each row read back is turned into a ModelFaxxInfo by its DbDataReader
 * constructor.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.DataAccess.Helper;
using Beldevo.Model.Enums;
using System.Data;
using System.Data.Common;

namespace Beldevo.DataAccess.Faxx
{
    /// <summary>
    /// Saved filter schemes in faxxinfo, keyed by ID and named by FAMC.
    /// </summary>
    public class MySqlDALFaxx : IDALFaxx
    {
        /// <summary>
        /// The query has no ORDER BY, so rows come back in whatever order the database returns. An
        /// empty table yields an empty collection, never null.
        /// </summary>
        public ObservableCollection<ModelFaxxInfo> SelectAll()
        {
            ObservableCollection<ModelFaxxInfo> modelFaxxInfoLst = new ObservableCollection<ModelFaxxInfo>();
            string sql = "SELECT * FROM  faxxinfo ";
            // The using block disposes the reader even if a ModelFaxxInfo constructor throws
            // partway through the rows.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    modelFaxxInfoLst.Add(new ModelFaxxInfo(dr));
                }
            }
            return modelFaxxInfoLst;
        }

        /// <summary>
        /// True when at least one scheme already has this exact name.
        /// </summary>
        public bool Exist(string fangAnName)
        {
            // Only FAMC is selected, and limit 0, 1 stops at the first match, because presence is
            // all that is checked.
            string sql = string.Format("select FAMC from faxxinfo where FAMC='{0}' limit 0, 1", SqlStringHelper.EscapeValue(fangAnName));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // A null table is treated the same as no match.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null scheme is ignored silently; UpdateTime is set by the database clock.
        /// </summary>
        public void Insert(ModelFaxxInfo fangAnIno)
        {
            if (fangAnIno == null)
            {
                return;
            }
            // The eleven escaped values fill {0} to {10} in the same order as the column list. ID
            // is not written, so its value comes from the table definition.
            string sql = string.Format("insert into faxxinfo(FAMC,DQDM,XXDM,XXLBDM,LSGXDM,XZQH,SXMZ,GMLQ,BJSX,JJSX,LPTK,UpdateTime)"
                + " values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}',now())",
                SqlStringHelper.EscapeValue(fangAnIno.FAMC),
                SqlStringHelper.EscapeValue(fangAnIno.DQDM), SqlStringHelper.EscapeValue(fangAnIno.XXDM), SqlStringHelper.EscapeValue(fangAnIno.XXLBDM), SqlStringHelper.EscapeValue(fangAnIno.LSGXDM), SqlStringHelper.EscapeValue(fangAnIno.XZQH),
                SqlStringHelper.EscapeValue(fangAnIno.SXMZ), SqlStringHelper.EscapeValue(fangAnIno.GMLQ), SqlStringHelper.EscapeValue(fangAnIno.BJSX), SqlStringHelper.EscapeValue(fangAnIno.JJSX), SqlStringHelper.EscapeValue(fangAnIno.LPTK));
            // There is no catch here, unlike Delete, so a failed insert reaches the caller as an
            // exception.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// All fields, the name included, are overwritten for the row with this ID.
        /// </summary>
        public void Update(ModelFaxxInfo fangAnIno)
        {
            if (fangAnIno == null)
            {
                return;
            }
            // ID fills {11} unquoted, as a number. If no row has that ID, the update changes
            // nothing and raises no error.
            string sql = string.Format("update faxxinfo set FAMC='{0}',DQDM='{1}',XXDM='{2}',XXLBDM='{3}',LSGXDM='{4}',XZQH='{5}',"
                + "SXMZ='{6}',GMLQ='{7}',BJSX='{8}',JJSX='{9}',LPTK='{10}',UpdateTime=now() where ID={11}",
                SqlStringHelper.EscapeValue(fangAnIno.FAMC),
                SqlStringHelper.EscapeValue(fangAnIno.DQDM), SqlStringHelper.EscapeValue(fangAnIno.XXDM), SqlStringHelper.EscapeValue(fangAnIno.XXLBDM), SqlStringHelper.EscapeValue(fangAnIno.LSGXDM), SqlStringHelper.EscapeValue(fangAnIno.XZQH),
                SqlStringHelper.EscapeValue(fangAnIno.SXMZ), SqlStringHelper.EscapeValue(fangAnIno.GMLQ), SqlStringHelper.EscapeValue(fangAnIno.BJSX), SqlStringHelper.EscapeValue(fangAnIno.JJSX), SqlStringHelper.EscapeValue(fangAnIno.LPTK), fangAnIno.ID);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// Needs both the name and the ID to match; true means the statement ran, even if no row
        /// was deleted.
        /// </summary>
        public bool Delete(ModelFaxxInfo fangAnInfo)
        {
            if (fangAnInfo == null)
            {
                return false;
            }
            try
            {
                // Both conditions must match. A row whose name was changed by another Update keeps
                // its ID but is not deleted under the old name.
                string sql = string.Format("delete from faxxinfo where FAMC='{0}' and ID={1}", SqlStringHelper.EscapeValue(fangAnInfo.FAMC), fangAnInfo.ID);
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
                return true;
            }
            catch
            {
                // Any exception, including a connection failure, is turned into false.
                return false;
            }
        }
    }
}
