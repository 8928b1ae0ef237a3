/*
 * Reads, writes and rebuilds the rows of the MySQL table fxbvalidtip, where each row ties an FXBDM
 * and xuhao column to a DQDM and holds its last and current numbers, ZENGJIAN, change type, reason
 * and flags. Most query methods build their WHERE text the same way: each active filter appends a
 * piece ending in "AND", then the last "AND" is cut and, where tracked, "Where" is removed when
 * nothing was appended. String values go through EscapeValue and numbers are formatted straight
 * into the SQL. The class has no fields, so shared state lives only in the database tables and,
 * for the temp build, in UserContext.Instance.Account.DQDM. The temp build needs its calls in
 * order: CreateFxbvalidtipTemp first, PrepareFxbvalidtipIntoTemp before
 * InsertFxbvalidtipIntoTempSatisfyStd, and UpdateFxbvalidtipTemp before
 * InsertIntoFxbvalidtipTempIsvalidEquals0.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2020_Rep.DataAccess.Fxbinfor;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using FxbjyHelper = Beldevo.Year_2017_Rep.Common.FxbjyHelper;
using IxvoLia.Unity;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbjy
{
    /// <summary>
    /// MySQL implementation of IDALFxbjy. Each method builds its own SQL and hands it to
    /// DataBaseHelper, so apart from the temp-table steps the methods do not depend on one
    /// another's results or on any call order.
    /// </summary>
    public class MySqlDalFxbjy : IDALFxbjy
    {
        /// <summary>
        /// Returns every row of tableName whose dqdm starts with the given code, or every row when
        /// dqdm is "00". dqdm must not be null, because Equals is called on it before anything
        /// else.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm)
        {
            // tableName is formatted into the SQL text, not bound, so it must be a plain table
            // name; only dqdm is passed as a parameter.
            string sql = string.Format("select* from {0} where dqdm like @dqdm", tableName);

            // "00" means every region, so the dqdm filter is dropped; the unused parameter is
            // harmless.
            if (dqdm.Equals("00"))
            {
                sql = string.Format("select* from {0} ", tableName);
            }

            // The parameter value is dqdm plus "%", so "11" matches "11", "1101" and any other
            // code starting with "11".
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm + "%") });
        }
        /// <summary>
        /// Same prefix and "00" rules as the two-argument overload, with an added exact match on
        /// schooldif; schooldif stays bound in both branches of the query.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm, string schooldif)
        {
            string sql = string.Format("select* from {0} where schooldif=@schooldif and dqdm like @dqdm", tableName);

            if (dqdm.Equals("00"))
            {
                sql = string.Format("select* from {0} where schooldif=@schooldif ", tableName);
            }

            return DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@schooldif", schooldif), new MySqlParameter("@dqdm", dqdm + "%") });
        }
        /// <summary>
        /// Exact match on dqdm with no "00" shortcut, so passing "00" returns only rows whose dqdm
        /// is literally "00".
        /// </summary>
        public DataTable SelectDataByTableNameWithDqdm(string tableName, string dqdm)
        {
            string sql = string.Format("select* from {0} where dqdm = @dqdm", tableName);
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// Inserts one check row into fxbvalidtip and returns the row count from ExecuteNonQuery.
        /// model.ChangType must be set, since its Id is read for the changType column.
        /// </summary>
        public int Insert(ModelFXBCheck model)
        {
            string changReason = model.ChangReason;
            // Null is stored as empty string so the reason column never gets NULL from an insert.
            if (string.IsNullOrEmpty(changReason))
            {
                changReason = "";
            }
            string sql = string.Format("insert into fxbvalidtip(FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,changType,changReason,changExplain,xuhao,lsjbdm,FXBName,TableNameEx,isValid,TJZJ,isExplain,sort) values(@FXBDM,@FXBZB,@DQDM,@DQMC,@lastNum,@currentNum,@ZENGJIAN,@changType,@changReason,@changExplain,@xuhao,@lsjbdm,@FXBName,@TableNameEx,@isValid,@TJZJ,@isExplain,@sort)");
            // Parameters are bound by name, so their order in this array need not follow the
            // column list; isValid sits last here but still fills the isValid column.
            int ret = DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[]{
                                                                          new MySqlParameter("@FXBDM",model.FXBDM),
                                                                          new MySqlParameter("@FXBZB",model.FXBZB),
                                                                          new MySqlParameter("@DQDM",model.DQDM),
                                                                          new MySqlParameter("@DQMC",model.DQMC),
                                                                          new MySqlParameter("@lastNum",model.LastNum),
                                                                          new MySqlParameter("@currentNum",model.CurrentNum),
                                                                          new MySqlParameter("@ZENGJIAN",model.ZENGJIAN),
                                                                          new MySqlParameter("@changType",model.ChangType.Id),
                                                                          new MySqlParameter("@changReason",changReason),
                                                                          new MySqlParameter("@changExplain",model.ChangExlain),
                                                                          new MySqlParameter("@xuhao",model.XuHao),
                                                                          new MySqlParameter("@lsjbdm",model.Lsjbdm),
                                                                          new MySqlParameter("@FXBName",model.FXBName),
                                                                          new MySqlParameter("@TableNameEx",model.TableNameEx),
                                                                          new MySqlParameter("@TJZJ",model.TJZJ),
                                                                          new MySqlParameter("@isExplain",model.IsExplain),
                                                                          new MySqlParameter("@sort",model.Sort),
                                                                          new MySqlParameter("@isValid",model.IsValid),
                                                                          });
            return ret;
        }
        /// <summary>
        /// Updates the numbers, status, reason, explanation and explain flag of the row whose
        /// RecordID equals model.ID; FXBDM, DQDM, xuhao and the other key columns stay as they
        /// were. Unlike Insert, ChangReason is passed as it is. Returns the number of rows changed.
        /// </summary>
        public int Update(ModelFXBCheck model)
        {
            string sql = string.Format("update fxbvalidtip set lastNum=@lastNum,currentNum=@currentNum,TJZJ=@TJZJ,ZENGJIAN=@ZENGJIAN,changType=@changType,changReason=@changReason,changExplain=@changExplain,isExplain=@isExplain where RecordID=@RecordID");
            int ret = DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[]{
                                                                          new MySqlParameter("@lastNum",model.LastNum),
                                                                          new MySqlParameter("@currentNum",model.CurrentNum),
                                                                          new MySqlParameter("@ZENGJIAN",model.ZENGJIAN),
                                                                          new MySqlParameter("@TJZJ",model.TJZJ),
                                                                          new MySqlParameter("@changType",model.ChangType.Id),
                                                                          new MySqlParameter("@changReason",model.ChangReason),
                                                                          new MySqlParameter("@changExplain",model.ChangExlain),
                                                                          new MySqlParameter("@isExplain",model.IsExplain),
                                                                          new MySqlParameter("@RecordID",model.ID),
                                                                          });
            return ret;
        }
        /// <summary>
        /// ExecuteScalar returns the first column of the first row, so any matching row counts as
        /// present and no match returns null.
        /// </summary>
        public bool isExist(ModelFXBCheck model)
        {
            // A row counts as existing when FXBDM, DQDM, xuhao and changType all match; lsjbdm is
            // not compared, so rows that differ only in lsjbdm are treated as the same entry.
            string sql = "select * from fxbvalidtip where FXBDM=@FXBDM and DQDM=@DQDM and xuhao=@xuhao AND changType=@changType";
            object ret = DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[]{
                                                                          new MySqlParameter("@FXBDM",model.FXBDM),
                                                                          new MySqlParameter("@DQDM",model.DQDM),
                                                                          new MySqlParameter("@xuhao",model.XuHao),
                                                                          new MySqlParameter("@changType",model.ChangType.Id),
                                                                          });
            if (ret != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// recordID is a long, so it is formatted into the SQL without quotes, and the one-argument
        /// ExecuteNonQuery overload is used with no parameters.
        /// </summary>
        public bool Delete(long recordID)
        {
            string sql = string.Format("delete from fxbvalidtip where RecordID={0}", recordID);
            int retCount = DataBaseHelper.ExecuteNonQuery(sql);
            // True only when exactly one row was removed; a missing RecordID gives false.
            if (retCount != 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads one check row from fxbvalidtip, or from fxbvalidtiporiginal when
        /// isUsedOriginalFxbValidTip is true. The string keys are escaped and quoted; lsjbdm is an
        /// int and goes in unquoted.
        /// </summary>
        public ModelFXBCheck GetSingleModel(string dqdm, string xuhao, string fxbdm, int lsjbdm,bool isUsedOriginalFxbValidTip=false)
        {
            ModelFXBCheck model = null;
            string fxbValidTipTable = isUsedOriginalFxbValidTip ? "fxbvalidtiporiginal" : "fxbvalidtip";
            // When several rows match, the last one read is returned; with none, null.
            string sql = string.Format("select * from {0} where FXBDM='{1}' and DQDM='{2}' and xuhao='{3}' and lsjbdm={4} ", fxbValidTipTable, EscapeValue(fxbdm), EscapeValue(dqdm), EscapeValue(xuhao), lsjbdm);
            // EscapeValue returns null for a null input and string.Format prints null as nothing,
            // so a null fxbdm, dqdm or xuhao becomes a match on the empty string ''.
            using (var reader = DataBaseHelper.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    model = new ModelFXBCheck(reader);
                }
            }
            return model;
        }
        /// <summary>
        /// 获取条数
        /// </summary>
        /// <param name="dqdm">当前地区代码</param>
        /// <param name="FXBDM"></param>
        /// <param name="changType"></param>
        /// <param name="isExplain"></param>
        /// <param name="isJY">是否校验成功</param>
        /// <returns></returns>
        public int GetCount(string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null,
             string fxbzb = null, string changReason = null, bool isBianDong = false)
        {
            // Counts fxbvalidtip rows under the same filter set that GetPageData applies, so a
            // total taken here agrees with the rows GetPageData can page through for the same
            // arguments.
            StringBuilder sb = new StringBuilder("select count(RecordID)  from fxbvalidtip Where ");
            // Stays true only while no filter has been added; it decides whether the bare "Where"
            // must be removed before the query runs.
            bool isJudgeAll = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // "dangqian" in dqdm means exact match on that region only; without it dqdm is a
                // prefix, and "00" means no region filter.
                var splitDqdm = dqdm.Replace("dangqian", "");
                isJudgeAll = false;
                // Examples: "1100dangqian" gives DQDM = '1100'; "11" gives DQDM like '11%'; "00"
                // adds nothing and leaves isJudgeAll true, so on its own it counts every row.
                if (dqdm.Contains("dangqian"))
                {
                    sb.Append(string.Format(" DQDM = '{0}' AND ", EscapeValue(splitDqdm)));
                }
                else if (!splitDqdm.Equals("00"))
                {
                    sb.Append(string.Format(" DQDM like '{0}%' AND ", EscapeValue(dqdm)));
                }
                else
                {
                    isJudgeAll = true;
                }
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", EscapeValue(FXBDM)));
            }
            if (changType != null)
            {
                isJudgeAll = false;
                // changType.Id is formatted unquoted as a number; a null changType adds no filter.
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isJudgeAll = false;
                // isExplain is a nullable int: null means no filter, and any value, 0 included,
                // becomes an exact match.
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" DQMC='{0}' AND ", EscapeValue(dqmc)));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBZB='{0}' AND ", EscapeValue(fxbzb)));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isJudgeAll = false;
                // Substring match: the escaped reason is wrapped in '%' on both sides.
                sb.Append(string.Format(" changReason like '%{0}%' AND ", EscapeValue(changReason)));
            }
            if(isBianDong){
               isJudgeAll = false;
                // No space after AND here, so the removal of the last "AND" relies on it being the
                // final one.
                sb.Append(" TJZJ=2 AND");
            }
            if (isJY)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isValid = 1 AND "));
            }
            // With no filters the "Where" keyword is removed; otherwise the last "AND" is removed.
            // This only works because every filter ends with "AND" and no value contains "AND"
            // after it.
            if (isJudgeAll)
            {
                // Only the "Where" in the starting text can be replaced here, because no filter
                // text has been appended when isJudgeAll is still true.
                sb = sb.Replace("Where", "");
            }
            // Example: "... Where  FXBDM='x' AND " becomes "... Where  FXBDM='x'  ", with only the
            // three letters removed. With no filters the text holds no "AND", the index is -1 and
            // nothing is cut.
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            object ret = DataBaseHelper.ExecuteScalar(sb.ToString());
            // count() always yields one row, so ret holds a number and Convert.ToInt32 turns it
            // into the int result.
            return Convert.ToInt32(ret);
        }
        /// <summary>
        /// Returns every row with TJZJ=2. There is no ORDER BY, so the order, and the LieBiao
        /// numbering that follows it, is whatever MySQL returns.
        /// </summary>
        public List<ModelFXBCheck> GetTJZJIs2()
        {
            List<ModelFXBCheck> list = new List<ModelFXBCheck>();
         string sql = "select* from fxbvalidtip Where  TJZJ=2";  
          using (var reader = DataBaseHelper.ExecuteReader(sql))
          {
              // LieBiao starts at 1 and rises by one for each row read, giving each row its place
              // in the list.
              long lieBiao = 1;
              while (reader.Read())
              {
                  ModelFXBCheck model = new ModelFXBCheck(reader);
                  model.LieBiao = lieBiao;
                  list.Add(model);
                  lieBiao++;
              }
          }
            return list;
        }
        /// <summary>
        /// Returns one page of fxbvalidtip rows under the same filters as GetCount, sorted by sort.
        /// Example: limitIndex 20 and limitLength 10 skip 20 rows and return the next 10 at most.
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetPageData(int limitIndex, int limitLength, string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null,
            string fxbzb = null, string changReason = null, bool isBianDong = false)
        {
            StringBuilder sb = new StringBuilder("select* from fxbvalidtip Where ");
            bool isJudgeAll = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                var splitDqdm = dqdm.Replace("dangqian", "");
                // As in GetCount, "00" without "dangqian" is no filter, while "00dangqian" is
                // an exact match on region 00.
                if (dqdm.Contains("dangqian") || !splitDqdm.Equals("00"))
                {
                    isJudgeAll = false;
                    if (dqdm.Contains("dangqian"))
                    {
                        sb.Append(string.Format(" DQDM = '{0}' AND ", EscapeValue(splitDqdm)));
                    }
                    else
                    {
                        sb.Append(string.Format(" DQDM like '{0}%' AND ", EscapeValue(dqdm)));
                    }
                }
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", EscapeValue(FXBDM)));
            }
            if (changType != null)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" DQMC='{0}' AND ", EscapeValue(dqmc)));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBZB='{0}' AND ", EscapeValue(fxbzb)));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" changReason like '%{0}%' AND ", EscapeValue(changReason)));
            }
            if (isJY)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isValid = 1 AND "));
            }
            if(isBianDong){
                 isJudgeAll = false;
                sb.Append(" TJZJ=2 AND ");
            }
            if (isJudgeAll)
            {
                sb = sb.Replace("Where", "");
            }
            // Cutting only "AND" keeps the space that followed it, and the ORDER BY text appended
            // next starts without a space, so it relies on that space. With no filters, the space
            // left where "Where" was removed does the same job.
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            // limitIndex is the row offset and limitLength the page size; LieBiao numbers rows
            // from 1 within each page.
            sb.Append(string.Format("Order By sort ASC LIMIT {0},{1} ", limitIndex, limitLength));
            ObservableCollection<ModelFXBCheck> list = new ObservableCollection<ModelFXBCheck>();
            using (var reader = DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                long lieBiao = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = lieBiao;
                    list.Add(model);
                    lieBiao++;
                }
            }
            return list;
        }
        /// <summary>
        /// Null or empty input is returned unchanged; any other value goes through
        /// MySqlHelper.EscapeString so that a quote or backslash in it cannot end the single-quoted
        /// literal it is placed in.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return string.IsNullOrEmpty(value) ? value : MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// Adds an OR group for each comma-separated value, e.g. "a,b" gives ( field = 'a' OR field
        /// = 'b' ) AND. The last "OR" in the whole builder is removed, which relies on the group's
        /// own last OR being the final one.
        /// </summary>
        private void AppendArrStr(StringBuilder sb, string text, string field, bool isLike = false)
        {
            // Every comma-separated piece becomes one term, empty ones included: "a," gives (
            // field = 'a' OR field = '' ).
            var arr = text.Split(',');
            sb.Append(" (");
            foreach (var str in arr)
            {
                if (isLike)
                {
                    // With isLike each piece is a substring match, so "x,y" gives ( field LIKE
                    // '%x%' OR field LIKE '%y%' ).
                    sb.Append(string.Format(" {0} LIKE '%{1}%' OR ", field, EscapeValue(str)));
                }
                else
                {
                    sb.Append(string.Format(" {0} = '{1}' OR ", field, EscapeValue(str)));
                }
            }
            var orIndex = sb.ToString().LastIndexOf("OR");
            if (orIndex != -1)
            {
                sb.Remove(orIndex, 2);
            }
            sb.Append(" )");
            sb.Append(" AND ");
        }
        /// <summary>
        /// Sets totalCount to the number of rows that match, then returns all of them sorted by
        /// sort, unless only the count is wanted. fxbName, fxbZB, changeType and changeReason each
        /// accept comma-separated values joined with OR through AppendArrStr; the groups are joined
        /// with AND.
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, string fxbName = null, string fxbZB = null
            , string changeType = null, string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null)
        {
            // Only rows whose DQDM has a regioninfo row are returned, so counts and lists leave
            // out check rows without a region.
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            // An empty dqdm or "00" adds no prefix filter; any other code is a prefix match on
            // fxbvalidtip.DQDM, qualified because regioninfo has a DQDM column too.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM like '{0}%' AND ", EscapeValue(dqdm)));
            }
            if (isValidate != null)
            {
                // isValidate is formatted unquoted; null leaves isValid unfiltered, so valid and
                // invalid rows are both counted.
                sb.Append(string.Format("fxbvalidtip.isValid={0} AND ",isValidate));
            }

            // Level flags are exclusive in order: province wins over city and city over county.
            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));                
            }
            else if(isShi){
                // City level also takes codes ending in seven zeros; the county filter takes codes
                // ending in five zeros and excludes those ending in seven.
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND");
            }
            else if (isXian)
            {
                sb.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian != null)
            {
                // Both bounds are inclusive and either can be given alone: min -5 with max 5 keeps
                // rows where ZENGJIAN is from -5 to 5.
                sb.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                AppendArrStr(sb, fxbName, "FXBName");
            }
            if (!string.IsNullOrEmpty(fxbZB))
            {
                AppendArrStr(sb, fxbZB, "FXBZB");
            }
            // A changeType of "0" means every change type, so no changType group is added for it.
            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
            {
                AppendArrStr(sb, changeType, "changType");
            }
            if (!string.IsNullOrEmpty(changeReason))
            {
                AppendArrStr(sb, changeReason, "changReason", true);
            }
            // The city filter ends in "AND" with no trailing space, which still works here because
            // the cut looks only for the letters.
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            // The count runs on the same filters with the select list replaced, so that text must
            // stay the same as in the constructor string.
            var countStr = new StringBuilder(sb.ToString());
            countStr = countStr.Replace("fxbvalidtip.*,regioninfo.levelNum", " COUNT(RecordID) ");
            totalCount = Convert.ToInt32(DataBaseHelper.ExecuteScalar(countStr.ToString()));
            // With isOnlyCount only totalCount is set and null is returned. limitIndex and
            // limitLength do not limit this query.
            if (isOnlyCount)
            {
                return null;
            }
            // Appended after the count text was copied, so the count query carries no ORDER BY.
            sb.Append(string.Format("Order By sort ASC "));
            ObservableCollection<ModelFXBCheck> list = new ObservableCollection<ModelFXBCheck>();
            using (var reader = DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                long lieBiao = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = lieBiao;
                    list.Add(model);
                    lieBiao++;
                }
            }
            return list;
        }
        /// <summary>
        /// Same joins and filters as GetReasonStatistics, but it returns the rows as a DataTable
        /// with no count and no ORDER BY; keep the two filter lists in step when one is changed.
        /// </summary>
        public DataTable GetReasonStatisticsDataTable(string dqdm = null, string fxbName = null, string fxbZB = null
           , string changeType = null, string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null)
        {
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM like '{0}%' AND ", EscapeValue(dqdm)));
            }
            if (isValidate != null)
            {
                sb.Append(string.Format("fxbvalidtip.isValid={0} AND ",isValidate));
            }

            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));                
            }
            else if(isShi){
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND");
            }
            else if (isXian)
            {
                sb.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                AppendArrStr(sb, fxbName, "FXBName");
            }
            if (!string.IsNullOrEmpty(fxbZB))
            {
                AppendArrStr(sb, fxbZB, "FXBZB");
            }
            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
            {
                AppendArrStr(sb, changeType, "changType");
            }
            if (!string.IsNullOrEmpty(changeReason))
            {
                AppendArrStr(sb, changeReason, "changReason", true);
            }
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            return DataBaseHelper.GetDataTable(sb.ToString());
        }
        /// <summary>
        /// Like GetReasonStatistics, but fxbName and zbName are single exact values rather than
        /// comma lists, and there is no isValidate filter. limitIndex and limitLength are not put
        /// into the SQL, so every matching row is read.
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetZBReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, bool isSheng = false, bool isShi = false,
            bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null)
        {
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM Like '{0}%' AND ", EscapeValue(dqdm)));
            }
            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if(isShi){
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND");
            }
            else if (isXian)
            {
                sb.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                sb.Append(string.Format(" FXBName ='{0}' AND ", EscapeValue(fxbName)));
            }
            if (!string.IsNullOrEmpty(zbName))
            {
                sb.Append(string.Format(" FXBZB = '{0}' AND ", EscapeValue(zbName)));
            }
            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
            {
                AppendArrStr(sb, changType, "changType");
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                AppendArrStr(sb, changReason, "changReason", true);
            }
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            var countStr = new StringBuilder(sb.ToString());
            countStr = countStr.Replace("fxbvalidtip.*,regioninfo.levelNum", " COUNT(RecordID) ");
            totalCount = Convert.ToInt32(DataBaseHelper.ExecuteScalar(countStr.ToString()));
            // The order is added after countStr was copied, so the count query has no ORDER BY;
            // with isOnlyCount the ordered text is built and then not used.
            sb.Append(string.Format(" Order By sort ASC "));
            if (isOnlyCount)
            {
                return null;
            }
            ObservableCollection<ModelFXBCheck> list = new ObservableCollection<ModelFXBCheck>();
            using (var reader = DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                long lieBiao = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = lieBiao;
                    list.Add(model);
                    lieBiao++;
                }
            }
            return list;
        }
        /// <summary>
        /// DataTable form of GetZBReasonStatistics with the same filters, no count and no ORDER BY.
        /// </summary>
        public DataTable GetZBReasonStatisticsDataTable(string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null,
           double? minZengJian = null, double? maxZengJian = null)
        {
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM Like '{0}%' AND ", EscapeValue(dqdm)));
            }
            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if(isShi){
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND");
            }
            else if (isXian)
            {
                sb.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN<={0} AND ", maxZengJian));
            }
            if (!string.IsNullOrEmpty(fxbName))
            {
                sb.Append(string.Format(" FXBName ='{0}' AND ", EscapeValue(fxbName)));
            }
            if (!string.IsNullOrEmpty(zbName))
            {
                sb.Append(string.Format(" FXBZB = '{0}' AND ", EscapeValue(zbName)));
            }
            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
            {
                AppendArrStr(sb, changType, "changType");
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                AppendArrStr(sb, changReason, "changReason", true);
            }
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            return DataBaseHelper.GetDataTable(sb.ToString());
        }
        /// <summary>
        /// Reads fxbvalidtip rows under the given filters and, for categoryId 1, 2 or 3, groups
        /// them by DQDM, FXBZB or changReason, turning each result row into a ModelFxbGroupBy
        /// numbered from 1.
        /// </summary>
        public ObservableCollection<ModelFxbGroupBy> GetGroupByData(string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, int? categoryId = null, bool isJY = false,bool isBianDong=false)
        {
            StringBuilder sb = new StringBuilder("select* from fxbvalidtip Where ");
            bool isJudgeAll = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                var splitDqdm = dqdm.Replace("dangqian", "");
                isJudgeAll = false;
                if (dqdm.Contains("dangqian"))
                {
                    sb.Append(string.Format(" DQDM = '{0}' AND ", EscapeValue(splitDqdm)));
                }
                else if (!splitDqdm.Equals("00"))
                {
                    sb.Append(string.Format(" DQDM like '{0}%' AND ", EscapeValue(dqdm)));
                }
                else
                {
                    isJudgeAll = true;
                }
            }
            if (isJY)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong)
            {
                isJudgeAll = false;
                sb.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", EscapeValue(FXBDM)));
            }
            if (changType != null)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJudgeAll)
            {
                sb = sb.Replace("Where", "");
            }
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            // Only categories 1 to 3 add GROUP BY; any other value leaves the rows ungrouped and
            // passing null throws on the cast below.
            if (categoryId!=null)
            {
                if(categoryId==1&&categoryId!=null){
                    // The GROUP BY text starts without a space and relies on the trailing space
                    // left after the last "AND" or after "Where" is removed.
                    sb.Append("GROUP BY DQDM");
                }else if(categoryId==2&&categoryId!=null){
                    sb.Append("GROUP BY FXBZB");
                }else if(categoryId==3&&categoryId!=null){
                    sb.Append("   GROUP BY changReason");
                }
            }
            ObservableCollection<ModelFxbGroupBy> list = new ObservableCollection<ModelFxbGroupBy>();
            // With grouping, MySQL returns one row per distinct DQDM, FXBZB or changReason;
            // without it, one row per matching check row.
            DataTable table=DataBaseHelper.GetDataTable(sb.ToString());
            int i = 1;
            foreach(DataRow row in table.Rows){
                // In the reason grouping, rows with an empty or blank reason are skipped, and ID
                // counts only rows kept.
                if(!(categoryId==3&&categoryId!=null)||!string.IsNullOrEmpty(Convert.ToString(row["changReason"]).Trim()))
                {
                // categoryId is passed on so ModelFxbGroupBy can read the row for that grouping.
                ModelFxbGroupBy model=new ModelFxbGroupBy(row,(int)categoryId);
                model.ID = i;
                list.Add(model);
                i++;
                }
            }
            return list;
        }
        /// <summary>
        /// Returns every matching row, ordered by sort and with no paging, as a DataTable; the
        /// filters follow GetPageData, and the "00" and "dangqian" rules for dqdm are the same.
        /// </summary>
        public DataTable GetDataTable(bool isJY = false,bool isBianDong=false, string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, string dqmc = null, string fxbzb = null, string changReason = null)
        {
            StringBuilder sb = new StringBuilder("select* from fxbvalidtip Where ");
            bool isJudgeAll = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                var splitDqdm = dqdm.Replace("dangqian", "");
                isJudgeAll = false;
                if (dqdm.Contains("dangqian"))
                {
                    sb.Append(string.Format(" DQDM = '{0}' AND ", EscapeValue(splitDqdm)));
                }
                else if (!splitDqdm.Equals("00"))
                {
                    sb.Append(string.Format(" DQDM like '{0}%' AND ", EscapeValue(dqdm)));
                }
                else
                {
                    isJudgeAll = true;
                }
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", EscapeValue(FXBDM)));
            }
            if (isJY)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong)
            {
                isJudgeAll = false;
                sb.Append(" TJZJ=2 AND ");
            }
            if (changType != null)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isJudgeAll = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" DQMC='{0}' AND ", EscapeValue(dqmc)));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" FXBZB='{0}' AND ", EscapeValue(fxbzb)));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isJudgeAll = false;
                sb.Append(string.Format(" changReason like '%{0}%' AND ", EscapeValue(changReason)));
            }
            if (isJudgeAll)
            {
                sb = sb.Replace("Where", "");
            }
            // "Order By sort ASC" is appended with no leading space and relies on the space left
            // after the cut "AND" or the removed "Where".
            var lastIndex = sb.ToString().LastIndexOf("AND");
            if (lastIndex != -1)
            {
                sb = sb.Remove(lastIndex, 3);
            }
            sb.Append("Order By sort ASC");
            return DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }
        /// <summary>
        /// 获取有异常情况的表名
        /// </summary>
        /// <param name="tableNameEx">对应的表几名</param>
        /// <returns></returns>
        public DataTable GetNotSysDataTable(string tableNameEx = null)
        {
            // Returns the rows with isValid=0, all of them when tableNameEx is null or empty,
            // otherwise only those for one TableNameEx.
            DataTable dt = null;
            if (!string.IsNullOrEmpty(tableNameEx))
            {
                var sql = "select* from fxbvalidtip where isValid=0 AND TableNameEx=@TableNameEx ";
                // TableNameEx is matched in lower case, so stored values must be lower case.
                dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@TableNameEx", tableNameEx.ToLower()) });
            }
            else
            {
                var sql = "select* from fxbvalidtip where isValid=0";
                dt = DataBaseHelper.GetDataTable(sql);
            }
            return dt;
        }
        /// <summary>
        /// Rows for one fxbdm and FXBZB whose dqdm is exactly two characters long, ordered by
        /// reason and then dqdm so rows with the same reason sit together.
        /// </summary>
        public DataTable SelectReasonsShengji(string tableName,string zhibiao)
        {
            string sql = "SELECT * FROM fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LENGTH(dqdm) = 2  ORDER BY changReason,dqdm";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, new MySqlParameter("@fxbdm", tableName), new MySqlParameter("@fxbzb", zhibiao));
        }
        /// <summary>
        /// Groups by change type and reason and counts each group for codes of length dmlength.
        /// COUNT(changReason) skips NULL, so a group whose reason is NULL shows a count of 0.
        /// </summary>
        public DataTable SelectChangeType(string tableName, string zhibiao, int dmlength)
        {
            string sql = "SELECT changtype,changReason,COUNT(changReason) FROM fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LENGTH(dqdm) = @dmlength GROUP BY changtype,changReason ORDER BY changtype,changReason";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, new MySqlParameter("@fxbdm", tableName), new MySqlParameter("@fxbzb", zhibiao), new MySqlParameter("@dmlength", dmlength));
        }
        /// <summary>
        /// Returns the dqmc of each two-character dqdm row for one fxbdm, xuhao and change type
        /// whose reason contains changereason, ordered by DQDM.
        /// </summary>
        public DataTable SelectChangeTypeSum(string tableName, string xuhao, int dmlength, string changetype, string changereason)
        {
            string sql = "SELECT dqmc FROM fxbvalidtip WHERE fxbdm = @fxbdm AND xuhao = @xuhao AND LENGTH(dqdm) = 2  AND changtype = @changtype AND changReason like @changReason ORDER BY DQDM";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[]{
                                                                          new MySqlParameter("@fxbdm",tableName),
                                                                          new MySqlParameter("@xuhao",xuhao),
                                                                          new MySqlParameter("@changtype",changetype),
                                                                          new MySqlParameter("@changReason","%" + changereason + "%"),
                                                                          });
        }
        /// <summary>
        /// 获取条数
        /// </summary>
        /// <param name="dqdm">当前地区代码</param>
        /// <returns></returns>
        public int GetNotExplainCount(string dqdm)
        {
            // Counts rows with isExplain=0 under the dqdm prefix. There is no "00" shortcut here,
            // so "00" counts only codes that start with "00".
            string sql = "select count(RecordID) from fxbvalidtip where isExplain = 0 and dqdm like @dqdm ";
            object ret = DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm + "%") });
            return Convert.ToInt32(ret);
        }
    
        /// <summary>
        /// Counts rows with TJZJ=2 under the dqdm prefix, with the same plain prefix rule as
        /// GetNotExplainCount.
        /// </summary>
        public int GetTJZJis2Count(string dqdm)
        {
            string sql = "select count(RecordID) from fxbvalidtip where TJZJ=2 and dqdm like @dqdm ";
            object ret = DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm + "%") });
            return Convert.ToInt32(ret);
        }
        /// <summary>
        /// 是否可上报
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public bool isShangBao(string dqdm)
        {
            // A region may submit only when no row under its prefix has a TJZJ other than 1 or 4
            // and none has isExplain 0; zero matching rows means it may submit.
            string sql = "select count(RecordID) from fxbvalidtip where ((TJZJ!=1 AND TJZJ!=4) or isExplain = 0) and dqdm like @dqdm ";
            object ret = DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm + "%") });
            // Any row found under the prefix, whether its TJZJ is not 1 or 4 or its isExplain is
            // 0, returns false; a count of 0 returns true.
            if (Convert.ToInt32(ret) > 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// export
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTableForExport()
        {
            // Reads the whole table. The DataTable is given the name fxbvalidtip so code that uses
            // it later can tell which table it came from.
            string sql = string.Format("SELECT * FROM fxbvalidtip");
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);
            dt.TableName = "fxbvalidtip";
            return dt;
        }
        /// <summary>
        /// 根据对应的地区代码和对应的中标中指标查询所需数据
        /// </summary>
        /// <param name="lastColumnName">上年年限</param>
        /// <param name="currentColumnName">本年年限</param>
        /// <param name="CurrentZhiBiao">对应的查询指标</param>
        /// <param name="TableDBName">基层本级统称</param>
        /// <param name="ShengJ">是否是省级</param>
        /// <param name="ShiJ">是否是市级</param>
        /// <param name="XianJ">是否是县级</param>
        /// <param name="DQDM">对应的地区代码</param>
        /// <param name="levelnum">对应的级别代码</param>
        /// <param name="ChangeTypeModel">变动种类</param>
        /// <returns></returns>
        public DataTable SelectDataByZhiBiao(string lastColumnName, string currentColumnName, string CurrentZhiBiao, string TableDBName, bool ShengJ, bool ShiJ, bool XianJ, string DQDM, int levelnum, int FxbSelectNum, string FromValue, string ToValue, ChangeType ChangeTypeModel)
        {
            // Builds a SELECT on the data table mapped from TableDBName, joined to regioninfo and
            // filtered by level, dqdm prefix and a range on CurrentZhiBiao. It then LEFT JOINs
            // that result to fxbvalidtip on dqdm, lsjbdm, xuhao and fxbdm, and can finally keep
            // only one change type.
            StringBuilder sb = new StringBuilder();
            string schoolName = "";
            // The fxb info list is resolved and read again on every call; it is only used to map
            // TableDBName to a table name.
            IDALFxb dalfxb = DALResolver.Instance.Resolve <IDALFxb>();
            ObservableCollection<ModelFXBInfo> listfxbInfo= dalfxb.Select();
            // Throws NullReferenceException when no fxb entry has TableNameEX equal to the
            // upper-cased TableDBName.
            var changedTableName = listfxbInfo.FirstOrDefault(model => model.TableNameEX.Equals(TableDBName.ToUpper())).TableName;
            String text = changedTableName.ToLower();
            // When the mapped table name differs from TableDBName, the rows are filtered by
            // schooldif, taken from TableDBName with leading and trailing 'F' removed.
            if (text.ToLower() != TableDBName.ToLower())     //高校
            {
                // Trim('F') removes every 'F' at both ends, so "FABCF" becomes "ABC".
                schoolName = TableDBName.ToUpper().Trim('F');
            }
            // The column names and CurrentZhiBiao are put into the SQL as they are and must be
            // valid column names.
            sb.AppendFormat(@"select f.dqdm,r.dqmc,f.levelnum,f.lsjbdm ," + lastColumnName + "," + currentColumnName + ",f." + CurrentZhiBiao + " from {0} f join regioninfo r on f.dqdm=r.dqdm  where ", text.Trim());
            if (schoolName != string.Empty && schoolName != null && schoolName.Trim().Length != 0)
            {
                sb.AppendFormat(" schooldif='{0}' and", schoolName);
            }
            if (ShengJ)
            {
                // These level filters are wider than those in the reason statistics: the city view
                // takes levelNum below 2 and the county view levelNum below 3, so higher levels
                // are kept. For example, the city view keeps levelNum 0, 1 and -1.
                sb.Append(string.Format(" (f.levelNum=0 or f.levelNum=-1) "));
            }
            else if (ShiJ)
            {
                sb.Append(" (f.levelNum<2  OR f.DQDM like '%0000000' ) ");
            }
            else if (XianJ)
            {
                sb.Append(" (f.levelNum <3 OR f.DQDM like '%00000') ");
            }
            else
            {
                // "1=1" keeps the WHERE valid when no level is chosen, so the " AND" pieces that
                // follow always have something in front of them.
                sb.Append(" 1=1 ");
            }
            if (DQDM != null && DQDM.Trim().Length != 0 && DQDM != "00")
            {
                sb.AppendFormat(" AND f.dqdm like '{0}%' ", EscapeValue(DQDM));
            }
            if (!string.IsNullOrEmpty(FromValue))
            {
                // FromValue and ToValue are escaped, quoted and used as inclusive bounds on
                // f.CurrentZhiBiao; either can be given alone.
                sb.AppendFormat(" And f.{0} >= '{1}'", CurrentZhiBiao, EscapeValue(FromValue));
            }
            if (!string.IsNullOrEmpty(ToValue))
            {
                sb.AppendFormat(" And f.{0} <= '{1}'", CurrentZhiBiao, EscapeValue(ToValue));
            }
            // The city view with a region selected is sorted by dqdm only; the other cases also
            // sort by lsjbdm.
            if (ShiJ && DQDM != "00")
            {
                sb.AppendFormat(" ORDER BY  f.dqdm", TableDBName);
            }
            else
            {
                sb.AppendFormat(" ORDER BY f.dqdm,f.lsjbdm", TableDBName);
            }
            var sqlstr = "";
            // LEFT JOIN keeps every data row; changType, changReason and changExplain are NULL
            // where no check row exists for that region, unit, column and table.
            sqlstr = "SELECT t.*,ff.changType,ff.changReason,ff.changExplain FROM " + "(" + sb.ToString() + ")" + " t LEFT JOIN fxbvalidtip ff ON t.dqdm = ff.DQDM AND t.lsjbdm = ff.lsjbdm AND ff.xuhao = '"+ CurrentZhiBiao.ToLower() +"' AND fxbdm = '"+ TableDBName.ToLower() +"'";
            // The outer query adds its own ORDER BY t.dqdm,t.lsjbdm, which is the order the caller
            // gets.
            sqlstr += " ORDER BY t.dqdm,t.lsjbdm";
            // A change type Id of 0 means no filter. Filtering on the outer query drops rows with
            // NULL changType, i.e. those with no check.
            if (ChangeTypeModel != null&&ChangeTypeModel.Id !=0)
            {
                // The whole ordered query is wrapped as ta so its changType column, taken from the
                // joined check row, can be filtered.
                sqlstr = "select * from ( " + sqlstr + " ) ta where ta.changType= "+ChangeTypeModel.Id ;
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlstr);
        }

        /// <summary>
        /// Reads the comma-separated table list stored under the key made of the year and
        /// "fxbLastyear", for example "NfxbLastyear" for year N, and checks the listed tables one
        /// by one.
        /// </summary>
        public bool lastYearHasData(int year)
        {
            // The year's key must exist in appSettings or Split throws; returns true as soon as
            // any listed table has a row.
            string[] lastYearTableArr = System.Configuration.ConfigurationManager.AppSettings[string.Format("{0}fxbLastyear", year)].Split(',');
           
            for(int i=0;i<lastYearTableArr.Length;i++){
                // Each configured name goes into the SQL as it is, so a space around a comma in
                // the setting becomes part of that table name.
                string sql="select count(1) from " + lastYearTableArr[i];
                object ret = DataBaseHelper.ExecuteScalar(sql);
                int count = Convert.ToInt32(ret);
                if (count > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Creates the temp table with the same structure as fxbvalidtip if needed and always
        /// empties it, so each refresh starts from no rows.
        /// </summary>
        public void CreateFxbvalidtipTemp()
        {
            // Both statements go in one command: CREATE ... LIKE copies the column and index
            // layout of fxbvalidtip, then TRUNCATE removes any rows left from a previous build.
            string sql = "CREATE TABLE IF NOT EXISTS fxbvalidtiptemp LIKE fxbvalidtip;TRUNCATE TABLE fxbvalidtiptemp;";
            DataBaseHelper.ExecuteNonQuery(sql);
        }
    
        /// <summary>
        /// Groups the config by Key2 and emits one INSERT per distinct Key5 in each group; only a
        /// Key5 equal to the one just before it is skipped, so duplicates must be adjacent to be
        /// dropped. All statements run as one batch.
        /// </summary>
        public void PrepareFxbvalidtipIntoTemp(List<GenericKV<string, string, string, string, string, string, string, string, string>> fxbjyConfigList, int levelnum)
        {
            StringBuilder sb = new StringBuilder();

            // GroupBy keeps the order in which each Key2 first appears and the order of the items
            // inside each group, so the adjacency check below works on the list as it was given.
            List<IGrouping<string, GenericKV<string, string, string, string, string, string, string, string, string>>> fxbjyConfigListGroupByTableName = fxbjyConfigList.GroupBy(item => item.Key2).ToList();
            foreach (var singleTableNameConfig in fxbjyConfigListGroupByTableName)
            {
                var singleTableNameConfigList = singleTableNameConfig.ToList();
                if (null == singleTableNameConfigList || 0 == singleTableNameConfigList.Count) continue;

                string xuhao = string.Empty;
                for (int i = 0; i < singleTableNameConfigList.Count; i++)
                {
                    var singleGenericKV = singleTableNameConfigList[i];
                    // Example: Key5 values f05, f05, f08, f05 in one group emit inserts for f05,
                    // f08 and f05; only the second f05 is skipped.
                    if (0 == i)
                        xuhao = singleGenericKV.Key5;
                    else
                    {
                        if (xuhao == singleGenericKV.Key5)
                            continue;
                    }

                    xuhao = singleGenericKV.Key5;
                    var singleTableSql = GetPrepareFxbvalidtipIntoTempSql(singleGenericKV, levelnum);

                    sb.Append(singleTableSql);
                }

            }

            // Every insert is sent as one batch. fxbvalidtiptemp must already exist, so
            // CreateFxbvalidtipTemp has to run first.
            DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }
        /// <summary>
        /// Builds one INSERT ... SELECT for a config item. Key1 is the data table and is also
        /// stored as fxbdm and tablenameex; Key3 goes to fxbzb, Key2 to fxbname, Key5 to xuhao and
        /// names the change column, and Key6 gives the range. changtype is 1 when the change is
        /// above 0, or when last is at most 0 and current above 0; otherwise it is 2. The outer
        /// WHERE then keeps rows by the sign of lastnum: below 0 needs current above 0, equal to 0
        /// needs current above 0 or below 0 but not -999999, and above 0 needs current at least 0.
        /// For example, last 5 with current 0 is kept, while last -3 with current 0 is dropped.
        /// </summary>
        private string GetPrepareFxbvalidtipIntoTempSql(GenericKV<string, string, string, string, string, string, string, string, string> genericKV, int levelnum)
        {
            // Key5 is a column name like "f05"; the last and current year columns are the two
            // before it, so "f05" gives lastColumnName "f03" and currentColumnName "f04".
            // Convert.ToInt16 throws if the rest of Key5 is not numeric.
            int lastSeq = Convert.ToInt16(genericKV.Key5.Replace("f", "")) - 2;
            int currentSeq = Convert.ToInt16(genericKV.Key5.Replace("f", "")) - 1;
            // D2 pads to two digits: seq 5 gives "f05" and seq 12 gives "f12".
            string lastColumnName = string.Format("f{0:D2}", lastSeq);
            string currentColumnName = string.Format("f{0:D2}", currentSeq);

            // Key6 must hold two numbers in the form "(min,max)"; fewer than two parts throws
            // IndexOutOfRangeException and a non-number throws FormatException.
            string[] minmaxConfig = genericKV.Key6.Replace("(", "").Replace(")", "").Split(',');
            double min = Convert.ToDouble(minmaxConfig[0]);
            double max = Convert.ToDouble(minmaxConfig[1]);

            // The sort value comes from FxbjyHelper and is stored quoted in the sort column, which
            // is what the ORDER BY sort queries above use.
            var sortValue = FxbjyHelper.GetSortValue(genericKV.Key1, genericKV.Key1, genericKV.Key3);

            string levelnumSql=string.Empty;
            // For levelnum 1 the rows whose dqdm has "0000000" from the third character are added
            // to the level filter; for levelnum 2 those rows are excluded. Other levels add
            // nothing.
            if (1 == levelnum)
            {
                // Example: levelnum 1 gives "(f.levelnum=1 or SUBSTR(f.dqdm,3,7)='0000000')" and
                // levelnum 2 gives "(f.levelnum=2 and SUBSTR(f.dqdm,3,7)<>'0000000')"; SUBSTR in
                // MySQL counts from 1.
                levelnumSql = " or SUBSTR(f.dqdm,3,7)='0000000' ";
            }
            else if(2==levelnum)
            {
                levelnumSql = " and SUBSTR(f.dqdm,3,7)<>'0000000' ";
            }

            string unitsqlfilter = string.Empty;
            // A non-"00" account limits the rows to its own region prefix, so the temp table is
            // filled only for the logged-in region and the regions below it.
            if (UserContext.Instance.Account.DQDM != "00")
            {
                unitsqlfilter = string.Format(" and f.dqdm like '{0}%' ", EscapeValue(UserContext.Instance.Account.DQDM));
            }
            // The generated SELECT flags a row when the change column {4} falls outside the
            // configured range, i.e. below min or at/above max; for "(-10,10)" a change of 10 is
            // flagged and -10 is not.
            return string.Format("INSERT INTO fxbvalidtiptemp(fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changreason,changexplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort) SELECT fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changreason,changexplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort FROM (SELECT '{0}' as fxbdm,'{1}' as fxbzb,f.dqdm,r.dqmc,{2} AS lastnum,{3} AS currentnum,{4} AS zengjian,0 as tjzj,(case when ({4}>0 or ({2}<=0 and {3}>0)) then 1 else 2 end) as changtype,'' as changreason,'' as changexplain,'{4}' AS xuhao,lsjbdm,'{5}' as fxbname,'{6}' as tablenameex,1 as isvalid,'{10}' as sort FROM {0} as f,regioninfo as r WHERE ({4}<{7} or {4}>={8})  AND (f.levelnum={9} {11}) {12} AND f.dqdm=r.dqdm) as result WHERE (case WHEN result.lastnum<0 THEN result.currentnum>0 WHEN result.lastnum=0 THEN (result.currentnum>0 or (result.currentnum<0 and result.currentnum<>- 999999)) WHEN result.lastnum>0 THEN result.currentnum>=0 WHEN result.currentnum=0 THEN result.lastnum>0 END);", genericKV.Key1, genericKV.Key3, lastColumnName, currentColumnName, genericKV.Key5, genericKV.Key2, genericKV.Key1, min, max, levelnum, sortValue, levelnumSql, unitsqlfilter);
        }
        /// <summary>
        /// Adds outlier rows to fxbvalidtiptemp for one data table, judged against the mean and
        /// sample standard deviation of the listed columns. Each DataRow must have fxbname,
        /// tablename, xuhao and zhibiao columns. tablenameTemp and fxbnameTemp keep the last row's
        /// values, so all rows are taken to belong to one table.
        /// </summary>
        public void InsertFxbvalidtipIntoTempSatisfyStd(List<DataRow> listDataRow)
        {
            StringBuilder sb = new StringBuilder();

            string tablenameTemp = string.Empty;
            string fxbnameTemp = string.Empty;
            List<string> xuhaoList = new List<string>();
            List<string> isExistList = new List<string>();
            List<string> valueList = new List<string>();
            foreach (var item in listDataRow)
            {
                fxbnameTemp = item["fxbname"].ToString();
                tablenameTemp = item["tablename"].ToString();
                // The table prefix is stripped from xuhao: with tablename "t1", the xuhao "t1_f05"
                // becomes the column name "f05".
                var xuhao = item["xuhao"].ToString().Replace(tablenameTemp + "_", "");

                xuhaoList.Add(xuhao);
                isExistList.Add(string.Format("IF({0}<>- 999999,1,0)", xuhao));
                valueList.Add(string.Format("IF({0}<>- 999999,{0},0)", xuhao));
            }

            // -999999 marks a missing value: sumCountSql counts the columns that are present, and
            // avgResult is the sum of the present values divided by that count. If every value is
            // missing the count is 0 and the division gives NULL in MySQL.
            string sumCountSql = string.Format("SUM({0})", string.Join("+", isExistList));
            // Inside the grouped query these SUMs are taken per f.dqdm group. Example: f05=10,
            // f08=20 and f11=-999999 give a count of 2 and a mean of 30/2 = 15.
            string avgResult = string.Format("SUM({0})/{1}", string.Join("+", valueList), sumCountSql);
            var branchs = new List<string>();
            foreach (var xuhao in xuhaoList)
            {
                // A missing column adds 0 to the sum of squares. In the example, (10-15)² +
                // (20-15)² + 0 = 50, and SQRT(50/(2-1)) is about 7.0711.
                branchs.Add(string.Format("ROUND(POWER(IF({0}<>-999999,{0}-({1}),0),2),4)", xuhao, avgResult));
            }

            // Sample standard deviation over the present values, squared deviations rounded to 4
            // places; with exactly one present value the divisor is 0 and the result is NULL.
            string stdResult = string.Format("SQRT(({0})/({1}-1))", string.Join("+", branchs), sumCountSql);

            // In that example the band is 15 ± 14.14, and neither 10 nor 20 reaches it. With
            // exactly two values present, each one lies s divided by √2 from the mean, so neither
            // is ever flagged.
            foreach (var xuhao in xuhaoList)
            {
                // Finds the row by xuhao suffix; a shorter xuhao that is a suffix of another can
                // match the wrong row, and no match throws NullReferenceException.
                var zhibiao = listDataRow.Find(row => row["xuhao"].ToString().EndsWith(xuhao))["zhibiao"].ToString();

                // Same column derivation as GetPrepareFxbvalidtipIntoTempSql: "f08" gives last
                // "f06" and current "f07".
                int lastSeq = Convert.ToInt16(xuhao.Replace("f", "")) - 2;
                int currentSeq = Convert.ToInt16(xuhao.Replace("f", "")) - 1;
                string lastColumnName = string.Format("f{0:D2}", lastSeq);
                string currentColumnName = string.Format("f{0:D2}", currentSeq);

                // tablenameTemp is passed twice, in the same way that Key1 fills both of the first
                // two arguments in GetPrepareFxbvalidtipIntoTempSql.
                var sortValue = FxbjyHelper.GetSortValue(tablenameTemp, tablenameTemp, xuhao);
                // Rows at or beyond two standard deviations from the mean are inserted, and NOT
                // EXISTS stops a row already inserted into the temp table for the same dqdm, fxbdm
                // and xuhao from being added twice, so this must run after
                // PrepareFxbvalidtipIntoTemp.
                string currentSql = string.Format("INSERT INTO fxbvalidtiptemp(fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changreason,changexplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort) SELECT fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changreason,changexplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort FROM (SELECT '{0}' as fxbdm,'{1}' as fxbzb,f.dqdm,r.dqmc,{2} AS lastnum,{3} AS currentnum,{4} AS zengjian,0 as tjzj,(case when ({4}>0 or ({2}<=0 and {3}>0)) then 1 else 2 end) as changtype,'' as changreason,'' as changexplain,'{4}' AS xuhao,lsjbdm,'{5}' as fxbname,'{0}' as tablenameex,1 as isvalid,'{6}' as sort,{7} as avgresult,{8} as stdresult FROM {0} as f,regioninfo as r WHERE f.dqdm=r.dqdm group by f.dqdm having (({4}>=(avgresult+2*stdresult)) or ({4}<=(avgresult-2*stdresult)))) as result WHERE (case WHEN result.lastnum<0 THEN result.currentnum>0 WHEN result.lastnum=0 THEN (result.currentnum>0 or (result.currentnum<0 and result.currentnum<>- 999999)) WHEN result.lastnum>0 THEN result.currentnum>=0 WHEN result.currentnum=0 THEN result.lastnum>0 END) and NOT EXISTS(SELECT * FROM fxbvalidtiptemp tp WHERE tp.dqdm=result.dqdm AND tp.fxbdm=result.fxbdm AND tp.xuhao=result.xuhao);", tablenameTemp, zhibiao, lastColumnName, currentColumnName, xuhao, fxbnameTemp, sortValue, avgResult, stdResult);

                sb.Append(currentSql);
            }

            // All the per-column inserts run as one batch, in xuhaoList order. The NOT EXISTS
            // check also sees rows added by earlier statements in the same batch.
            DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }
        /// <summary>
        /// Run after the temp table is filled and before it replaces fxbvalidtip; the four
        /// statements depend on their order.
        /// </summary>
        public void UpdateFxbvalidtipTemp()
        {
            StringBuilder sb = new StringBuilder();
            // Rows for the whole-country code "00" and rows with no change are dropped before the
            // old answers are copied across.
            sb.Append("DELETE FROM fxbvalidtiptemp WHERE dqdm='00' or zengjian=0;");
            // Entries already marked isvalid=0 in the live table are removed here, since
            // InsertIntoFxbvalidtipTempIsvalidEquals0 copies them in unchanged.
            sb.Append("DELETE ftemp FROM fxbvalidtiptemp ftemp,fxbvalidtip f WHERE ftemp.FXBDM=f.FXBDM AND ftemp.DQDM=f.DQDM AND ftemp.xuhao=f.xuhao AND ftemp.lsjbdm=f.lsjbdm AND f.isvalid=0;");
            // Carries over the status, reason, explanation and explain flag already entered for
            // the same table, region, column and change type, so a refresh keeps user input.
            sb.Append("UPDATE fxbvalidtiptemp ftemp,fxbvalidtip f SET ftemp.TJZJ=f.TJZJ,ftemp.changReason=f.changReason,ftemp.changExplain=f.changExplain,ftemp.isExplain=f.isExplain WHERE ftemp.FXBDM=f.FXBDM AND ftemp.DQDM=f.DQDM AND ftemp.xuhao=f.xuhao AND ftemp.changtype=f.changtype;");
            // Must run after the copy above: a row that had TJZJ 1 is set to 2 when its last or
            // current value changed, except when the change is only between 0 and -999999, which
            // both mean no value.
            sb.Append("UPDATE fxbvalidtiptemp ftemp,fxbvalidtip f SET ftemp.TJZJ=2 WHERE ftemp.FXBDM=f.FXBDM AND ftemp.DQDM=f.DQDM AND ftemp.xuhao=f.xuhao AND ftemp.changtype=f.changtype and ((ftemp.lastnum<>f.lastnum and (ftemp.lastnum<>-999999 or f.lastnum<>0) and (ftemp.lastnum<>0 or f.lastnum<>-999999)) or (ftemp.currentnum<>f.currentnum and (ftemp.currentnum<>-999999 or f.currentnum<>0) and (ftemp.currentnum<>0 or f.currentnum<>-999999))) and f.tjzj=1;");

            // The four statements are sent in one call and run in the order they were appended.
            DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// Both names go into the SQL as they are. MySQL RENAME TABLE fails when tableNewName
        /// already exists, so the target has to be freed first.
        /// </summary>
        public void RenameTable(string tableOldName, string tableNewName)
        {
            var sql = string.Format("RENAME TABLE {0} TO {1};", tableOldName, tableNewName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// Plain DROP TABLE with no IF EXISTS, so MySQL raises an error when the table is absent.
        /// </summary>
        public void DropTable(string tableName)
        {
            var sql = string.Format("DROP TABLE {0};", tableName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 把一级表isvalid为0的数据拷贝到temp表里，例外
        /// </summary>
        public void InsertIntoFxbvalidtipTempIsvalidEquals0()
        {
            // Copies each isValid=0 row of fxbvalidtip into the temp table unchanged, isExplain
            // included. This must run after UpdateFxbvalidtipTemp: its second DELETE would match
            // each copied row against its own source row on FXBDM, DQDM, xuhao and lsjbdm and
            // remove it again.
            string sql = "INSERT into fxbvalidtiptemp(FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,TJZJ,changType,changReason,changExplain,xuhao,isExplain,lsjbdm,FXBName,TableNameEx,isValid,sort) SELECT FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,TJZJ,changType,changReason,changExplain,xuhao,isExplain,lsjbdm,FXBName,TableNameEx,isValid,sort FROM fxbvalidtip WHERE fxbvalidtip.isValid=0;";
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }
    }
}
