/*
 * Reads, writes and counts rows of the MySQL table fxbvalidtip, whose rows carry a region code
 * (DQDM), a table code (FXBDM), item keys (xuhao, FXBZB), previous and current numbers, and change
 * type, reason and explanation flags. The search methods share one pattern. Each starts from a
 * SELECT ending in "Where " and appends one condition per supplied filter, each ending in " AND ".
 * It then cuts the last "AND" and removes "Where" when no filter was added. String filter values
 * pass through Escape before being placed between quotes, while Insert, Update and a few lookups
 * bind MySqlParameter values instead. The two statistics list methods get their total by rewriting
 * the select list of the same query text, and every statement runs through
 * SqlHelper.DataBaseHelper.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.Fxbjy
{
    using Beldevo.Year_2017_Rep.Common;
    using Beldevo.Year_2017_Rep.DataAccess;
    using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
    using IxvoLia.Model;
    using Beldevo.Year_2017_Rep.Model;
    using CommentConfig = Beldevo.Model.CommentConfig;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Holds no fields, so instances carry no state between calls. Every method builds its SQL text
    /// and hands it to SqlHelper.DataBaseHelper, and SelectDataByZhiBiao also resolves an IDALFxb
    /// through DALResolver.
    /// </summary>
    public class MySqlDalFxbjy : IDALFxbjy
    {
        /// <summary>
        /// Turns any value into its ToString form, escaped by MySqlHelper.EscapeString, so it can
        /// sit between single quotes in built SQL. A null value stays null, and string.Format then
        /// writes it as an empty string.
        /// </summary>
        private static string Escape(object value)
        {
            if (value == null)
            {
                return null;
            }

            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString());
        }

        /// <summary>
        /// Returns all rows of the named table whose dqdm starts with the given code, or the whole
        /// table when the code is "00". The table name is inserted into the text as given. dqdm
        /// must not be null, since Equals is called on it.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm)
        {
            // Example: dqdm "37" gives select* from T where dqdm like '37%', which matches "37",
            // "3701" and any longer code with that prefix.
            string sql = string.Format("select* from {0} where dqdm like '{1}'", tableName, Escape(dqdm + "%"));

            // "00" is the whole-range code here: the prefix filter built above is thrown away and
            // every row is read.
            if (dqdm.Equals("00"))
            {
                sql = string.Format("select* from {0} ", tableName);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// Same prefix rule as the two-argument overload, plus an exact match on the schooldif
        /// column; for "00" only the schooldif condition remains.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm, string schooldif)
        {
            string sql = string.Format("select* from {0} where schooldif='{1}' and dqdm like '{2}'", tableName, Escape(schooldif), Escape(dqdm + "%"));

            if (dqdm.Equals("00"))
            {
                sql = string.Format("select* from {0} where schooldif='{1}' ", tableName, Escape(schooldif));
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }



        /// <summary>
        /// Exact region match instead of a prefix: "37" returns only rows whose dqdm is exactly
        /// "37", and "00" gets no special handling.
        /// </summary>
        public DataTable SelectDataByTableNameWithDqdm(string tableName, string dqdm)
        {
            string sql = string.Format("select* from {0} where dqdm = '{1}'", tableName, Escape(dqdm));

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 执行Insert操作
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Insert(ModelFXBCheck model)
        {
            // Adds one fxbvalidtip row from the model. A null or empty ChangReason is stored as an
            // empty string, while every other field is sent as it is.
            string changReason = model.ChangReason;

            if (string.IsNullOrEmpty(changReason))
            { 
                changReason = "";
            }

            string sql = string.Format("insert into fxbvalidtip(FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,changType,changReason,changExplain,xuhao,lsjbdm,FXBName,TableNameEx,isValid,TJZJ,isExplain,sort) values(@FXBDM,@FXBZB,@DQDM,@DQMC,@lastNum,@currentNum,@ZENGJIAN,@changType,@changReason,@changExplain,@xuhao,@lsjbdm,@FXBName,@TableNameEx,@isValid,@TJZJ,@isExplain,@sort)");

            // Parameters are bound by name, so their order need not follow the column list.
            // model.ChangType must not be null because its Id is read, and the helper's return
            // value is passed back unchanged.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new MySqlParameter("@FXBDM", model.FXBDM), new MySqlParameter("@FXBZB", model.FXBZB), new MySqlParameter("@DQDM", model.DQDM), new MySqlParameter("@DQMC", model.DQMC), new MySqlParameter("@lastNum", model.LastNum), new MySqlParameter("@currentNum", model.CurrentNum), new MySqlParameter("@ZENGJIAN", model.ZENGJIAN), new MySqlParameter("@changType", model.ChangType.Id), new MySqlParameter("@changReason", changReason), new MySqlParameter("@changExplain", model.ChangExlain), new MySqlParameter("@xuhao", model.XuHao), new MySqlParameter("@lsjbdm", model.Lsjbdm), new MySqlParameter("@FXBName", model.FXBName), new MySqlParameter("@TableNameEx", model.TableNameEx), new MySqlParameter("@TJZJ", model.TJZJ), new MySqlParameter("@isExplain", model.IsExplain), new MySqlParameter("@sort", model.Sort), new MySqlParameter("@isValid", model.IsValid));
        }

        /// <summary>
        /// 执行Update操作
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(ModelFXBCheck model)
        {
            // Changes only the number, TJZJ, change and explanation columns of the row whose
            // RecordID equals model.ID; columns such as FXBDM, DQDM and xuhao stay as stored.
            // Unlike Insert, a null ChangReason is passed through without substitution.
            string sql = string.Format("update fxbvalidtip set lastNum=@lastNum,currentNum=@currentNum,TJZJ=@TJZJ,ZENGJIAN=@ZENGJIAN,changType=@changType,changReason=@changReason,changExplain=@changExplain,isExplain=@isExplain where RecordID=@RecordID");

            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new MySqlParameter("@lastNum", model.LastNum), new MySqlParameter("@currentNum", model.CurrentNum), new MySqlParameter("@ZENGJIAN", model.ZENGJIAN), new MySqlParameter("@TJZJ", model.TJZJ), new MySqlParameter("@changType", model.ChangType.Id), new MySqlParameter("@changReason", model.ChangReason), new MySqlParameter("@changExplain", model.ChangExlain), new MySqlParameter("@isExplain", model.IsExplain), new MySqlParameter("@RecordID", model.ID));
        }

        /// <summary>
        /// 检查记录是否已存在，存在返回true,不存在false
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool isExist(ModelFXBCheck model)
        {
            // A row matches on FXBDM, DQDM, xuhao and the numeric change type id. The id is
            // written unquoted, and ChangType must not be null.
            string sql = string.Format("select * from fxbvalidtip where FXBDM='{0}' and DQDM='{1}' and xuhao='{2}' AND changType={3}", Escape(model.FXBDM), Escape(model.DQDM), Escape(model.XuHao), model.ChangType.Id);

            object result = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql);

            // Only a null scalar counts as absent; any other value, from any matching row, means
            // the record exists.
            if (result == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="recordID">对应的表主键ID</param>
        /// <returns></returns>
        public bool Delete(long recordID)
        {
            // recordID is a long, so formatting it straight into the text yields only digits and a
            // possible minus sign.
            string sql = string.Format("delete from fxbvalidtip where RecordID={0}", recordID);

            int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);

            // True only when the helper reports exactly one affected row; zero rows, or more than
            // one, give false.
            if (result == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询数据 reader方式
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <param name="fxbdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public ModelFXBCheck GetSingleModel(string dqdm, string xuhao, string fxbdm,int lsjbdm)
        {
            // Stays null when no row matches, so callers must check for null.
            ModelFXBCheck fxbModel = null;
            // lsjbdm is an int and goes in unquoted; the three string keys are escaped and quoted.
            string sql = string.Format("select * from fxbvalidtip where FXBDM='{0}' and DQDM='{1}' and xuhao='{2}' and lsjbdm={3} ", Escape(fxbdm), Escape(dqdm), Escape(xuhao),lsjbdm);

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // Each row read replaces the previous model, so when several rows match, the last
                // one returned wins.
                while (reader.Read())
                {
                    fxbModel = new ModelFXBCheck(reader);
                }
            }

            return fxbModel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="FXBDM"></param>
        /// <param name="changType"></param>
        /// <param name="isExplain"></param>
        /// <param name="isJY">判断是否为进度展示过来的</param>
        /// <param name="isBianDong">检查进度是否是进度界面上的变动详情数查找</param>
        /// <returns></returns>
        public int GetCount(string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null, string fxbzb = null, string changReason = null, bool isBianDong = false)
        {
            // Counts rows that match every supplied filter. Each argument left at its default adds
            // no condition, and with none supplied the whole table is counted.
            StringBuilder sb = new StringBuilder("select count(RecordID)  from fxbvalidtip Where ");

            // isDefault stays true while no condition has been appended; it decides below whether
            // the "Where" keyword is removed.
            bool isDefault = true;

            if (!string.IsNullOrEmpty(dqdm))
            {
                string dqDMTmp = dqdm.Replace("dangqian", "");  //去掉查询条件中的当前

                isDefault = false;
                // Three cases for dqdm. With the "dangqian" marker, the rest must equal DQDM
                // exactly ("3701dangqian" gives DQDM = '3701'). Otherwise a prefix match is used
                // ("37" gives DQDM like '37%'). Plain "00" adds nothing and leaves isDefault true,
                // so the whole range is counted.
                if (dqdm.Contains("dangqian"))
                {
                    sb.Append(string.Format(" DQDM = '{0}' AND ", Escape(dqDMTmp)));
                }
                else if (!dqDMTmp.Equals("00"))
                {
                    sb.Append(string.Format(" DQDM like '{0}%' AND ", Escape(dqdm)));
                }
                else
                {
                    isDefault = true;
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", Escape(FXBDM)));
            }

            if (changType != null)
            {
                isDefault = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }

            if (isExplain != null)
            {
                isDefault = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }

            if (!string.IsNullOrEmpty(dqmc))
            {
                isDefault = false;
                sb.Append(string.Format(" DQMC='{0}' AND ", Escape(dqmc)));
            }

            if (!string.IsNullOrEmpty(fxbzb))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBZB='{0}' AND ", Escape(fxbzb)));
            }

            if (!string.IsNullOrEmpty(changReason))
            {
                isDefault = false;
                sb.Append(string.Format(" changReason like '%{0}%' AND ", Escape(changReason)));
            }

            //变动详情
            if (isBianDong)
            {
                isDefault = false;
                // Keeps only rows with TJZJ equal to 2, the same rows that GetTJZJIs2 and
                // GetTJZJis2Count read.
                sb.Append(" TJZJ=2 AND");
            }

            if (isJY)
            {
                isDefault = false;
                sb.Append(string.Format(" isValid = 1 AND ")); //已校验通过
            }


            // With no condition appended, the text ends in "Where "; removing that word leaves a
            // plain count over the table.
            if (isDefault)
            {
                sb = sb.Replace("Where", "");
            }

            // Every condition ends in "AND", so the last occurrence is the dangling connector.
            // Example: "...Where  FXBDM='a' AND  isExplain=0 AND " becomes "...Where  FXBDM='a'
            // AND  isExplain=0". A text with no conditions has no "AND" and is left alone.
            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }


            object result = SqlHelper.DataBaseHelper.ExecuteScalar(sb.ToString());
            // Convert.ToInt32 turns the scalar count into an int; a null scalar would give 0.
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Loads every row with TJZJ equal to 2 and numbers the models through LieBiao from 1, in
        /// the order the reader returns them. No ORDER BY is given, so that order is the server's.
        /// </summary>
        public List<ModelFXBCheck> GetTJZJIs2()
        {
            List<ModelFXBCheck> models = new List<ModelFXBCheck>();

            string sql = string.Format("select* from fxbvalidtip Where  TJZJ=2");

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                long i = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = i;
                    models.Add(model);
                    i++;
                }
            }

            return models;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="limitIndex"></param>
        /// <param name="limitLength"></param>
        /// <param name="dqdm"></param>
        /// <param name="FXBDM"></param>
        /// <param name="changType"></param>
        /// <param name="isExplain"></param>
        /// <param name="isJY"></param>
        /// <param name="dqmc"></param>
        /// <param name="fxbzb"></param>
        /// <param name="changReason"></param>
        /// <param name="isBianDong">检查进度是否是进度界面上的变动详情数查找</param>
        /// <returns></returns>
        public ObservableCollection<ModelFXBCheck> GetPageData(int limitIndex, int limitLength, string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false, string dqmc = null, string fxbzb = null, string changReason = null, bool isBianDong = false)
        {
            // Applies the same filters as GetCount and reads one page of the matching rows in sort
            // order. Keep the conditions of the two methods in step so that counts and pages
            // agree.
            StringBuilder sb = new StringBuilder("select* from fxbvalidtip Where ");

            bool isDefault = true;

            if (!string.IsNullOrEmpty(dqdm))
            {
                var dqDMTmp = dqdm.Replace("dangqian", "");  //去掉查询条件中的当前
                // As in GetCount, "00" without the marker adds no region condition, while
                // "00dangqian" becomes DQDM = '00'.
                if (dqdm.Contains("dangqian") || !dqDMTmp.Equals("00"))
                {
                    isDefault = false;
                    if (dqdm.Contains("dangqian"))
                    {
                        sb.Append(string.Format(" DQDM = '{0}' AND ", Escape(dqDMTmp)));
                    }
                    else
                    {
                        sb.Append(string.Format(" DQDM like '{0}%' AND ", Escape(dqdm)));
                    }
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", Escape(FXBDM)));
            }

            if (changType != null)
            {
                isDefault = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }

            if (isExplain != null)
            {
                isDefault = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }

            if (!string.IsNullOrEmpty(dqmc))
            {
                isDefault = false;
                sb.Append(string.Format(" DQMC='{0}' AND ", Escape(dqmc)));
            }

            if (!string.IsNullOrEmpty(fxbzb))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBZB='{0}' AND ", Escape(fxbzb)));
            }

            if (!string.IsNullOrEmpty(changReason))
            {
                isDefault = false;
                sb.Append(string.Format(" changReason like '%{0}%' AND ", Escape(changReason)));
            }

            if (isJY)
            {
                isDefault = false;
                sb.Append(string.Format(" isValid = 1 AND ")); //已校验通过
            }



            if (isBianDong)
            {
                isDefault = false;
                sb.Append(" TJZJ=2 AND ");
            }

            if (isDefault)
            {
                sb = sb.Replace("Where", "");
            }

            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            // MySQL LIMIT offset,count: limitIndex 20 with limitLength 10 returns the 21st to 30th
            // rows by sort. It is appended after the trailing AND has been cut, so the connector
            // search never reaches these words.
            sb.Append(string.Format("Order By sort ASC LIMIT {0},{1} ", limitIndex, limitLength));


            ObservableCollection<ModelFXBCheck> result = new ObservableCollection<ModelFXBCheck>();


            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                // LieBiao restarts at 1 on every page, so it numbers rows within the page, not
                // across the whole result.
                long i = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = i;
                    result.Add(model);
                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends one parenthesised OR group for a comma-separated list, followed by " AND " like
        /// every other condition. Example: text "a,b" for FXBName gives ( FXBName = 'a' OR  FXBName
        /// = 'b'  ) AND. With isLike, each item becomes FXBName LIKE '%item%'. The field name is
        /// written as given, and each item is escaped.
        /// </summary>
        private void AppendArrStr(StringBuilder sb, string text, string field, bool isLike = false)
        {
            // Split keeps empty pieces, so "a," also yields a condition comparing the field with
            // an empty string. text must not be null, which each caller ensures with
            // IsNullOrEmpty.
            var arr = text.Split(',');

            sb.Append(" (");
            foreach (string item in arr)
            {
                if (isLike)
                {
                    sb.Append(string.Format(" {0} LIKE '%{1}%' OR ", field, Escape(item)));
                }
                else
                {
                    sb.Append(string.Format(" {0} = '{1}' OR ", field, Escape(item)));
                }
            }
            // Each item ends in " OR ", so the last "OR" in the builder is the one appended after
            // the final item; cutting it closes the group.
            int index1 = sb.ToString().LastIndexOf("OR");
            if (index1 != -1)
            {
                sb.Remove(index1, 2);
            }
            sb.Append(" )");
            // The trailing AND lets callers keep appending and rely on their usual last-AND cut.
            sb.Append(" AND ");
        }


        /// <summary>
        /// 根据指标分组展示界面 的数据
        /// </summary>
        /// <param name="limitIndex"></param>
        /// <param name="limitLength"></param>
        /// <param name="dqdm"></param>
        /// <param name="isSheng"></param>
        /// <param name="isShi"></param>
        /// <param name="isXian"></param>
        /// <param name="fxbName"></param>
        /// <param name="zbName"></param>
        /// <param name="changType"></param>
        /// <param name="changReason"></param>
        /// <param name="isOnlyCount"></param>
        /// <param name="minZengJian"></param>
        /// <param name="maxZengJian"></param>
        /// <param name="isValidate">增减变动详情的已经通过校验的,为1</param>
        /// <returns></returns>
        public ObservableCollection<ModelFXBCheck> GetReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null,
                                                            string fxbName = null, string fxbZB = null, string changeType = null,
                                                            string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false,
                                                            bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null)
        {
            // The implicit join keeps only fxbvalidtip rows whose DQDM also appears in regioninfo,
            // and adds that region's levelNum to each row.
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");

            // An empty code or "00" adds no region filter; any other code is a prefix match.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM like '{0}%' AND ", Escape(dqdm)));
            }

            // Any non-null isValidate, including 0, becomes an equality filter on isValid.
            if (isValidate != null)
            {
                sb.Append(string.Format("fxbvalidtip.isValid={0} AND ", isValidate));
            }

            // Only one level flag applies, checked in the order isSheng, isShi, isXian; when
            // several are set, the first one wins.
            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                // City level also takes any code ending in seven zeros.
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                // Example: a code ending in 00000 but not 0000000 qualifies even without levelNum
                // 2. A code ending in seven zeros is always excluded, even when its levelNum is 2.
                sb.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }


            // Bounds are inclusive, and either may be given alone, as in ZENGJIAN>=5 with no upper
            // limit.
            if (minZengJian != null)
            {
                sb.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            }
            if (maxZengJian != null)
            {
                sb.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }

            // fxbName, fxbZB, changeType and changeReason each accept a comma-separated list.
            // Items within one list are OR-ed, and different lists are AND-ed.
            if (!string.IsNullOrEmpty(fxbName))
            {
                AppendArrStr(sb, fxbName, "FXBName");
            }
            if (!string.IsNullOrEmpty(fxbZB))
            {
                AppendArrStr(sb, fxbZB, "FXBZB");
            }
            // A changeType of "0" adds no filter, so every change type is selected.
            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
            {
                AppendArrStr(sb, changeType, "changType");
            }

            if (!string.IsNullOrEmpty(changeReason))
            {
                AppendArrStr(sb, changeReason, "changReason", true);
            }
            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            // The count reuses the finished filter text and swaps only the select list for
            // COUNT(RecordID), so it counts the same rows that are read below.
            StringBuilder sbTotalCount = new StringBuilder(sb.ToString());
            sbTotalCount = sbTotalCount.Replace("fxbvalidtip.*,regioninfo.levelNum", " COUNT(RecordID) ");
            totalCount = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(sbTotalCount.ToString()));

            // totalCount is already set at this point, so a count-only call gets the total through
            // the ref argument and a null list.
            if (isOnlyCount)
            {
                return null;
            }

            sb.Append(string.Format("Order By sort ASC "));

            ObservableCollection<ModelFXBCheck> result = new ObservableCollection<ModelFXBCheck>();


            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                // Rows are numbered through LieBiao from 1 in sort order.
                long i = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = i;
                    result.Add(model);
                    i++;
                }
            }

            return result;
        }


        /// <summary>
        /// 根据指标分组展示界面的数据(导出)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="fxbName"></param>
        /// <param name="fxbZB"></param>
        /// <param name="changeType"></param>
        /// <param name="changeReason"></param>
        /// <param name="isSheng"></param>
        /// <param name="isShi"></param>
        /// <param name="isXian"></param>
        /// <param name="minZengJian"></param>
        /// <param name="maxZengJian"></param>
        /// <param name="isValidate"></param>
        /// <returns></returns>
        public DataTable GetReasonStatisticsDataTable(string dqdm = null, string fxbName = null, string fxbZB = null, string changeType = null,
                                                            string changeReason = null, bool isSheng = false, bool isShi = false, bool isXian = false,
                                                            double? minZengJian = null, double? maxZengJian = null, int? isValidate = null)
        {
            // Same filters and join as GetReasonStatistics, returned as one DataTable without
            // counting or numbering; it includes the levelNum column from regioninfo.
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");

            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM like '{0}%' AND ", Escape(dqdm)));
            }

            if (isValidate != null)
            {
                sb.Append(string.Format("fxbvalidtip.isValid={0} AND ", isValidate));
            }

            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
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
                sb.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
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
            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }

        /// <summary>
        /// 根据指标展示界面的数据
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="limitIndex"></param>
        /// <param name="limitLength"></param>
        /// <param name="dqdm"></param>
        /// <param name="isSheng"></param>
        /// <param name="isShi"></param>
        /// <param name="isXian"></param>
        /// <param name="fxbName"></param>
        /// <param name="zbName"></param>
        /// <param name="changType"></param>
        /// <param name="changReason"></param>
        /// <param name="isOnlyCount"></param>
        /// <param name="minZengJian"></param>
        /// <param name="maxZengJian"></param>
        /// <returns></returns>
        public ObservableCollection<ModelFXBCheck> GetZBReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false, string fxbName = null, string zbName = null, string changType = null, string changReason = null, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null)
        {
            // Same structure as GetReasonStatistics, with two differences. fxbName and zbName are
            // single values matched exactly against FXBName and FXBZB, and there is no isValid
            // filter. changType and changReason still take comma lists through AppendArrStr, and a
            // changType of "0" adds no filter.
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");

            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM Like '{0}%' AND ", Escape(dqdm)));
            }

            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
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
                sb.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }

            if (!string.IsNullOrEmpty(fxbName))
            {
                sb.Append(string.Format(" FXBName ='{0}' AND ", Escape(fxbName)));
            }
            if (!string.IsNullOrEmpty(zbName))
            {
                sb.Append(string.Format(" FXBZB = '{0}' AND ", Escape(zbName)));
            }
            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
            {
                AppendArrStr(sb, changType, "changType");
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                AppendArrStr(sb, changReason, "changReason", true);
            }


            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            // totalCount comes from the same filter text with COUNT(RecordID) as the select list,
            // taken before the ORDER BY is appended.
            StringBuilder sbTotalCount = new StringBuilder(sb.ToString());
            sbTotalCount = sbTotalCount.Replace("fxbvalidtip.*,regioninfo.levelNum", " COUNT(RecordID) ");
            totalCount = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(sbTotalCount.ToString()));


            sb.Append(string.Format(" Order By sort ASC "));

            // A count-only call returns null here, after totalCount has been set.
            if (isOnlyCount)
            {
                return null;
            }

            ObservableCollection<ModelFXBCheck> result = new ObservableCollection<ModelFXBCheck>();


            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sb.ToString()))
            {
                long i = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = i;
                    result.Add(model);
                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// 根据指标分组展示界面 的数据(导出)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="isSheng"></param>
        /// <param name="isShi"></param>
        /// <param name="isXian"></param>
        /// <param name="fxbName"></param>
        /// <param name="zbName"></param>
        /// <param name="changType"></param>
        /// <param name="changReason"></param>
        /// <param name="minZengJian"></param>
        /// <param name="maxZengJian"></param>
        /// <returns></returns>
        public DataTable GetZBReasonStatisticsDataTable(string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false,
                                                          string fxbName = null, string zbName = null, string changType = null, string changReason = null,
                                                          double? minZengJian = null, double? maxZengJian = null)
        {
            // Export form of GetZBReasonStatistics: the same conditions and no count. Rows come
            // back as a DataTable in the server's order, since no ORDER BY is appended.
            StringBuilder sb = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");

            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
            {
                sb.Append(string.Format(" fxbvalidtip.DQDM Like '{0}%' AND ", Escape(dqdm)));
            }

            if (isSheng)
            {
                sb.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sb.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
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
                sb.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));
            }

            if (!string.IsNullOrEmpty(fxbName))
            {
                sb.Append(string.Format(" FXBName ='{0}' AND ", Escape(fxbName)));
            }
            if (!string.IsNullOrEmpty(zbName))
            {
                sb.Append(string.Format(" FXBZB = '{0}' AND ", Escape(zbName)));
            }
            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
            {
                AppendArrStr(sb, changType, "changType");
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                AppendArrStr(sb, changReason, "changReason", true);
            }

            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }



        /// <summary>
        /// 分组展示数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="FXBDM"></param>
        /// <param name="changType"></param>
        /// <param name="isExplain"></param>
        /// <param name="categoryId"></param>
        /// <param name="isJY"></param>
        /// <param name="isBianDong"></param>
        /// <returns></returns>
        public ObservableCollection<ModelFxbGroupBy> GetGroupByData(string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, int? categoryId = null, bool isJY = false, bool isBianDong = false)
        {
            // Reads the rows matching the filters and, depending on categoryId, groups them by
            // region code, FXBZB or changReason. The dqdm handling and the isDefault and last-AND
            // steps follow GetCount.
            StringBuilder sb = new StringBuilder("select* from fxbvalidtip Where ");

            bool isDefault = true;

            if (!string.IsNullOrEmpty(dqdm))
            {
                var dqDMTmp = dqdm.Replace("dangqian", "");  //去掉查询条件中的当前

                isDefault = false;
                if (dqdm.Contains("dangqian"))
                {
                    sb.Append(string.Format(" DQDM = '{0}' AND ", Escape(dqDMTmp)));
                }
                else if (!dqDMTmp.Equals("00"))
                {
                    sb.Append(string.Format(" DQDM like '{0}%' AND ", Escape(dqdm)));
                }
                else
                {
                    isDefault = true;
                }
            }

            // isValid = 1 keeps only rows that passed, the same flag GetCount and GetPageData use
            // for isJY.
            if (isJY)
            {
                isDefault = false;
                sb.Append(string.Format(" isValid = 1 AND ")); //已校验通过
            }


            if (isBianDong)
            {
                isDefault = false;
                sb.Append(" TJZJ=2 AND ");
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", Escape(FXBDM)));
            }

            if (changType != null)
            {
                isDefault = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }

            if (isExplain != null)
            {
                isDefault = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }



            if (isDefault)
            {
                sb = sb.Replace("Where", "");
            }

            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            // categoryId 1 groups by DQDM, 2 by FXBZB and 3 by changReason; any other value, or
            // null, leaves the rows ungrouped. The clause is appended only after the condition
            // text is finished, so it follows the last condition.
            if (categoryId != null)
            {
                if (categoryId == 1 && categoryId != null)
                {
                    sb.Append("GROUP BY DQDM");
                }
                else if (categoryId == 2 && categoryId != null)
                {
                    sb.Append("GROUP BY FXBZB");//指标
                }
                else if (categoryId == 3 && categoryId != null)
                {
                    sb.Append("   GROUP BY changReason");
                }
            }
            ObservableCollection<ModelFxbGroupBy> models = new ObservableCollection<ModelFxbGroupBy>();
            var table = SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
            int i = 1;
            foreach (DataRow item in table.Rows)
            {
                // For categoryId 3, groups whose changReason is empty or only spaces are skipped
                // and do not use up a number; other categories keep every row.
                if (categoryId != 3 || !string.IsNullOrEmpty(Convert.ToString(item["changReason"]).Trim()))
                {
                    // categoryId.Value is read for each kept row, so a null categoryId with any
                    // returned row throws InvalidOperationException.
                    ModelFxbGroupBy model = new ModelFxbGroupBy(item, categoryId.Value);
                    // Numbers the kept models from 1 in table order.
                    model.ID = i;
                    models.Add(model);
                    i++;
                }
            }

            return models;
        }

        /// <summary>
        /// 得到审核用的数据
        /// </summary>
        /// <param name="isJY">是否通过了校验</param>
        /// <param name="isBianDong">检查进度是否是进度界面上的变动详情数查找</param>
        /// <param name="dqdm"></param>
        /// <param name="FXBDM"></param>
        /// <param name="changType"></param>
        /// <param name="isExplain"></param>
        /// <param name="dqmc"></param>
        /// <param name="fxbzb"></param>
        /// <param name="changReason"></param>
        /// <returns></returns>
        public DataTable GetDataTable(bool isJY = false, bool isBianDong = false, string dqdm = null, String FXBDM = null, ChangeType changType = null, int? isExplain = null, string dqmc = null, string fxbzb = null, string changReason = null)
        {
            // Returns every matching row as a DataTable, ordered by sort. The filters, the dqdm
            // rules and the cleanup steps are those of GetCount.
            StringBuilder sb = new StringBuilder("select* from fxbvalidtip Where ");

            bool isDefault = true;

            if (!string.IsNullOrEmpty(dqdm))
            {
                var dqDMTmp = dqdm.Replace("dangqian", "");  //去掉查询条件中的当前
                isDefault = false;
                if (dqdm.Contains("dangqian"))
                {
                    sb.Append(string.Format(" DQDM = '{0}' AND ", Escape(dqDMTmp)));
                }
                else if (!dqDMTmp.Equals("00"))
                {
                    sb.Append(string.Format(" DQDM like '{0}%' AND ", Escape(dqdm)));
                }
                else
                {
                    isDefault = true;
                }
            }

            if (!string.IsNullOrEmpty(FXBDM))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBDM='{0}' AND ", Escape(FXBDM)));
            }

            if (isJY)
            {
                isDefault = false;
                sb.Append(string.Format(" isValid = 1 AND ")); //已校验通过
            }


            if (isBianDong)
            {
                isDefault = false;
                sb.Append(" TJZJ=2 AND ");
            }

            if (changType != null)
            {
                isDefault = false;
                sb.Append(string.Format(" changType={0} AND ", changType.Id));
            }

            if (isExplain != null)
            {
                isDefault = false;
                sb.Append(string.Format(" isExplain={0} AND ", isExplain));
            }

            if (!string.IsNullOrEmpty(dqmc))
            {
                isDefault = false;
                sb.Append(string.Format(" DQMC='{0}' AND ", Escape(dqmc)));
            }

            if (!string.IsNullOrEmpty(fxbzb))
            {
                isDefault = false;
                sb.Append(string.Format(" FXBZB='{0}' AND ", Escape(fxbzb)));
            }

            if (!string.IsNullOrEmpty(changReason))
            {
                isDefault = false;
                sb.Append(string.Format(" changReason like '%{0}%' AND ", Escape(changReason)));
            }

            if (isDefault)
            {
                sb = sb.Replace("Where", "");
            }

            int index = sb.ToString().LastIndexOf("AND");
            if (index != -1)
            {
                sb = sb.Remove(index, 3);
            }

            // Appended after the last-AND cut. The cut leaves trailing spaces, so "Order By" stays
            // separated from the last condition.
            sb.Append("Order By sort ASC");

            // null is passed as the parameter set, since every value is already in the text.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }

        /// <summary>
        /// 返回还没有通过数据审核的数据
        /// </summary>
        /// <param name="tableNameEx"></param>
        /// <returns></returns>
        public DataTable GetNotSysDataTable(string tableNameEx = null)
        {
            // Rows with isValid 0 for one table, or for all tables when tableNameEx is null or
            // empty.
            DataTable tb = null;
            if (!string.IsNullOrEmpty(tableNameEx))
            {
                // The argument is lower-cased before it is placed in the text.
                string sql = string.Format("select* from fxbvalidtip where isValid=0 AND TableNameEx='{0}' ", Escape(tableNameEx.ToLower()));
                tb = SqlHelper.DataBaseHelper.GetDataTable(sql);
            }
            else  //全部
            {
                string sql = string.Format("select* from fxbvalidtip where isValid=0");
                tb = SqlHelper.DataBaseHelper.GetDataTable(sql);
            }

            return tb;
        }

        /// <summary>
        /// 查询省级解释的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="zhibiao"></param>
        /// <returns></returns>
        public DataTable SelectReasonsShengji(string tableName, string zhibiao)
        {
            // Both values are bound as parameters. LENGTH(dqdm) = 2 keeps only two-character
            // codes, and rows are ordered by reason, then by code.
            string sql = "SELECT * FROM fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LENGTH(dqdm) = 2  ORDER BY changReason,dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new MySqlParameter("@fxbdm", tableName), new MySqlParameter("@fxbzb", zhibiao));
        }

        /// <summary>
        /// 各地区填报方式为手动的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="zhibiao"></param>
        /// <returns></returns>
        public DataTable SelectChangeType(string tableName, string zhibiao, int dmlength)
        {
            // Counts rows per change type and reason for codes of exactly dmlength characters;
            // dmlength 2, for example, counts only two-character codes. COUNT(changReason) skips
            // NULL reasons, so a group whose reason is NULL counts 0.
            string sql = "SELECT changtype,changReason,COUNT(changReason) FROM fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LENGTH(dqdm) = @dmlength  GROUP BY changtype,changReason ORDER BY changtype,changReason";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new MySqlParameter("@fxbdm", tableName), new MySqlParameter("@fxbzb", zhibiao), new MySqlParameter("@dmlength", dmlength));
        }

        /// <summary>
        /// 下钻
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectChangeTypeSum(string tableName, string xuhao, int dmlength, string changetype, string changereason)
        {
            // Lists the dqmc of two-character codes that match the table code, xuhao and change
            // type, where changReason contains changereason as a substring.
            string sql = string.Format("SELECT dqmc FROM fxbvalidtip WHERE fxbdm = '{0}' AND xuhao = '{1}' AND LENGTH(dqdm) = 2  AND changtype = '{2}' AND changReason like '%{3}%' ORDER BY DQDM", Escape(tableName), Escape(xuhao), Escape(changetype), Escape(changereason));
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }


        /// <summary>
        /// 得到解释为空的数条数
        /// </summary>
        /// <returns></returns>
        public int GetNotExplainCount()
        {
            // Rows with isExplain 0, counted by RecordID.
            string sql = string.Format("select count(RecordID) from fxbvalidtip where isExplain = 0");

            object result = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// 得到“变动数字的”数条数
        /// </summary>
        /// <returns></returns>
        public int GetTJZJis2Count()
        {
            // Rows with TJZJ 2; GetTJZJIs2 loads the same rows.
            string sql = string.Format("select count(RecordID) from fxbvalidtip where TJZJ=2");

            object result = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// 判断所有不是以同比正负20%或者同比正负5个单位填报且解释不为空的是否都已经审核通过
        /// </summary>
        /// <returns></returns>
        public bool isShangBao()
        {
            // A row blocks the result when its TJZJ is neither 1 nor 4, or when its isExplain is
            // 0. A row with a NULL TJZJ fails the first test under SQL comparison rules, so it
            // blocks only through isExplain.
            string sql = string.Format("select count(RecordID) from fxbvalidtip where (TJZJ!=1 AND TJZJ!=4) or isExplain = 0");

            object result = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            // True only when no row blocks. Example: one row with TJZJ 2 makes the count 1 and the
            // result false, while an empty table gives true.
            if (Convert.ToInt32(result) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 返回datatable供数据上报保存使用,导出
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTableForExport()
        {
            // Reads the whole table.
            string sql = string.Format(@"SELECT * FROM fxbvalidtip");
            DataTable tb = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // The returned table carries the source table's name for anything that uses
            // DataTable.TableName.
            tb.TableName = "fxbvalidtip";
            return tb;
        }
        /// <summary>
        /// 根据指标查询数据
        /// </summary>
        /// <param name="lastColumnName"></param>
        /// <param name="currentColumnName"></param>
        /// <param name="CurrentZhiBiao"></param>
        /// <param name="TableDBName"></param>
        /// <param name="ShengJ"></param>
        /// <param name="ShiJ"></param>
        /// <param name="XianJ"></param>
        /// <param name="DQDM"></param>
        /// <param name="levelnum"></param>
        /// <param name="FxbSelectNum"></param>
        /// <param name="FromValue"></param>
        /// <param name="ToValue"></param>
        /// <param name="ChangeTypeModel"></param>
        /// <returns></returns>
        public DataTable SelectDataByZhiBiao(string lastColumnName, string currentColumnName, string CurrentZhiBiao, string TableDBName, bool ShengJ, bool ShiJ, bool XianJ, string DQDM, int levelnum, int FxbSelectNum, string FromValue, string ToValue, ChangeType ChangeTypeModel)
        {
            // Builds an inner query over the real data table, filtered by level, region and value
            // range. It then left-joins fxbvalidtip so each data row carries the stored change
            // type, reason and explanation for the current item. Finally it filters by change type
            // when one is chosen.
            StringBuilder strb = new StringBuilder();

            string schoolTable = "";

            //得到真正的表名
            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            // Loads every ModelFXBInfo to map the given table name to its stored TableName.
            ObservableCollection<ModelFXBInfo> models = dal.Select();
            // The lookup compares TableNameEX with the upper-cased TableDBName. When nothing
            // matches, FirstOrDefault gives null and reading TableName throws, so TableDBName must
            // name a known entry.
            String realTableName = models.FirstOrDefault(model => model.TableNameEX.Equals(TableDBName.ToUpper())).TableName.ToLower();

            // When the mapped name differs from TableDBName, compared case-insensitively, rows are
            // further limited by schooldif below.
            if (realTableName.ToLower() != TableDBName.ToLower())   //表示需要跟学校拼接
            {
                // Trim removes every 'F' from both ends of the upper-cased name; for example,
                // "fxa" becomes "XA".
                schoolTable = TableDBName.ToUpper().Trim(new[] { 'F' });
            }

            // The column arguments and CurrentZhiBiao are written into the select list as given,
            // so they must be valid column expressions of the mapped table. The WHERE opened here
            // is completed by the level clause.
            strb.AppendFormat("select f.dqdm,r.dqmc,f.levelnum,f.lsjbdm ," + lastColumnName + "," + currentColumnName + ",f." + CurrentZhiBiao + " from {0} f join regioninfo r on f.dqdm=r.dqdm  where ", realTableName.Trim());

            // The clause ends in "and" because a level clause, or 1=1, always follows it.
            if (schoolTable != string.Empty && schoolTable != null && schoolTable.Trim().Length != 0)//判断表名（不含"f")是否存在workschool中的schooldif字段中
            {
                strb.AppendFormat(" schooldif='{0}' and", Escape(schoolTable));
            }


            // Unlike the statistics queries, the ShiJ and XianJ filters use levelNum below a
            // bound. ShiJ therefore also keeps levelNum 0 and -1 rows, and XianJ keeps every
            // levelNum below 3.
            if (ShengJ)
            {
                strb.Append(string.Format(" (f.levelNum=0 or f.levelNum=-1) "));
            }
            else if (ShiJ)
            {
                strb.Append(" (f.levelNum<2  OR f.DQDM like '%0000000' ) ");
            }
            else if (XianJ)
            {
                strb.Append(" (f.levelNum <3 OR f.DQDM like '%00000') ");
            }
            else
            {
                // 1=1 gives the region and range clauses below an expression to follow with AND
                // when no level is chosen.
                strb.Append(" 1=1 ");
            }

            // Null, blank and "00" codes add no region filter; other codes match as prefixes.
            if (DQDM != null && DQDM.Trim().Length != 0 && DQDM != "00")
            {
                strb.AppendFormat(" AND f.dqdm like '{0}%' ", Escape(DQDM));
            }

            // Only the two range bounds are bound as parameters. They are passed as strings and
            // compared with the current item's column.
            List<MySqlParameter> parameters = new List<MySqlParameter>();

            //大于猜值
            if (!string.IsNullOrEmpty(FromValue))
            {
                strb.AppendFormat(" And f.{0} >= @FromValue", CurrentZhiBiao);
                parameters.Add(new MySqlParameter("@FromValue", FromValue));
            }
            //小于猜值
            if (!string.IsNullOrEmpty(ToValue))
            {
                strb.AppendFormat(" And f.{0} <= @ToValue", CurrentZhiBiao);
                parameters.Add(new MySqlParameter("@ToValue", ToValue));
            }

            if (ShiJ && DQDM != "00")  //市级因为显示省校验通过,所以市的必须自己排序
            {
                strb.AppendFormat(" ORDER BY  f.dqdm");
            }
            else
            {
                strb.AppendFormat(" ORDER BY f.dqdm,f.lsjbdm");
            }

            string sqlR = "";


            // The LEFT JOIN keeps data rows that have no fxbvalidtip record; for those rows,
            // changType, changReason and changExplain come back NULL. A record matches on region,
            // lsjbdm, xuhao equal to the lower-cased item name, and fxbdm equal to the lower-cased
            // TableDBName.
            sqlR = "SELECT t.*,ff.changType,ff.changReason,ff.changExplain FROM (" + strb.ToString() + ") t LEFT JOIN fxbvalidtip ff ON t.dqdm = ff.DQDM AND t.lsjbdm = ff.lsjbdm AND ff.xuhao = '" + Escape(CurrentZhiBiao.ToLower()) + "'" + " AND fxbdm = '" + Escape(TableDBName.ToLower()) + "'";

            // The outer ORDER BY sets the order of the joined result by region code and lsjbdm.
            sqlR += " ORDER BY t.dqdm,t.lsjbdm";


            // A change type id of 0, like a null model, means no filter. Any other id wraps the
            // query and keeps rows whose joined changType equals it. This drops data rows without
            // a matching fxbvalidtip record, since their changType is NULL.
            if (ChangeTypeModel != null && ChangeTypeModel.Id != 0)
            {
                sqlR = "select * from ( " + sqlR + " ) ta where ta.changType= " + ChangeTypeModel.Id;
            }
            // The parameter list may be empty when neither bound was given.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlR, parameters.ToArray());
        }

        /// <summary>
        /// 判断现版本数据填报年度与现有数据库的数据上年度是否相同
        /// </summary>
        /// <returns></returns>
        public bool lastYearHasData()
        {
            // CommentConfig.FxbLastyear holds a comma-separated list of table names, and each one
            // is counted in turn.
            string[] arr = CommentConfig.FxbLastyear.Split(',');

            for (int i = 0; i <= arr.Length - 1; i++)
            {
                string sql = "select count(1) from " + arr[i];

                object result = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

                int count = Convert.ToInt32(result);

                // Stops at the first table holding at least one row.
                if (count > 0)
                {
                    return true;
                }
            }

            // Reached only when every listed table is empty.
            return false;
        }
    }
}
