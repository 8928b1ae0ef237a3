/*
 * Reads and writes rows of the fxbvalidtip table in SQL Server, and reads other named tables and
 * regioninfo, all through SqlHelper.DataBaseHelper with no state kept between calls. Most filtered
 * queries build their WHERE clause by appending one "condition AND " fragment per supplied filter,
 * then cut the last AND, and drop the Where keyword when no filter was added. Paged queries number
 * the filtered rows with ROW_NUMBER over sort inside a WITH block and keep one window of them; the
 * statistics variants first count the same set into totalCount. Values that come from filters
 * travel in a List<SqlParameter>, which is copied per command whenever one list feeds two
 * commands. Results come back as DataTable, as ModelFXBCheck collections with LieBiao numbered
 * from 1, or as grouped ModelFxbGroupBy rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using CommentConfig = Beldevo.Model.CommentConfig;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbjy
{
    /// <summary>
    /// SQL Server implementation of IDALFxbjy; every method builds its own SQL text and hands it to
    /// SqlHelper.DataBaseHelper, so methods can be called in any order.
    /// </summary>
    public class SqlServerDalFxbjy : IDALFxbjy
    {
        /// <summary>
        /// Returns all rows of the named table whose dqdm starts with the given code, e.g. dqdm
        /// "32" matches with the pattern "32%". dqdm must not be null, because Equals is called on
        /// it.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm)
        {
            string sqlStr = string.Format("select* from {0} where dqdm like @dqdm", tableName);
            // The code "00" drops the dqdm filter and returns the whole table.
            if (dqdm.Equals("00"))
            {
                sqlStr = string.Format("select* from {0} ", tableName);
            }
            // The @dqdm parameter is supplied in both cases; the unfiltered text simply does not
            // reference it.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, new SqlParameter("@dqdm", dqdm + "%"));
        }

        /// <summary>
        /// Same prefix rule as the two-argument overload, with an extra exact match on schooldif; a
        /// null schooldif is sent as an empty string, so it matches only rows whose schooldif is
        /// empty.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm, string schooldif)
        {
            string sqlStr = string.Format("select* from {0} where schooldif=@schooldif and dqdm like @dqdm", tableName);
            if (dqdm.Equals("00"))
            {
                sqlStr = string.Format("select* from {0} where schooldif=@schooldif ", tableName);
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr,
                new SqlParameter("@schooldif", (object)schooldif ?? string.Empty),
                new SqlParameter("@dqdm", dqdm + "%"));
            return dt;
        }

        /// <summary>
        /// 查询某张数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDataByTableNameWithDqdm(string tableName, string dqdm)
        {
            // Exact match on dqdm rather than a prefix, so "32" does not return rows for longer
            // codes starting with "32"; a null dqdm is sent as an empty string.
            string sqlStr = string.Format("select* from {0} where dqdm = @dqdm", tableName);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, new SqlParameter("@dqdm", (object)dqdm ?? string.Empty));
        }

        /// <summary>
        /// Adds one fxbvalidtip row from the model and returns the affected-row count from
        /// ExecuteNonQuery. FXBDM is stored lower-cased, and ChangType must be non-null because its
        /// Id is read for the changType column.
        /// </summary>
        public int Insert(ModelFXBCheck model)
        {
            string sqlStr = string.Format("insert into fxbvalidtip(FXBDM,FXBZB,DQDM,DQMC,lastNum," +
                                          "currentNum,ZENGJIAN,changType,changReason,changExplain," +
                                          "xuhao,lsjbdm,FXBName,TableNameEx,isValid,TJZJ,isExplain,sort)" +
                                          " values(@FXBDM,@FXBZB,@DQDM,@DQMC,@lastNum,@currentNum,@ZENGJIAN" +
                                          ",@changType,@changReason,@changExplain,@xuhao,@lsjbdm,@FXBName,@TableNameEx,@isValid,@TJZJ,@isExplain,@sort)");
            // Both null and "" are stored as "", so changReason never holds NULL from this insert;
            // that matters because SelectChangeTypeSum matches reasons with "=", which never
            // matches NULL.
            string changreason = model.ChangReason;
            if (string.IsNullOrEmpty(changreason))
            {
                changreason = "";
            }
            int resCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlStr, new SqlParameter("@FXBDM", model.FXBDM.ToLower())
                , new SqlParameter("@FXBZB", model.FXBZB)
                , new SqlParameter("@DQDM", model.DQDM)
                , new SqlParameter("@DQMC", model.DQMC)
                , new SqlParameter("@lastNum", model.LastNum)
                , new SqlParameter("@currentNum", model.CurrentNum)
                , new SqlParameter("@ZENGJIAN", model.ZENGJIAN)
                , new SqlParameter("@changType", model.ChangType.Id)
                , new SqlParameter("@changReason", changreason)
                , new SqlParameter("@changExplain", (object)model.ChangExlain ?? string.Empty)
                , new SqlParameter("@isExplain", model.IsExplain)
                , new SqlParameter("@xuhao", model.XuHao)
                , new SqlParameter("@lsjbdm", model.Lsjbdm)
                , new SqlParameter("@FXBName", model.FXBName)
                , new SqlParameter("@TableNameEx", model.TableNameEx)
                , new SqlParameter("@TJZJ", model.TJZJ)
                , new SqlParameter("@isValid", model.IsValid)
                , new SqlParameter("@sort", model.Sort));
            return resCount;
        }

        /// <summary>
        /// Looks for a row with the same FXBDM, DQDM, xuhao and changType; null strings are sent as
        /// empty strings, and ChangType must be non-null.
        /// </summary>
        public bool isExist(ModelFXBCheck model)
        {
            string sqlSelect = "select * from dbo.fxbvalidtip where FXBDM=@FXBDM and DQDM=@DQDM and xuhao=@xuhao AND changType=@changType";
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlSelect,
                new SqlParameter("@FXBDM", (object)model.FXBDM ?? string.Empty),
                new SqlParameter("@DQDM", (object)model.DQDM ?? string.Empty),
                new SqlParameter("@xuhao", (object)model.XuHao ?? string.Empty),
                new SqlParameter("@changType", model.ChangType.Id));
            // A null scalar means the select returned no row; any other result, including DBNull
            // from a null first column, counts as an existing row.
            if (obj == null)
                return false;
            return true;
        }

        /// <summary>
        /// Removes one row by RecordID; the id is a long, so only digits go into the text.
        /// </summary>
        public bool Delete(long recordID)
        {
            string deletestr = string.Format("delete from dbo.fxbvalidtip where RecordID={0}", recordID);
            int res = SqlHelper.DataBaseHelper.ExecuteNonQuery(deletestr);
            // True only when exactly one row was deleted; zero rows (no such id) gives false.
            if (res == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Overwrites the count, change and explanation columns of the row whose RecordID equals
        /// model.ID; FXBDM, DQDM, xuhao, lsjbdm and sort are left as they were. Returns the
        /// affected-row count, 0 when the id does not exist.
        /// </summary>
        public int Update(ModelFXBCheck model)
        {
            string sqlUpdate = "update dbo.fxbvalidtip " +
                               " set lastNum = @lastNum,currentNum=@currentNum," +
                               "ZENGJIAN=@ZENGJIAN,changType = @changType,changReason=@changReason,changExplain=@changExplain,isExplain=@isExplain, TJZJ = @TJZJ where RecordID=@RecordID";
            int res = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlUpdate, new SqlParameter("@lastNum", model.LastNum)
                , new SqlParameter("@currentNum", model.CurrentNum)
                , new SqlParameter("@ZENGJIAN", model.ZENGJIAN)
                , new SqlParameter("@changType", model.ChangType.Id)
                , new SqlParameter("@changReason", (object)model.ChangReason ?? string.Empty)
                , new SqlParameter("@changExplain", (object)model.ChangExlain ?? string.Empty)
                , new SqlParameter("@isExplain", model.IsExplain)
                , new SqlParameter("@TJZJ", model.TJZJ)
                , new SqlParameter("@RecordID", model.ID));
            return res;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <param name="fxbdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public ModelFXBCheck GetSingleModel(string dqdm, string xuhao, string fxbdm, int lsjbdm)
        {
            // Stays null when no row matches, which is what callers receive in that case.
            ModelFXBCheck model = null;
            string sql = "select * from dbo.fxbvalidtip where FXBDM=@FXBDM and DQDM=@DQDM and xuhao=@xuhao and lsjbdm=@lsjbdm ";
            // The result is loaded into a DataTable first, and CreateDataReader then walks that
            // in-memory copy.
            DbDataReader dr = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql,
                new SqlParameter("@FXBDM", (object)fxbdm ?? string.Empty),
                new SqlParameter("@DQDM", (object)dqdm ?? string.Empty),
                new SqlParameter("@xuhao", (object)xuhao ?? string.Empty),
                new SqlParameter("@lsjbdm", lsjbdm)).CreateDataReader();
            using (dr)
            {
                // Each matching row overwrites model, so with several matches the last row read is
                // returned.
                while (dr.Read())
                {
                    model = new ModelFXBCheck(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// 获取总数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="FXBDM"></param>
        /// <param name="changType"></param>
        /// <param name="isExplain"></param>
        /// <returns></returns>
        public int GetCount(string dqdm = null,
                            string FXBDM = null,
                            ChangeType changType = null,
                            int? isExplain = null,
                            bool isJY = false,
                            string dqmc = null,
                            string fxbzb = null,
                            string changReason = null,
                            bool isBianDong = false)
        {
            // Counts fxbvalidtip rows that pass every supplied filter; filters left null, empty or
            // false add nothing. The table is qualified with SqlHelper.DBDataName, and isAppEmpty
            // stays true only while no fragment has been appended.
            StringBuilder sbSchool = new StringBuilder("select count(RecordID)  from " +
                                                       SqlHelper.DBDataName +
                                                       ".dbo.fxbvalidtip Where ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            bool isAppEmpty = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // A dqdm carrying the "dangqian" marker asks for that exact code: "3201dangqian"
                // becomes DQDM = '3201'. Without the marker, "3201" becomes a prefix match with
                // '3201%'.
                string tempdqdm = dqdm.Replace("dangqian", "");
                isAppEmpty = false;
                if (dqdm.Contains("dangqian"))
                {
                    sbSchool.Append(" DQDM = @dqdm AND ");
                    parameters.Add(new SqlParameter("@dqdm", tempdqdm));
                }
                else if (!tempdqdm.Equals("00"))
                {
                    sbSchool.Append(" DQDM like @dqdm AND ");   //根据市查询
                    parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
                }
                else
                {
                    // "00" adds no condition, so isAppEmpty goes back to true; dqdm is checked
                    // first, so any later filter still sets it to false.
                    isAppEmpty = true;
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBDM=@FXBDM AND ");
                parameters.Add(new SqlParameter("@FXBDM", FXBDM));
            }
            if (changType != null)
            {
                isAppEmpty = false;
                // changType.Id and isExplain are written into the text as numbers instead of
                // parameters.
                sbSchool.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain.HasValue)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJY)
            {
                isAppEmpty = false;
                // isJY keeps only rows with isValid = 1.
                sbSchool.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong)
            {
                isAppEmpty = false;
                // isBianDong keeps only rows with TJZJ = 2, the same set GetTJZJIs2 returns.
                sbSchool.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isAppEmpty = false;
                sbSchool.Append(" DQMC=@DQMC AND ");
                parameters.Add(new SqlParameter("@DQMC", dqmc));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBZB=@FXBZB AND ");
                parameters.Add(new SqlParameter("@FXBZB", fxbzb));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isAppEmpty = false;
                sbSchool.Append(" changReason like @changReason AND ");
                // The reason is a contains match: "abc" becomes '%abc%'.
                parameters.Add(new SqlParameter("@changReason", "%" + changReason + "%"));
            }

            // With no filters the text would end in "Where ", which is invalid SQL, so the keyword
            // is removed.
            if (isAppEmpty)
            {
                sbSchool = sbSchool.Replace("Where", "");
            }
            // Every fragment ends in " AND ", so the last AND is always the dangling one; e.g. "
            // FXBDM=@FXBDM AND " becomes " FXBDM=@FXBDM  ". When nothing was appended, no AND is
            // found and the text is left as it is.
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sbSchool.ToString(), parameters.ToArray());
            // The scalar is a count, so it converts straight to int.
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 获取变动指标为2的
        /// </summary>
        /// <returns></returns>
        public List<ModelFXBCheck> GetTJZJIs2()
        {
            // Returns every row with TJZJ = 2; with no ORDER BY the order is whatever the server
            // returns, and LieBiao numbers the rows 1, 2, 3 in that order.
            List<ModelFXBCheck> res = new List<ModelFXBCheck>();
            string sql = "select* from fxbvalidtip Where  TJZJ=2";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                long i = 1;
                while (dr.Read())
                {
                    ModelFXBCheck item = new ModelFXBCheck(dr);
                    item.LieBiao = i;
                    res.Add(item);
                    i++;
                }
            }
            return res;
        }

        public ObservableCollection<ModelFXBCheck> GetPageData(int limitIndex,
                                                               int limitLength,
                                                               string dqdm = null,
                                                               string FXBDM = null,
                                                               ChangeType changType = null,
                                                               int? isExplain = null,
                                                               bool isJY = false,
                                                               string dqmc = null,
                                                               string fxbzb = null,
                                                               string changReason = null,
                                                               bool isBianDong = false)
        {
            // Same filters as GetCount, but each row also gets num from ROW_NUMBER ordered by sort
            // ascending, which the page window below relies on.
            StringBuilder sbSchool = new StringBuilder("select ROW_NUMBER() OVER(ORDER BY dbo.fxbvalidtip.sort ASC) AS num,dbo.fxbvalidtip.* from dbo.fxbvalidtip Where ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            bool isAppEmpty = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // Same dqdm handling as GetCount: the "dangqian" marker means an exact code, "00"
                // means no filter, and anything else is a prefix.
                string tempdqdm = dqdm.Replace("dangqian", "");
                isAppEmpty = false;
                if (dqdm.Contains("dangqian"))
                {
                    sbSchool.Append(" DQDM = @dqdm AND ");
                    parameters.Add(new SqlParameter("@dqdm", tempdqdm));
                }
                else if (!tempdqdm.Equals("00"))
                {
                    sbSchool.Append(" DQDM like @dqdm AND ");   //根据市查询
                    parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
                }
                else
                {
                    isAppEmpty = true;
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBDM=@FXBDM AND ");
                parameters.Add(new SqlParameter("@FXBDM", FXBDM));
            }
            if (changType != null)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain.HasValue)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJY)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong)
            {
                isAppEmpty = false;
                sbSchool.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isAppEmpty = false;
                sbSchool.Append(" DQMC=@DQMC AND ");
                parameters.Add(new SqlParameter("@DQMC", dqmc));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBZB=@FXBZB AND ");
                parameters.Add(new SqlParameter("@FXBZB", fxbzb));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isAppEmpty = false;
                sbSchool.Append(" changReason like @changReason AND ");
                parameters.Add(new SqlParameter("@changReason", "%" + changReason + "%"));
            }

            // Removes the keyword when no filter was added, for the same reason as in GetCount.
            if (isAppEmpty)
            {
                sbSchool = sbSchool.Replace("Where", "");
            }
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }
            StringBuilder sb = new StringBuilder();
            // Keeps rows numbered limitIndex+1 up to limitIndex+limitLength. For limitIndex 20 and
            // limitLength 10 that is num >= 21 AND num < 31, rows 21 to 30; a limitLength of 0
            // returns nothing.
            sb.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sbSchool.ToString(), (limitIndex + 1), (limitIndex + 1 + limitLength));
            sbSchool = sb;
            ObservableCollection<ModelFXBCheck> res = new ObservableCollection<ModelFXBCheck>();
            using (var dr = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSchool.ToString(), parameters.ToArray()).CreateDataReader())
            {
                // LieBiao restarts at 1 on every page, so it is the position within the page, not
                // the num from the query.
                long i = 1;
                while (dr.Read())
                {
                    ModelFXBCheck item = new ModelFXBCheck(dr);
                    item.LieBiao = i;
                    res.Add(item);
                    i++;
                }
            }
            return res;
        }

        private void AppendArrStr(StringBuilder sb, string text, string field, bool isLike = false)
        {
            string[] strs = text.Split(',');
            sb.Append(" (");
            foreach (string item in strs)
            {
                if (isLike)
                {
                    sb.Append(string.Format(" {0} LIKE '%{1}%' OR ", field, item));
                }
                else
                {
                    sb.Append(string.Format(" {0} = '{1}' OR ", field, item));
                }
            }
            int lastIndex = sb.ToString().LastIndexOf("OR");
            if (lastIndex != -1)
            {
                sb.Remove(lastIndex, 2);
            }
            sb.Append(" )");
            sb.Append(" AND ");
        }

        private void AppendArrStr(StringBuilder sb, string text, string field, List<SqlParameter> parameters, bool isLike = false)
        {
            string[] strs = text.Split(',');
            sb.Append(" (");
            foreach (string item in strs)
            {
                string name = "@p" + parameters.Count;
                if (isLike)
                {
                    sb.Append(string.Format(" {0} LIKE {1} OR ", field, name));
                    // With isLike each item is a contains match, so "ab" is bound as '%ab%'.
                    parameters.Add(new SqlParameter(name, "%" + item + "%"));
                }
                else
                {
                    sb.Append(string.Format(" {0} = {1} OR ", field, name));
                    parameters.Add(new SqlParameter(name, item));
                }
            }
            // The last OR in the builder is the one just appended after the final item, because
            // none of the field names passed in contains "OR".
            int lastIndex = sb.ToString().LastIndexOf("OR");
            if (lastIndex != -1)
            {
                sb.Remove(lastIndex, 2);
            }
            sb.Append(" )");
            // The trailing AND lets the caller's usual last-AND cut close the clause, whether or
            // not more fragments follow.
            sb.Append(" AND ");
        }

        /// <summary>
        /// A SqlParameter can sit in only one SqlParameterCollection at a time, so a command that
        /// reuses the instances of another throws ArgumentException. Fresh copies with the same
        /// name and value let the count and page commands share one parameter list; the type is
        /// inferred again from the value.
        /// </summary>
        private static SqlParameter[] CopyParameters(List<SqlParameter> parameters)
        {
            return parameters.Select(p => new SqlParameter(p.ParameterName, p.Value)).ToArray();
        }

        /// <summary>
        /// Joins fxbvalidtip to regioninfo on DQDM, applies the filters, writes the full match
        /// count into totalCount, then returns one page. With isOnlyCount it stops after the count
        /// and returns null, so the caller reads only totalCount.
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetReasonStatistics(ref int totalCount,
                                                                       int limitIndex,
                                                                       int limitLength,
                                                                       string dqdm = null,
                                                                       string fxbName = null,
                                                                       string fxbZB = null,
                                                                       string changeType = null,
                                                                       string changeReason = null,
                                                                       bool isSheng = false,
                                                                       bool isShi = false,
                                                                       bool isXian = false,
                                                                       bool isOnlyCount = false,
                                                                       double? minZengJian = null,
                                                                       double? maxZengJian = null,
                                                                       int? isValidate = null)
        {
            // The base text always ends in "AND ", so the last-AND cut always has something to
            // remove and the Where keyword never has to be dropped.
            StringBuilder sbSchool = new StringBuilder("select ROW_NUMBER() OVER(ORDER BY dbo.fxbvalidtip.sort ASC) AS num," +
                                                      "dbo.fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo  " +
                                                      "Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            // An empty dqdm or "00" adds no region condition; any other code is matched as a
            // prefix.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sbSchool.Append(" fxbvalidtip.DQDM like @dqdm AND ");
                parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
            }
            if (isValidate.HasValue)
            {
                // isValidate is written into the text as a number; null means both valid and
                // invalid rows.
                sbSchool.Append(string.Format("fxbvalidtip.isValid={0} AND ", isValidate));
            }
            // Only one level predicate is applied, by priority isSheng, then isShi, then isXian.
            // The isXian predicate excludes codes ending in seven zeros, which the isShi predicate
            // includes.
            if (isSheng)
            {
                sbSchool.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sbSchool.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                sbSchool.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian.HasValue)
            {
                // The bounds are inclusive and written into the text as formatted numbers, either
                // one optional.
                sbSchool.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian.HasValue)
            {
                sbSchool.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                // fxbName, fxbZB and changeType accept comma-separated lists, and any item in a
                // list matches.
                AppendArrStr(sbSchool, fxbName, "FXBName", parameters);
            }
            if (!string.IsNullOrEmpty(fxbZB))
            {
                AppendArrStr(sbSchool, fxbZB, "FXBZB", parameters);
            }
            // A changeType of "0" is treated as no filter.
            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
            {
                AppendArrStr(sbSchool, changeType, "changType", parameters);
            }
            if (!string.IsNullOrEmpty(changeReason))
            {
                // Reasons are contains matches, so "a,b" keeps rows whose changReason contains a
                // or contains b.
                AppendArrStr(sbSchool, changeReason, "changReason", parameters, true);
            }

            // Drops the AND left by the last fragment, always present because the base text ends
            // in one.
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }
            StringBuilder sbCount = new StringBuilder(string.Format("with dt as ({0}) SELECT COUNT(RecordID) FROM dt", sbSchool.ToString()));
            // The count runs over the same filtered select as the page, so totalCount is the size
            // of the whole result, not of one page.
            totalCount = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sbCount.ToString(), CopyParameters(parameters)));
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sbSchool.ToString(), (limitIndex + 1), (limitIndex + 1 + limitLength));
            // The page text is already built at this point but is not executed when only the count
            // is wanted.
            if (isOnlyCount)
            {
                return null;
            }
            sbSchool = sb;
            ObservableCollection<ModelFXBCheck> res = new ObservableCollection<ModelFXBCheck>();
            // Copied parameters again, because the count command already holds its own copies.
            using (var dr = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSchool.ToString(), CopyParameters(parameters)).CreateDataReader())
            {
                long i = 1;
                while (dr.Read())
                {
                    ModelFXBCheck item = new ModelFXBCheck(dr);
                    item.LieBiao = i;
                    res.Add(item);
                    i++;
                }
            }
            return res;
        }

        /// <summary>
        /// Same join and filters as GetReasonStatistics without ROW_NUMBER, paging or a count. The
        /// parameter list feeds only this one command, so it is passed directly without copies.
        /// </summary>
        public DataTable GetReasonStatisticsDataTable(string dqdm = null,
                                                                       string fxbName = null,
                                                                       string fxbZB = null,
                                                                       string changeType = null,
                                                                       string changeReason = null,
                                                                       bool isSheng = false,
                                                                       bool isShi = false,
                                                                       bool isXian = false,
                                                                       double? minZengJian = null,
                                                                       double? maxZengJian = null,
                                                                       int? isValidate = null)
        {
            StringBuilder sbSchool = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip," +
                                                      "regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Empty or "00" means all regions; other codes are prefixes.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sbSchool.Append(" fxbvalidtip.DQDM like @dqdm AND ");
                parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
            }
            if (isValidate.HasValue)
            {
                sbSchool.Append(string.Format("fxbvalidtip.isValid={0} AND ", isValidate));
            }
            // Same level priority as GetReasonStatistics: isSheng, then isShi, then isXian.
            if (isSheng)
            {
                sbSchool.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sbSchool.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                sbSchool.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian.HasValue)
            {
                sbSchool.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian.HasValue)
            {
                sbSchool.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                AppendArrStr(sbSchool, fxbName, "FXBName", parameters);
            }
            if (!string.IsNullOrEmpty(fxbZB))
            {
                AppendArrStr(sbSchool, fxbZB, "FXBZB", parameters);
            }
            // "0" means no change-type filter, as in the paged version.
            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
            {
                AppendArrStr(sbSchool, changeType, "changType", parameters);
            }
            if (!string.IsNullOrEmpty(changeReason))
            {
                AppendArrStr(sbSchool, changeReason, "changReason", parameters, true);
            }

            // The base text ends in AND, so there is always one to remove.
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }            
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSchool.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 指标统计查询
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBCheck> GetZBReasonStatistics(ref int totalCount,
                                                                         int limitIndex,
                                                                         int limitLength,
                                                                         string dqdm = null,
                                                                         bool isSheng = false,
                                                                         bool isShi = false,
                                                                         bool isXian = false,
                                                                         string fxbName = null,
                                                                         string zbName = null,
                                                                         string changType = null,
                                                                         string changReason = null,
                                                                         bool isOnlyCount = false,
                                                                         double? minZengJian = null,
                                                                         double? maxZengJian = null)
        {
            // Like GetReasonStatistics, but fxbName and zbName are single exact values, not lists,
            // and there is no isValidate filter; the ZENGJIAN bounds come before the level
            // predicate, which does not change the result.
            StringBuilder sbSchool = new StringBuilder("select ROW_NUMBER() OVER(ORDER BY dbo.fxbvalidtip.sort ASC) AS num,dbo.fxbvalidtip.*,regioninfo.levelNum " +
                                                      "from fxbvalidtip,regioninfo" +
                                                      "  Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Empty or "00" skips the region filter; other codes are prefix matches.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sbSchool.Append(" fxbvalidtip.DQDM Like @dqdm AND ");
                parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
            }
            if (minZengJian.HasValue)
            {
                sbSchool.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian.HasValue)
            {
                sbSchool.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (isSheng)
            {
                sbSchool.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                // This fragment ends in "AND" without a space; every fragment after it starts with
                // a space, and when it is last the cut below removes it.
                sbSchool.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND");
            }
            else if (isXian)
            {
                sbSchool.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                sbSchool.Append(" FXBName =@FXBName AND ");
                parameters.Add(new SqlParameter("@FXBName", fxbName));
            }
            if (!string.IsNullOrEmpty(zbName))
            {
                sbSchool.Append(" FXBZB = @FXBZB AND ");
                parameters.Add(new SqlParameter("@FXBZB", zbName));
            }
            // changType and changReason still accept comma-separated lists; "0" means no
            // change-type filter.
            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
            {
                AppendArrStr(sbSchool, changType, "changType", parameters);
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                AppendArrStr(sbSchool, changReason, "changReason", parameters, true);
            }

            // The base text ends in AND, so the cut always finds one.
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }
            StringBuilder sbCount = new StringBuilder(string.Format("with dt as ({0}) SELECT COUNT(RecordID) FROM dt", sbSchool.ToString()));
            // Counts the whole filtered set into totalCount before any paging.
            totalCount = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sbCount.ToString(), CopyParameters(parameters)));

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sbSchool.ToString(), (limitIndex + 1), (limitIndex + 1 + limitLength));
            // With isOnlyCount the method ends here, and callers get null as the collection.
            if (isOnlyCount)
            {
                return null;
            }
            sbSchool = sb;
            ObservableCollection<ModelFXBCheck> res = new ObservableCollection<ModelFXBCheck>();
            // Copies are needed because the count command already holds a set of parameters.
            using (var dr = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSchool.ToString(), CopyParameters(parameters)).CreateDataReader())
            {
                long i = 1;
                while (dr.Read())
                {
                    ModelFXBCheck item = new ModelFXBCheck(dr);
                    item.LieBiao = i;
                    res.Add(item);
                    i++;
                }
            }
            return res;
        }

        /// <summary>
        /// Unpaged counterpart of GetZBReasonStatistics with the same filters, returning every
        /// matching row and no count.
        /// </summary>
        public DataTable GetZBReasonStatisticsDataTable(string dqdm = null,
                                                                         bool isSheng = false,
                                                                         bool isShi = false,
                                                                         bool isXian = false,
                                                                         string fxbName = null,
                                                                         string zbName = null,
                                                                         string changType = null,
                                                                         string changReason = null,
                                                                         double? minZengJian = null,
                                                                         double? maxZengJian = null)
        {
            StringBuilder sbSchool = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum " +
                                                      "from fxbvalidtip,regioninfo" +
                                                      " Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Empty or "00" means all regions.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sbSchool.Append(" fxbvalidtip.DQDM Like @dqdm AND ");
                parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
            }
            // Level priority is isSheng, then isShi, then isXian, as in the paged version.
            if (isSheng)
            {
                sbSchool.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sbSchool.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                sbSchool.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                sbSchool.Append(" FXBName =@FXBName AND ");
                parameters.Add(new SqlParameter("@FXBName", fxbName));
            }
            if (!string.IsNullOrEmpty(zbName))
            {
                sbSchool.Append(" FXBZB = @FXBZB AND ");
                parameters.Add(new SqlParameter("@FXBZB", zbName));
            }
            if (minZengJian.HasValue)
            {
                sbSchool.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian.HasValue)
            {
                sbSchool.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }
            // "0" is treated as no change-type filter.
            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
            {
                AppendArrStr(sbSchool, changType, "changType", parameters);
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                AppendArrStr(sbSchool, changReason, "changReason", parameters, true);
            }

            // Removes the dangling AND left by the base text or by the last fragment.
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSchool.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// fxbMainCheck的分组查询
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFxbGroupBy> GetGroupByData(string dqdm = null,
                                                          string FXBDM= null,
                                                          ChangeType changType = null,
                                                          int? isExplain = null,
                                                          int? categoryId = null,
                                                          bool isJY = false,
                                                          bool isBianDong = false)
        {
            // Builds only the " from ... Where ..." tail. The GROUP BY and the selected columns
            // are added once the filters are closed, both chosen by categoryId.
            StringBuilder sbSchool = new StringBuilder(" from " +
                                                       SqlHelper.DBDataName +
                                                       ".dbo.fxbvalidtip Where ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            bool isAppEmpty = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // Same dqdm rules as GetCount: the "dangqian" marker gives an exact code, "00"
                // gives no filter, and any other code is a prefix.
                string tempdqdm = dqdm.Replace("dangqian", "");
                isAppEmpty = false;
                if (dqdm.Contains("dangqian"))
                {
                    sbSchool.Append(" DQDM = @dqdm AND ");
                    parameters.Add(new SqlParameter("@dqdm", tempdqdm));
                }
                else if (!tempdqdm.Equals("00"))
                {
                    sbSchool.Append(" DQDM like @dqdm AND ");   //根据市查询
                    parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
                }
                else
                {
                    isAppEmpty = true;
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBDM=@FXBDM AND ");
                parameters.Add(new SqlParameter("@FXBDM", FXBDM));
            }
            if (isJY)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong)
            {
                isAppEmpty = false;
                sbSchool.Append(" TJZJ=2 AND ");
            }
            if (changType != null)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain.HasValue)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isExplain={0} AND ", isExplain));
            }

            // With no filters the tail ends in "Where ", so the keyword is removed.
            if (isAppEmpty)
            {
                sbSchool = sbSchool.Replace("Where", "");
            }
            // The cut leaves the spaces around the removed AND, so the GROUP BY appended next
            // stays a separate word.
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }

            // categoryId 1 groups by DQDM and DQMC, 2 by FXBZB, 3 by changReason. Only these three
            // values build a query, so categoryId must be one of them.
            if (categoryId.HasValue)
            {
                if (categoryId == 1 && categoryId.HasValue)
                {
                    sbSchool.Append("GROUP BY DQDM,DQMC");
                }
                else if (categoryId == 2 && categoryId.HasValue)
                {
                    sbSchool.Append("GROUP BY FXBZB");

                }
                else if (categoryId == 3 && categoryId.HasValue)
                {
                    sbSchool.Append("GROUP BY changReason");
                }
            }

            string fetchStr = "";
            if (categoryId.HasValue)
            {
                if (categoryId == 1 && categoryId.HasValue)
                {
                    // The select list matches the GROUP BY columns exactly, which SQL Server
                    // requires for non-aggregated columns.
                    fetchStr = "select DQDM,DQMC " + sbSchool.ToString();
                }
                else if (categoryId == 2 && categoryId.HasValue)
                {
                    fetchStr = "select FXBZB " + sbSchool.ToString();

                }
                else if (categoryId == 3 && categoryId.HasValue)
                {
                    fetchStr = "select changReason " + sbSchool.ToString();
                }
            }

            ObservableCollection<ModelFxbGroupBy> res = new ObservableCollection<ModelFxbGroupBy>();
            var dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, fetchStr, parameters.ToArray());
            int i = 1;
            foreach (DataRow row in dt.Rows)
            {
                // For category 3, groups whose changReason is null or blank are skipped;
                // Convert.ToString turns DBNull into "", so null counts as blank.
                if (categoryId != 3 
                    || (categoryId == 3 && !string.IsNullOrEmpty(Convert.ToString(row["changReason"]).Trim()))
                    )
                {
                    ModelFxbGroupBy item = new ModelFxbGroupBy(row, (int)categoryId);
                    // ID counts only the rows kept, so with groups "", "A" and "B" the kept rows
                    // get IDs 1 and 2.
                    item.ID = i;
                    res.Add(item);
                    i++;
                }
            }

            return res;
        }

        /// <summary>
        /// 获取没有校验通过的表名
        /// </summary>
        /// <param name="tableNameEx"></param>
        /// <returns></returns>
        public DataTable GetNotSysDataTable(string tableNameEx = null)
        {
            // Returns the rows with isValid = 0, either all of them or only those for one
            // TableNameEx, which is lower-cased before the exact match.
            DataTable dt = null;
            if (!string.IsNullOrEmpty(tableNameEx))
            {
                string fetchStr = "select* from fxbvalidtip where isValid=0 AND TableNameEx=@TableNameEx ";
                dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, fetchStr, new SqlParameter("@TableNameEx", tableNameEx.ToLower()));
            }
            else
            {
                string fetchStr = "select* from fxbvalidtip where isValid=0";
                dt = SqlHelper.DataBaseHelper.GetDataTable(fetchStr);
            }
            return dt;
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(bool isJY = false,
                                        bool isBianDong = false,
                                        string dqdm = null,
                                        string FXBDM = null,
                                        ChangeType changType = null,
                                        int? isExplain = null,
                                        string dqmc = null,
                                        string fxbzb = null,
                                        string changReason = null)
        {
            // Same filters as GetCount for export, with rows ordered by sort. Unlike GetCount, the
            // table name is not qualified with SqlHelper.DBDataName.
            StringBuilder sbSchool = new StringBuilder("select * from fxbvalidtip Where ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            bool isAppEmpty = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // The "dangqian" marker means an exact code, "00" no filter, and other codes a
                // prefix, as in GetCount.
                string tempdqdm = dqdm.Replace("dangqian", "");
                isAppEmpty = false;
                if (dqdm.Contains("dangqian"))
                {
                    sbSchool.Append(" DQDM = @dqdm AND ");
                    parameters.Add(new SqlParameter("@dqdm", tempdqdm));
                }
                else if (!tempdqdm.Equals("00"))
                {
                    sbSchool.Append(" DQDM like @dqdm AND ");   //根据市查询
                    parameters.Add(new SqlParameter("@dqdm", dqdm + "%"));
                }
                else
                {
                    isAppEmpty = true;
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBDM=@FXBDM AND ");
                parameters.Add(new SqlParameter("@FXBDM", FXBDM));
            }
            if (changType != null)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain.HasValue)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJY)
            {
                isAppEmpty = false;
                sbSchool.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong)
            {
                isAppEmpty = false;
                sbSchool.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isAppEmpty = false;
                sbSchool.Append(" DQMC=@DQMC AND ");
                parameters.Add(new SqlParameter("@DQMC", dqmc));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isAppEmpty = false;
                sbSchool.Append(" FXBZB=@FXBZB AND ");
                parameters.Add(new SqlParameter("@FXBZB", fxbzb));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isAppEmpty = false;
                sbSchool.Append(" changReason like @changReason AND ");
                parameters.Add(new SqlParameter("@changReason", "%" + changReason + "%"));
            }
            // Removes the keyword when no filter applied, leaving "select * from fxbvalidtip  ".
            if (isAppEmpty)
            {
                sbSchool = sbSchool.Replace("Where", "");
            }
            int lastIndex = sbSchool.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sbSchool = sbSchool.Remove(lastIndex, 3);
            }
            // Appended after the cut, so in both cases a space is left before "Order By".
            sbSchool.Append("Order By sort ASC");
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSchool.ToString(), parameters.ToArray());
        }

        public DataTable SelectReasonsShengji(string tableName, string zhibiao)
        {   
            // Returns the rows for one table code and indicator whose dqdm is exactly two
            // characters long, sorted by reason and then by code.
            string sqlStr="SELECT * FROM dbo.fxbvalidtip WHERE fxbdm = @fxbdm "+
"AND FXBZB = @fxbzb AND LEN(dqdm) = 2  ORDER BY changReason,dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, new SqlParameter("@fxbdm", tableName), new SqlParameter("@fxbzb", zhibiao));
        }

        public DataTable SelectChangeType(string tableName, string zhibiao, int dmlength)
        {   
            // One row per changtype and changReason pair among codes of length dmlength, with the
            // count in an unnamed third column. COUNT(changReason) skips NULLs, so a group whose
            // reason is NULL reports 0.
            string sqlStr="SELECT changtype,changReason,COUNT(changReason) FROM dbo.fxbvalidtip WHERE fxbdm = @fxbdm "+
"AND FXBZB = @fxbzb AND LEN(dqdm) = @dmlength  GROUP BY changtype,changReason ORDER BY changtype,changReason";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, new SqlParameter("@fxbdm", tableName), new SqlParameter("@fxbzb", zhibiao), new SqlParameter("@dmlength", dmlength));
        }

        public DataTable SelectChangeTypeSum(string tableName, string zhibiao, int dmlength, string changetype, string changereason)
        {   
            // Lists the dqmc of every row with the given type and reason at one code length,
            // ordered by DQDM. Matching uses "=", so rows whose changReason is NULL are never
            // returned.
            string sqlStr="SELECT dqmc FROM dbo.fxbvalidtip WHERE fxbdm = @fxbdm "+
"AND FXBZB = @fxbzb AND LEN(dqdm) = @dmlength  AND changtype = @changtype AND changReason = @changReason "+
"ORDER BY DQDM";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, new SqlParameter("@fxbdm", tableName), new SqlParameter("@fxbzb", zhibiao), new SqlParameter("@dmlength", dmlength),
                new SqlParameter("@changtype", changetype), new SqlParameter("@changReason", changereason));
            return dt;
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTableForExport()
        {
            // Every row of fxbvalidtip, unfiltered and with no ORDER BY.
            string sqlStr = string.Format("select fxbvalidtip.* FROM fxbvalidtip");
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr);
        }

        /// <summary>
        /// 总共没有解释的数量
        /// </summary>
        /// <returns></returns>
        public int GetNotExplainCount()
        {
            // Counts the rows with isExplain = 0.
            string sqlStr = string.Format("select count(RecordID) from dbo.fxbvalidtip where isExplain = 0");
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlStr);
            return Convert.ToInt32(obj);
        }
        
        /// <summary>
        /// 判断有变动指标的个数
        /// </summary>
        /// <returns></returns>
        public int GetTJZJis2Count()
        {
            // Same set as GetTJZJIs2, counted on the server instead of loaded.
            string sqlStr = string.Format("select count(RecordID) from dbo.fxbvalidtip  where TJZJ=2");
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlStr);
            return Convert.ToInt32(obj);
        }

        public bool isShangBao()
        {
            // A row blocks the result when its TJZJ is neither 1 nor 4, or when isExplain is 0. A
            // row with a NULL TJZJ and a non-zero isExplain is not counted, because comparisons
            // with NULL are not true.
            string sqlStr = string.Format("select count(RecordID) from fxbvalidtip where (TJZJ!=1 AND TJZJ!=4) or isExplain = 0");
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlStr);
            // Any blocking row gives false; an empty table gives true.
            if (Convert.ToInt32(obj) > 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 自定义数值统计计算查询
        /// </summary>
        /// <param name="lastColumnName">上年数据</param>
        /// <param name="currentColumnName">当年数据</param>
        /// <param name="CurrentZhiBiao">当前指标</param>
        /// <param name="TableDBName">表名</param>
        /// <param name="ShengJ">是省</param>
        /// <param name="ShiJ">是市</param>
        /// <param name="XianJ">是县</param>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        public DataTable SelectDataByZhiBiao(string lastColumnName, string currentColumnName,
            string CurrentZhiBiao, string TableDBName, bool ShengJ, bool ShiJ, bool XianJ, string DQDM, int levelnum
            , int FxbSelectNum, string FromValue, string ToValue, ChangeType ChangeTypeModel)
        {
            StringBuilder sqlSB = new StringBuilder();
            string shoolDifValue = "";
            // The list from IDALFxb maps each TableNameEX to the table that really holds the data,
            // and it is fetched again on every call.
            IDALFxb iDALFxb = DALResolver.Instance.Resolve<IDALFxb>();//获取所有的表以及对应的表名
            ObservableCollection<ModelFXBInfo> result = iDALFxb.Select();//找到对应的表名

            // TableDBName must match, after upper-casing, the TableNameEX of one entry; otherwise
            // FirstOrDefault returns null and reading TableName throws.
            string realTableName = result.FirstOrDefault(model => model.TableNameEX.Equals(TableDBName.ToUpper())).TableName.ToLower();
            // When the real table differs from TableDBName, the rows are told apart by schooldif,
            // taken from TableDBName upper-cased with 'F' trimmed from both ends; e.g. "F3A" gives
            // "3A". Trim removes every leading and trailing 'F', not just one.
            if (realTableName.ToLower() != TableDBName.ToLower())
            { shoolDifValue = TableDBName.ToUpper().Trim('F'); }


            // The column names are inserted as written, so they must be valid expressions for the
            // join of the data table f with regioninfo r. TOP 100 PERCENT allows the ORDER BY
            // below, because SQL Server refuses ORDER BY inside a derived table without TOP.
            sqlSB.AppendFormat("select top 100 percent f.dqdm,r.dqmc,f.levelnum,f.lsjbdm ," +
                lastColumnName + "," + currentColumnName + ",f." + CurrentZhiBiao + " " +
                "from {0} f join regioninfo r on f.dqdm=r.dqdm " +
                " where ", realTableName.Trim());
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The fragment ends in "and", which is safe because a level predicate, or "1=1" when
            // no level is chosen, always follows.
            if (shoolDifValue != string.Empty && shoolDifValue != null && shoolDifValue.Trim().Length > 0)
            {
                sqlSB.Append(" schooldif=@schooldif and");
                parameters.Add(new SqlParameter("@schooldif", shoolDifValue));
            }

            if (ShengJ)//是省
            {
                // Unlike the statistics methods, these levels widen: ShiJ keeps levelNum below 2
                // and XianJ keeps it below 3, each also taking codes that end in the given run of
                // zeros.
                sqlSB.Append(string.Format(" (f.levelNum=0 or f.levelNum=-1) "));
            }
            else if (ShiJ)//是市 
            {
                sqlSB.Append(" (f.levelNum<2  OR f.DQDM like '%0000000' ) ");

            }
            else if (XianJ)//是县
            {
                sqlSB.Append(" (f.levelNum <3 OR f.DQDM like '%00000') ");
            }
            else
            {
                sqlSB.Append(" 1=1 ");
            }

            // A null, blank or "00" DQDM means all regions; any other code is a prefix.
            if (DQDM != null && DQDM.Trim().Length > 0 && DQDM != "00")
            {
                sqlSB.Append(" AND f.dqdm like @dqdm ");
                parameters.Add(new SqlParameter("@dqdm", DQDM + "%"));

            }

            if (!string.IsNullOrEmpty(FromValue))
            {
                sqlSB.AppendFormat(" And f.{0} >= @FromValue", CurrentZhiBiao);
                // Bounds are parsed with the invariant culture and NumberStyles.Float, so "1.5"
                // becomes 1.5 and "1e3" becomes 1000. Thousands separators are not allowed, so
                // "1,5" throws FormatException.
                parameters.Add(new SqlParameter("@FromValue", decimal.Parse(FromValue, NumberStyles.Float, CultureInfo.InvariantCulture)));
            }
            if (!string.IsNullOrEmpty(ToValue))
            {
                sqlSB.AppendFormat(" And f.{0} <= @ToValue", CurrentZhiBiao);
                parameters.Add(new SqlParameter("@ToValue", decimal.Parse(ToValue, NumberStyles.Float, CultureInfo.InvariantCulture)));
            }
            // ShiJ with a specific region orders by code only; every other case also orders by
            // lsjbdm.
            if (ShiJ && DQDM != "00")
            {
                sqlSB.AppendFormat(" ORDER BY  f.dqdm");

            }
            else
            {
                sqlSB.AppendFormat(" ORDER BY f.dqdm,f.lsjbdm");
            }
            string sqlSelect = "";

            // Attaches the change type, reason and explanation recorded in fxbvalidtip for the
            // same region and lsjbdm, where xuhao is the lower-cased indicator name and fxbdm is
            // the lower-cased TableDBName. Rows with no such record keep NULLs in those columns.
            sqlSelect = "SELECT top 100 percent t.*,ff.changType,ff.changReason,ff.changExplain FROM (" + sqlSB.ToString() + ") t LEFT JOIN fxbvalidtip ff ON t.dqdm = ff.DQDM AND t.lsjbdm = ff.lsjbdm AND ff.xuhao = @xuhao AND fxbdm = @fxbdm";
            parameters.Add(new SqlParameter("@xuhao", CurrentZhiBiao.ToLower()));
            parameters.Add(new SqlParameter("@fxbdm", TableDBName.ToLower()));
            sqlSelect += " ORDER BY t.dqdm,t.lsjbdm";
            // A ChangeTypeModel with Id 0, or a null one, returns all rows. Otherwise only rows
            // with that changType stay, which also drops the rows that had no matching record.
            if (ChangeTypeModel != null && ChangeTypeModel.Id != 0)
            {
                sqlSelect = "select * from ( " + sqlSelect + " ) ta where ta.changType= " + ChangeTypeModel.Id;
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlSelect, parameters.ToArray());
        }

        
        /// <summary>
        /// 上年数据是否为0
        /// </summary>
        /// <returns></returns>
        public bool lastYearHasData()
        {
            // FxbLastyear is a comma-separated list of table names, and each one is counted in
            // turn.
            string[] tableNames = CommentConfig.FxbLastyear.Split(',');
            for (int i = 0; i <= tableNames.Length - 1; i++)
            {
                string sqlStr = "select count(1) from " + tableNames[i];
                object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sqlStr);
                int count = Convert.ToInt32(obj);
                // Stops at the first table with any row, so true means at least one listed table
                // has data and false means all were empty.
                if (count > 0)
                { return true; }
            }
            return false;
        }
    }
}
