/*
 * Reads and writes check records in the fxbvalidtip table on SQL Server, and rebuilds that table's
 * contents through a work table named fxbvalidtiptemp. Most queries are built as SQL text: each
 * optional filter adds a clause ending in " AND ", and the last "AND" is cut off before the text
 * runs, while quoted literal values first pass through EscapeLiteral. Paged queries number the
 * filtered rows with ROW_NUMBER ordered by sort inside a CTE and keep one window of those numbers;
 * rows are turned into ModelFXBCheck objects read straight from the data reader. The rebuild
 * methods all act on fxbvalidtiptemp, so CreateFxbvalidtipTemp must have created it before any of
 * them inserts, and UpdateFxbvalidtipTemp copies explanations from the current fxbvalidtip rows.
 * Every call goes through SqlHelper.DataBaseHelper.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2020_Rep.DataAccess.Fxbinfor;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using FxbjyHelper = Beldevo.Year_2017_Rep.Common.FxbjyHelper;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbjy
{
    /// <summary>
    /// Holds no fields, so nothing is kept between calls except what lives in the database tables.
    /// </summary>
    public class SqlServerDalFxbjy : IDALFxbjy
    {
        /// <summary>
        /// Returns every row of tableName whose dqdm starts with the given code, e.g. dqdm "11"
        /// gives "dqdm like '11%'". The code "00" drops the region filter entirely. tableName is
        /// placed in the SQL unquoted, so it must be a plain table name.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm)
        {
            var strsql = string.Format("select* from {0} where dqdm like '{1}'", tableName, EscapeLiteral(dqdm) + "%");
            // dqdm must not be null here, because Equals is called on it; the escaped LIKE text
            // built above is simply replaced when the code is "00".
            if (dqdm.Equals("00")) strsql = string.Format("select* from {0} ", tableName);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql);
        }

        /// <summary>
        /// Same region rule as the overload above, with an extra exact match on schooldif. Note
        /// that the format placeholders are used out of order: {2} is the escaped school value and
        /// {1} is the dqdm prefix.
        /// </summary>
        public DataTable SelectDataByTableName(string tableName, string dqdm, string schooldif)
        {
            var strsql = string.Format("select* from {0} where schooldif='{2}' and dqdm like '{1}'", tableName, EscapeLiteral(dqdm) + "%", EscapeLiteral(schooldif));
            if (dqdm.Equals("00")) strsql = string.Format("select* from {0} where schooldif='{1}' ", tableName, EscapeLiteral(schooldif));
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql);
        }

        /// <summary>
        /// Exact match on dqdm instead of a prefix match, so "00" is treated as an ordinary code
        /// here.
        /// </summary>
        public DataTable SelectDataByTableNameWithDqdm(string tableName, string dqdm)
        {
            var strsql = string.Format("select* from {0} where dqdm = '{1}'", tableName, EscapeLiteral(dqdm));
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql);
        }

        /// <summary>
        /// 在fxbvalidtip表中插入一条记录
        /// </summary>
        public int Insert(ModelFXBCheck model)
        {
            var changReason = model.ChangReason;
            // A null reason is stored as an empty string, so the column gets "" instead of a
            // database null.
            if (string.IsNullOrEmpty(changReason))
                changReason = "";
            var strsql =
                "insert into fxbvalidtip(FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,changType,changReason,changExplain,xuhao,lsjbdm,FXBName,TableNameEx,isValid,TJZJ,isExplain,sort) values(@FXBDM,@FXBZB,@DQDM,@DQMC,@lastNum,@currentNum,@ZENGJIAN,@changType,@changReason,@changExplain,@xuhao,@lsjbdm,@FXBName,@TableNameEx,@isValid,@TJZJ,@isExplain,@sort)";
            // Parameterised insert that returns the row count reported by ExecuteNonQuery. FXBDM
            // is lowercased before it is stored, ChangType is stored through its Id, and a null
            // ChangExlain becomes "".
            var value = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, new SqlParameter("@FXBDM", model.FXBDM.ToLower()),
                  new SqlParameter("@FXBZB", model.FXBZB),
                  new SqlParameter("@DQDM", model.DQDM),
                  new SqlParameter("@DQMC", model.DQMC),
                  new SqlParameter("@lastNum", model.LastNum),
                  new SqlParameter("@currentNum", model.CurrentNum),
                  new SqlParameter("@ZENGJIAN", model.ZENGJIAN),
                  new SqlParameter("@changType", model.ChangType.Id),
                  new SqlParameter("@changReason", changReason),
                  new SqlParameter("@changExplain", (object)model.ChangExlain ?? ""),
                  new SqlParameter("@isExplain", model.IsExplain),
                  new SqlParameter("@xuhao", model.XuHao),
                  new SqlParameter("@lsjbdm", model.Lsjbdm),
                  new SqlParameter("@FXBName", model.FXBName),
                  new SqlParameter("@TableNameEx", model.TableNameEx),
                  new SqlParameter("@TJZJ", model.TJZJ),
                  new SqlParameter("@isValid", model.IsValid),
                  new SqlParameter("@sort", model.Sort)
                  );
            return value;
        }

        public bool isExist(ModelFXBCheck model)
        {
            // Looks for a record with the same FXBDM, DQDM, xuhao and change type; XuHao is turned
            // into a string and quoted, and the type Id goes in as a bare number.
            var sql = string.Format("select * from dbo.fxbvalidtip where FXBDM='{0}' and DQDM='{1}' and xuhao='{2}' AND changType={3}", EscapeLiteral(model.FXBDM), EscapeLiteral(model.DQDM), EscapeLiteral(Convert.ToString(model.XuHao)), model.ChangType.Id);
            var value = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql);
            // ExecuteScalar yields the first column of the first row, so a null result means no
            // row matched.
            if (value == null)
                return false;
            return true;
        }

        public bool Delete(long recordID)
        {
            // recordID is a long and is formatted directly into the statement, so it needs no
            // quoting.
            var sql = string.Format("delete from dbo.fxbvalidtip where RecordID={0}", recordID);
            var result = SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
            // Reports success only when exactly one row was deleted; zero rows (an unknown id)
            // gives false.
            if (result == 1)
                return true;
            return false;
        }

        public int Update(ModelFXBCheck model)
        {
            // Changes only the numbers, the change type and the explanation fields of the row with
            // RecordID = model.ID; the key columns FXBDM, DQDM and xuhao stay as they are.
            var sql = "update dbo.fxbvalidtip  set lastNum = @lastNum,currentNum=@currentNum,ZENGJIAN=@ZENGJIAN" +
                      ",changType = @changType,changReason=@changReason,changExplain=@changExplain,isExplain=@isExplain, TJZJ = @TJZJ where RecordID=@RecordID";
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql,
                  new SqlParameter("@lastNum", model.LastNum),
                  new SqlParameter("@currentNum", model.CurrentNum),
                  new SqlParameter("@ZENGJIAN", model.ZENGJIAN),
                  new SqlParameter("@changType", model.ChangType.Id),
                  new SqlParameter("@changReason", model.ChangReason ?? ""),
                  new SqlParameter("@changExplain", (object)model.ChangExlain ?? ""),
                  new SqlParameter("@isExplain", model.IsExplain),
                  new SqlParameter("@TJZJ", model.TJZJ),
                  new SqlParameter("@RecordID", model.ID)
                  );
        }

        /// <summary>
        /// 获取单个模型
        /// </summary>
        public ModelFXBCheck GetSingleModel(string dqdm, string xuhao, string fxbdm, int lsjbdm, bool isUsedOriginalFxbValidTip = false)
        {
            ModelFXBCheck model = null;
            // The flag selects the table to read from: fxbvalidtiporiginal or the live
            // fxbvalidtip.
            var tableName = isUsedOriginalFxbValidTip ? "fxbvalidtiporiginal" : "fxbvalidtip";

            var sql = string.Format("select * from dbo.{4} where FXBDM='{0}' and DQDM='{1}' and xuhao='{2}' and lsjbdm={3} ", EscapeLiteral(fxbdm), EscapeLiteral(dqdm), EscapeLiteral(xuhao), lsjbdm, tableName);
            using (var reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // If several rows match, each one overwrites model, so the last row read is
                // returned; with no match the result stays null.
                while (reader.Read())
                {
                    model = new ModelFXBCheck(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// 获取分析报警域总条数
        /// </summary>
        public int GetCount(string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false,
             string dqmc = null, string fxbzb = null, string changReason = null,bool isBianDong=false)
        {
            // The table name carries the SqlHelper.DBDataName database prefix. The trailing "Where
            // " is removed further down when no filter gets added.
            var sql = new StringBuilder("select count(RecordID)  from " + SqlHelper.DBDataName + ".dbo.fxbvalidtip Where ");
            // Escaping happens before the IsNullOrEmpty tests; null stays null, so an omitted
            // filter is still skipped.
            dqdm = EscapeLiteral(dqdm);
            FXBDM = EscapeLiteral(FXBDM);
            dqmc = EscapeLiteral(dqmc);
            fxbzb = EscapeLiteral(fxbzb);
            changReason = EscapeLiteral(changReason);
            // isAdd stays true only while no clause has been appended, and it decides whether the
            // word Where must be removed.
            bool isAdd = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // A code with the marker "dangqian" asks for that exact region: "11dangqian" gives
                // "DQDM = '11'". Plain "11" gives "DQDM like '11%'", and "00" adds nothing and
                // leaves isAdd true.
                var item = dqdm.Replace("dangqian", "");
                isAdd = false;
                if (dqdm.Contains("dangqian"))
                    sql.Append(string.Format(" DQDM = '{0}' AND ", item));
                else if (!item.Equals("00"))
                    sql.Append(string.Format(" DQDM like '{0}%' AND ", dqdm));
                else isAdd = true;
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBDM='{0}' AND ", FXBDM));
            }
            if (changType != null)
            {
                isAdd = false;
                // The change type is filtered by its numeric Id, which is not quoted.
                sql.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isAdd = false;
                sql.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJY)
            {
                isAdd = false;
                sql.Append(string.Format(" isValid = 1 AND "));
            }
            if(isBianDong) //有波动的，包括大于等于 50%的和上升下降沿的
            {
                isAdd = false;
                sql.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isAdd = false;
                sql.Append(string.Format(" DQMC='{0}' AND ", dqmc));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBZB='{0}' AND ", fxbzb));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isAdd = false;
                // The reason filter is a substring match, e.g. "abc" gives "changReason like
                // '%abc%'".
                sql.Append(string.Format(" changReason like '%{0}%' AND ", changReason));
            }
            // With no filters the query has to lose its Where, otherwise it would end in an empty
            // WHERE clause.
            if (isAdd) sql = sql.Replace("Where", "");
            // Every clause ends in " AND ", so the last "AND" is always the dangling one; removing
            // its three letters leaves valid SQL, e.g. " FXBDM='f01' AND  isValid = 1 AND "
            // becomes " FXBDM='f01' AND  isValid = 1  ".
            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);
            var value = SqlHelper.DataBaseHelper.ExecuteScalar(sql.ToString());
            // The scalar count is converted to an int for the caller.
            return Convert.ToInt32(value);
        }

        public List<ModelFXBCheck> GetTJZJIs2()
        {
            List<ModelFXBCheck> list = new List<ModelFXBCheck>();
            // There is no ORDER BY, so rows come back in whatever order the server returns them.
            var sql = "select* from fxbvalidtip Where  TJZJ=2";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                // LieBiao numbers the returned models 1, 2, 3… in read order.
                long num = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = num;
                    list.Add(model);
                    num++;
                }
            }
            return list;
        }

        /// <summary>
        /// 获取分析报警域数据，提供分页使用
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetPageData(int limitIndex, int limitLength, string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, bool isJY = false,
             string dqmc = null, string fxbzb = null, string changReason = null,bool isBianDong=false)
        {
            // ROW_NUMBER gives every filtered row a position num by ascending sort; the paging
            // query below selects on that number.
            var sql = new StringBuilder("select ROW_NUMBER() OVER(ORDER BY dbo.fxbvalidtip.sort ASC) AS num,dbo.fxbvalidtip.* from dbo.fxbvalidtip Where ");
            dqdm = EscapeLiteral(dqdm);
            FXBDM = EscapeLiteral(FXBDM);
            dqmc = EscapeLiteral(dqmc);
            fxbzb = EscapeLiteral(fxbzb);
            changReason = EscapeLiteral(changReason);
            bool isAdd = true;
            // The filter rules are the same as in GetCount, so a page and its total count see the
            // same set of rows when given the same arguments.
            if (!string.IsNullOrEmpty(dqdm))
            {
                var item = dqdm.Replace("dangqian", "");
                isAdd = false;
                if (dqdm.Contains("dangqian"))
                    sql.Append(string.Format(" DQDM = '{0}' AND ", item));
                else if (!item.Equals("00"))
                    sql.Append(string.Format(" DQDM like '{0}%' AND ", dqdm));
                else isAdd = true;
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBDM='{0}' AND ", FXBDM));
            }
            if (changType != null)
            {
                isAdd = false;
                sql.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isAdd = false;
                sql.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJY)
            {
                isAdd = false;
                sql.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong) //有波动的，包括大于等于 50%的和上升下降沿的
            {
                isAdd = false;
                sql.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isAdd = false;
                sql.Append(string.Format(" DQMC='{0}' AND ", dqmc));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBZB='{0}' AND ", fxbzb));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isAdd = false;
                sql.Append(string.Format(" changReason like '%{0}%' AND ", changReason));
            }
            // When no filter applies, the word Where is removed and the CTE keeps only the
            // ROW_NUMBER select.
            if (isAdd) sql = sql.Replace("Where", "");
            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);

            var pageSql = new StringBuilder();
            // limitIndex counts from zero, and num counts from one. For example limitIndex 20 and
            // limitLength 10 give "num>=21 AND num<31", which is rows 21 to 30.
            pageSql.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql.ToString(), limitIndex + 1,
                limitIndex + 1 + limitLength);
            sql = pageSql;

            ObservableCollection<ModelFXBCheck> result = new ObservableCollection<ModelFXBCheck>();
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql.ToString()))
            {
                // LieBiao restarts at 1 on each page, so it numbers the position within the page
                // and not the overall row number.
                long num = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = num;
                    result.Add(model);
                    num++;
                }
            }
            return result;
        }

        /// <summary>
        /// Turns a comma-separated list into a group of OR conditions followed by " AND ". For text
        /// "a,b" and field FXBName it appends " ( FXBName = 'a' OR  FXBName = 'b'  ) AND ", and
        /// with isLike each item is wrapped in % for a substring match.
        /// </summary>
        private void AppendArrStr(StringBuilder sb, string text, string field, bool isLike = false)
        {
            // Split always returns at least one item, so the group is never empty; an empty item
            // such as the one after a trailing comma compares against ''.
            var arr = text.Split(',');
            sb.Append(" (");
            foreach (var item in arr)
            {
                if (isLike)
                    sb.Append(string.Format(" {0} LIKE '%{1}%' OR ", field, EscapeLiteral(item)));
                else sb.Append(string.Format(" {0} = '{1}' OR ", field, EscapeLiteral(item)));
            }
            // Each item ends in "OR ", so the last "OR" in the builder is always the one just
            // appended, even if earlier text contains those letters.
            var index = sb.ToString().LastIndexOf("OR");
            if (index != -1)
                sb.Remove(index, 2);

            sb.Append(" )");
            // The trailing AND is left for the caller, which cuts off the final one after all
            // filters have been added.
            sb.Append(" AND ");
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal. Null
            // passes through as null, so callers can still test for a missing filter after
            // escaping.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取改变原因统计表总条数
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetReasonStatistics(ref int totalCount, int limitIndex, int limitLength, string dqdm = null,
            string fxbName = null, string fxbZB = null, string changeType = null, string changeReason = null,
            bool isSheng = false, bool isShi = false, bool isXian = false, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null)
        {

            // The join with regioninfo adds levelNum, and the join condition already ends in " AND
            // ", so the later removal of the last AND always finds one and the WHERE is never
            // empty.
            var sql = new StringBuilder("select ROW_NUMBER() OVER(ORDER BY dbo.fxbvalidtip.sort ASC) AS num,dbo.fxbvalidtip.*,regioninfo.levelNum from " +
                "fxbvalidtip,regioninfo  Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            dqdm = EscapeLiteral(dqdm);
            // The code "00" or an empty code means no region filter; any other code is a prefix
            // match.
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
                sql.Append(string.Format(" fxbvalidtip.DQDM like '{0}%' AND ", dqdm));

            if (isValidate != null)
                sql.Append(string.Format("fxbvalidtip.isValid={0} AND ", isValidate));

            // The three level flags are exclusive in the order sheng, shi, xian: only the first
            // one set adds its clause.
            if (isSheng)
            {
                sql.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                // Matches levelNum 1 or any code ending in seven zeros.
                sql.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                // Matches levelNum 2 or codes ending in five zeros, but leaves out codes ending in
                // seven zeros.
                sql.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            // The bounds are inclusive and apply to the ZENGJIAN column.
            if (minZengJian != null)
                sql.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            if (maxZengJian != null)
                sql.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));

            if (!string.IsNullOrEmpty(fxbName))
                AppendArrStr(sql, fxbName, "FXBName");

            if (!string.IsNullOrEmpty(fxbZB))
                AppendArrStr(sql, fxbZB, "FXBZB");

            // A change type of "0" means no type filter; otherwise the value may be a comma list
            // such as "1,2", which becomes an OR group.
            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
                AppendArrStr(sql, changeType, "changType");

            if (!string.IsNullOrEmpty(changeReason))
                AppendArrStr(sql, changeReason, "changReason", true);

            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);

            // The count runs over the same filtered query wrapped in a CTE, so totalCount ignores
            // paging.
            var countSql = new StringBuilder(string.Format("with dt as ({0}) SELECT COUNT(RecordID) FROM dt", sql.ToString()));

            // totalCount is filled before isOnlyCount is checked, so a count-only call still sets
            // it.
            totalCount = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(countSql.ToString()));

            var pageSql = new StringBuilder();
            pageSql.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql.ToString(), limitIndex + 1,
                limitIndex + 1 + limitLength);
            // With isOnlyCount the page is not read, and the method returns null instead of a
            // collection.
            if (isOnlyCount) return null;

            sql = pageSql;
            ObservableCollection<ModelFXBCheck> result = new ObservableCollection<ModelFXBCheck>();
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql.ToString()))
            {
                long num = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = num;
                    result.Add(model);
                    num++;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取改变原因统计表所有数据
        /// </summary>
        public DataTable GetReasonStatisticsDataTable(string dqdm = null,
                   string fxbName = null, string fxbZB = null, string changeType = null, string changeReason = null,
                   bool isSheng = false, bool isShi = false, bool isXian = false, double? minZengJian = null, double? maxZengJian = null, int? isValidate = null)
        {
            // Uses the same filter rules as GetReasonStatistics, but without ROW_NUMBER or paging,
            // and returns every matching row with levelNum.
            var sql = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            dqdm = EscapeLiteral(dqdm);
            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
                sql.Append(string.Format(" fxbvalidtip.DQDM like '{0}%' AND ", dqdm));

            if (isValidate != null)
                sql.Append(string.Format("fxbvalidtip.isValid={0} AND ", isValidate));

            if (isSheng)
            {
                sql.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sql.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                sql.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (minZengJian != null)
                sql.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            if (maxZengJian != null)
                sql.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));

            if (!string.IsNullOrEmpty(fxbName))
                AppendArrStr(sql, fxbName, "FXBName");

            if (!string.IsNullOrEmpty(fxbZB))
                AppendArrStr(sql, fxbZB, "FXBZB");

            if (!string.IsNullOrEmpty(changeType) && !changeType.Equals("0"))
                AppendArrStr(sql, changeType, "changType");

            if (!string.IsNullOrEmpty(changeReason))
                AppendArrStr(sql, changeReason, "changReason", true);

            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);
            return SqlHelper.DataBaseHelper.GetDataTable(sql.ToString());
        }

        /// <summary>
        /// 获取指标改变原因统计表总条数
        /// </summary>
        public ObservableCollection<ModelFXBCheck> GetZBReasonStatistics(ref int totalCount, int limitIndex, int limitLength,
             string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false,
             string fxbName = null, string zbName = null, string changType = null, string changReason = null, bool isOnlyCount = false, double? minZengJian = null, double? maxZengJian = null)
        {
            // Same shape as GetReasonStatistics, except that fxbName and zbName are single exact
            // values here and not comma lists.
            var sql = new StringBuilder("select ROW_NUMBER() OVER(ORDER BY dbo.fxbvalidtip.sort ASC) AS num,dbo.fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo  " +
             "Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            dqdm = EscapeLiteral(dqdm);
            fxbName = EscapeLiteral(fxbName);
            zbName = EscapeLiteral(zbName);

            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
                sql.Append(string.Format(" fxbvalidtip.DQDM Like '{0}%' AND ", dqdm));

            if (minZengJian != null)
                sql.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            if (maxZengJian != null)
                sql.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));

            if (isSheng)
            {
                sql.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                // This clause ends in "AND" with no trailing space; every later clause starts with
                // a space, so the SQL stays well formed.
                sql.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND");
            }
            else if (isXian)
            {
                sql.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (!string.IsNullOrEmpty(fxbName))
                sql.Append(string.Format(" FXBName ='{0}' AND ", fxbName));

            if (!string.IsNullOrEmpty(zbName))
                sql.Append(string.Format(" FXBZB = '{0}' AND ", zbName));

            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
                AppendArrStr(sql, changType, "changType");

            if (!string.IsNullOrEmpty(changReason))
                AppendArrStr(sql, changReason, "changReason", true);

            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);

            var countSql = new StringBuilder(string.Format("with dt as ({0}) SELECT COUNT(RecordID) FROM dt", sql.ToString()));
            totalCount = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(countSql.ToString()));

            var pageSql = new StringBuilder();
            pageSql.AppendFormat("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql.ToString(), limitIndex + 1,
                limitIndex + 1 + limitLength);
            // As in GetReasonStatistics, totalCount is already set when a count-only call returns
            // null.
            if (isOnlyCount) return null;

            sql = pageSql;
            ObservableCollection<ModelFXBCheck> result = new ObservableCollection<ModelFXBCheck>();
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql.ToString()))
            {
                long num = 1;
                while (reader.Read())
                {
                    ModelFXBCheck model = new ModelFXBCheck(reader);
                    model.LieBiao = num;
                    result.Add(model);
                    num++;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取指标改变原因统计表所有数据
        /// </summary>
        public DataTable GetZBReasonStatisticsDataTable(string dqdm = null, bool isSheng = false, bool isShi = false, bool isXian = false,
             string fxbName = null, string zbName = null, string changType = null, string changReason = null, double? minZengJian = null, double? maxZengJian = null)
        {
            // The non-paged form of GetZBReasonStatistics with the same filters, returning every
            // matching row with levelNum.
            var sql = new StringBuilder("SELECT fxbvalidtip.*,regioninfo.levelNum from fxbvalidtip,regioninfo Where fxbvalidtip.DQDM=regioninfo.DQDM AND ");
            dqdm = EscapeLiteral(dqdm);
            fxbName = EscapeLiteral(fxbName);
            zbName = EscapeLiteral(zbName);

            if (!string.IsNullOrEmpty(dqdm) && !dqdm.Equals("00"))
                sql.Append(string.Format(" fxbvalidtip.DQDM Like '{0}%' AND ", dqdm));

            if (isSheng)
            {
                sql.Append(string.Format(" (levelNum=0 or levelNum=-1) AND "));
            }
            else if (isShi)
            {
                sql.Append(" (levelNum=1  OR fxbvalidtip.DQDM   like '%0000000') AND ");
            }
            else if (isXian)
            {
                sql.Append(" (levelNum =2 OR fxbvalidtip.DQDM like '%00000') and fxbvalidtip.DQDM  NOT like '%0000000' AND ");
            }
            if (!string.IsNullOrEmpty(fxbName))
                sql.Append(string.Format(" FXBName ='{0}' AND ", fxbName));

            if (!string.IsNullOrEmpty(zbName))
                sql.Append(string.Format(" FXBZB = '{0}' AND ", zbName));

            if (minZengJian != null)
                sql.Append(string.Format(" ZENGJIAN>={0} AND ", minZengJian));
            if (maxZengJian != null)
                sql.Append(string.Format("ZENGJIAN<={0} AND ", maxZengJian));

            if (!string.IsNullOrEmpty(changType) && !changType.Equals("0"))
                AppendArrStr(sql, changType, "changType");

            if (!string.IsNullOrEmpty(changReason))
                AppendArrStr(sql, changReason, "changReason", true);

            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);
            return SqlHelper.DataBaseHelper.GetDataTable(sql.ToString());
        }

        public ObservableCollection<ModelFxbGroupBy> GetGroupByData(string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null, int? categoryId = null, bool isJY = false,bool isBianDong=false)
        {
            // Only the FROM and WHERE part is built here; the select list and GROUP BY are added
            // after the filters, depending on categoryId.
            var sql = new StringBuilder(" from " + SqlHelper.DBDataName + ".dbo.fxbvalidtip Where ");
            dqdm = EscapeLiteral(dqdm);
            FXBDM = EscapeLiteral(FXBDM);
            bool isAdd = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                var item = dqdm.Replace("dangqian", "");
                isAdd = false;
                if (dqdm.Contains("dangqian"))
                    sql.Append(string.Format(" DQDM = '{0}' AND ", item));
                else if (!item.Equals("00"))
                    sql.Append(string.Format(" DQDM like '{0}%' AND ", dqdm));
                else isAdd = true;
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBDM='{0}' AND ", FXBDM));
            }
            if (isJY)
            {
                isAdd = false;
                sql.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong) //有波动的，包括大于等于 50%的和上升下降沿的
            {
                isAdd = false;
                sql.Append(" TJZJ=2 AND ");
            }
            if (changType != null)
            {
                isAdd = false;
                sql.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isAdd = false;
                sql.Append(string.Format(" isExplain={0} AND ", isExplain));
            }

            // Removing the trailing AND leaves trailing spaces, which separate the GROUP BY
            // appended next.
            if (isAdd) sql = sql.Replace("Where", "");
            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);

            // categoryId 1 groups by region code and name, 2 by FXBZB, and 3 by changReason; each
            // result row is one distinct value.
            if (categoryId != null)
            {
                if (categoryId == 1 && categoryId != null)
                    sql.Append("GROUP BY DQDM,DQMC");
                else if (categoryId == 2 && categoryId != null)
                    sql.Append("GROUP BY FXBZB");
                else if (categoryId == 3 && categoryId != null)
                    sql.Append("GROUP BY changReason");
            }
            // selectStr is only built for categoryId 1, 2 or 3, and its select list repeats the
            // grouped columns.
            var selectStr = "";
            if (categoryId != null)
            {
                if (categoryId == 1 && categoryId != null)
                    selectStr = "select DQDM,DQMC " + sql.ToString();
                else if (categoryId == 2 && categoryId != null)
                    selectStr = "select FXBZB " + sql.ToString();
                else if (categoryId == 3 && categoryId != null)
                    selectStr = "select changReason " + sql.ToString();
            }
            ObservableCollection<ModelFxbGroupBy> result = new ObservableCollection<ModelFxbGroupBy>();
            var data = SqlHelper.DataBaseHelper.GetDataTable(selectStr);
            int num = 1;
            foreach (DataRow row in data.Rows)
            {
                // In the reason grouping, a group whose reason is blank or only spaces is skipped
                // and gets no number.
                if (categoryId == 3 && string.IsNullOrEmpty(Convert.ToString(row["changReason"]).Trim())) continue;

                // ID numbers the groups kept, starting at 1.
                ModelFxbGroupBy model = new ModelFxbGroupBy(row, (int)categoryId);
                model.ID = num;
                result.Add(model);
                num++;
            }
            return result;
        }

        /// <summary>
        ///  获取没有通过标准验证的数据
        /// </summary>
        public DataTable GetNotSysDataTable(string tableNameEx = null)
        {
            DataTable dr = null;
            // Rows with isValid=0, optionally limited to one TableNameEx, which is lowercased
            // before it is compared.
            if (!string.IsNullOrEmpty(tableNameEx))
            {
                var sql = string.Format("select* from fxbvalidtip where isValid=0 AND TableNameEx='{0}' ", EscapeLiteral(tableNameEx.ToLower()));
                dr = SqlHelper.DataBaseHelper.GetDataTable(sql);
            }
            else
            {
                var sql = "select* from fxbvalidtip where isValid=0";
                dr = SqlHelper.DataBaseHelper.GetDataTable(sql);
            }
            return dr;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public DataTable GetDataTable(bool isJY = false, bool isBianDong=false, string dqdm = null, string FXBDM = null, ChangeType changType = null, int? isExplain = null,
            string dqmc = null, string fxbzb = null, string changReason = null)
        {
            // Uses the same filters and "dangqian" rule as GetCount, but returns the full rows
            // ordered by sort.
            var sql = new StringBuilder("select * from fxbvalidtip Where ");
            dqdm = EscapeLiteral(dqdm);
            FXBDM = EscapeLiteral(FXBDM);
            dqmc = EscapeLiteral(dqmc);
            fxbzb = EscapeLiteral(fxbzb);
            changReason = EscapeLiteral(changReason);
            bool isAdd = true;
            if (!string.IsNullOrEmpty(dqdm))
            {
                var item = dqdm.Replace("dangqian", "");
                isAdd = false;
                if (dqdm.Contains("dangqian"))
                    sql.Append(string.Format(" DQDM = '{0}' AND ", item));
                else if (!item.Equals("00"))
                    sql.Append(string.Format(" DQDM like '{0}%' AND ", dqdm));
                else isAdd = true;
            }
            if (!string.IsNullOrEmpty(FXBDM))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBDM='{0}' AND ", FXBDM));
            }
            if (changType != null)
            {
                isAdd = false;
                sql.Append(string.Format(" changType={0} AND ", changType.Id));
            }
            if (isExplain != null)
            {
                isAdd = false;
                sql.Append(string.Format(" isExplain={0} AND ", isExplain));
            }
            if (isJY)
            {
                isAdd = false;
                sql.Append(string.Format(" isValid = 1 AND "));
            }
            if (isBianDong) //有波动的，包括大于等于 50%的和上升下降沿的
            {
                isAdd = false;
                sql.Append(" TJZJ=2 AND ");
            }
            if (!string.IsNullOrEmpty(dqmc))
            {
                isAdd = false;
                sql.Append(string.Format(" DQMC='{0}' AND ", dqmc));
            }
            if (!string.IsNullOrEmpty(fxbzb))
            {
                isAdd = false;
                sql.Append(string.Format(" FXBZB='{0}' AND ", fxbzb));
            }
            if (!string.IsNullOrEmpty(changReason))
            {
                isAdd = false;
                sql.Append(string.Format(" changReason like '%{0}%' AND ", changReason));
            }
            if (isAdd) sql = sql.Replace("Where", "");
            var index = sql.ToString().LastIndexOf("AND");
            if (index != -1) sql = sql.Remove(index, 3);

            // The spaces left after the last AND was removed, or after Where was removed, separate
            // the ORDER BY from the conditions.
            sql.Append("Order By sort ASC");
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql.ToString(), null);
        }

        public DataTable SelectReasonsShengji(string tableName, string zhibiao)
        {
            // LEN(dqdm) = 2 keeps only two-character region codes; the rows come back sorted by
            // reason, then by code.
            var strsql = @"SELECT * FROM dbo.fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LEN(dqdm) = 2  ORDER BY changReason,dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql, new SqlParameter("@fxbdm", tableName), new SqlParameter("@fxbzb", zhibiao));
        }

        public DataTable SelectChangeType(string tableName, string zhibiao, int dmlength)
        {
            // Counts rows for each pair of change type and reason, for one table, one indicator
            // and one region-code length.
            var strsql = @"SELECT changtype,changReason,COUNT(changReason) FROM dbo.fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LEN(dqdm) = @dmlength  GROUP BY changtype,changReason ORDER BY changtype,changReason";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql, new SqlParameter("@fxbdm", tableName), new SqlParameter("@fxbzb", zhibiao), new SqlParameter("@dmlength", dmlength));
        }

        public DataTable SelectChangeTypeSum(string tableName, string zhibiao, int dmlength, string changetype, string changereason)
        {
            // Lists the region names behind one type and reason pair from SelectChangeType, using
            // the same table, indicator and code-length filters.
            var strsql = @"SELECT dqmc FROM dbo.fxbvalidtip WHERE fxbdm = @fxbdm AND FXBZB = @fxbzb AND LEN(dqdm) = @dmlength  AND changtype = @changtype AND changReason = @changReason ORDER BY DQDM";
            var ds = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql, new SqlParameter("@fxbdm", tableName), new SqlParameter("@fxbzb", zhibiao), new SqlParameter("@dmlength", dmlength),
                new SqlParameter("@changtype", changetype), new SqlParameter("@changReason", changereason));
            return ds;
        }

        public DataTable GetDataTableForExport()
        {
            // string.Format has no arguments here, so the text is used as it is: every row of
            // fxbvalidtip.
            var strsql = string.Format(@"select fxbvalidtip.* FROM fxbvalidtip");
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql);
        }

        #region 获取各地区未解释条数
        public int GetNotExplainCount(string dqdm)
        {
            // Counts rows with isExplain = 0 whose region code starts with dqdm.
            var sql = string.Format("select count(RecordID) from dbo.fxbvalidtip where isExplain = 0 and dqdm like '{0}%'", EscapeLiteral(dqdm));
            var obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            return Convert.ToInt32(obj);
        }
        #endregion

        #region 获取各地区的无上年情况且未解释条数
        public int GetTJZJis2Count(string dqdm)
        {
            // Counts the TJZJ=2 rows under the given region prefix.
            var sql = string.Format("select count(RecordID) from dbo.fxbvalidtip  where TJZJ=2 and dqdm like '{0}%' ", EscapeLiteral(dqdm));
            var obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            return Convert.ToInt32(obj);
        }
        #endregion
        /// <summary>
        /// 获取验证是否需要上报
        /// 当需要上报时返回false
        /// 否则返回true 
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public bool isShangBao(string dqdm)
        {
            // Counts rows under the region prefix whose TJZJ is neither 1 nor 4, or that are
            // unexplained. For example, one row with TJZJ 2 gives a count of 1, so the method
            // returns false; if every row has TJZJ 1 or 4 and isExplain 1, it returns true.
            var sql = string.Format("select count(RecordID) from fxbvalidtip where ((TJZJ!=1 AND TJZJ!=4) or isExplain = 0) and dqdm like '{0}%' ", EscapeLiteral(dqdm));
            var obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (Convert.ToInt32(obj) > 0) //当存在解释中有 　无上年或无变动且未解释情况时需要上报 返回false
                return false;
            //否则不需要上报
            return true;
        }

        /// <summary>
        /// 根据指标判断数据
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
        public DataTable SelectDataByZhiBiao(string lastColumnName, string currentColumnName, string CurrentZhiBiao, string TableDBName, bool ShengJ, bool ShiJ, bool XianJ, string DQDM, int levelnum,
            int FxbSelectNum, string FromValue, string ToValue, ChangeType ChangeTypeModel)
        {
            StringBuilder sb = new StringBuilder();

            string schoolType = "";

            // Looks up the table list through DALResolver; the entry whose TableNameEX equals
            // TableDBName in upper case must exist, otherwise the TableName access throws.
            IDALFxb fxb = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> result = fxb.Select();
            string tablename = result.FirstOrDefault(model => model.TableNameEX.Equals(TableDBName.ToUpper())).TableName.ToLower();

            //排除FXBZB.表名从f开头的
            if (tablename.ToLower() != TableDBName.ToLower())
            {
                // When the mapped table differs from TableDBName, the name minus leading and
                // trailing 'F' becomes a schooldif filter, e.g. "f12" mapped to another table
                // gives "12".
                schoolType = TableDBName.ToUpper().Trim('F');
            }

            // TOP 100 PERCENT lets this query keep an ORDER BY when it is wrapped as a derived
            // table below, which SQL Server does not otherwise allow. The column names are placed
            // in the SQL as they are passed.
            sb.AppendFormat(
                "select top 100 percent f.dqdm,r.dqmc,f.levelnum,f.lsjbdm ," + lastColumnName + "," + currentColumnName + ",f." + CurrentZhiBiao + " from {0} f join regioninfo r on f.dqdm=r.dqdm  where ", tablename.Trim());

            if (schoolType != string.Empty && schoolType != null && schoolType.Trim().Length != 0)
            {
                // This fragment ends in "and", and the level block below always appends a
                // condition (at least "1=1"), so the WHERE stays complete.
                sb.AppendFormat(
                    " schooldif='{0}' and", EscapeLiteral(schoolType));
            }


            //国家层面--只拿省
            if (ShengJ)
                sb.Append(string.Format(" (f.levelNum=0 or f.levelNum=-1) "));
            //省级层面--拿省，市
            else if (ShiJ)
            {

                // The shi level takes levelNum below 2 or codes ending in seven zeros.
                sb.Append(" (f.levelNum<2  OR f.DQDM like '%0000000' ) ");
            }
            //市级层面--拿市， 县
            else if (XianJ)
            {

                // The xian level takes levelNum below 3 or codes ending in five zeros.
                sb.Append(" (f.levelNum <3 OR f.DQDM like '%00000') ");
            }
            else
            {
                sb.Append(" 1=1 ");
            }

            // A null, blank or "00" code applies no region filter.
            if (DQDM != null && DQDM.Trim().Length != 0 && DQDM != "00")
            {
                sb.AppendFormat(" AND f.dqdm like '{0}%' ", EscapeLiteral(DQDM));
            }
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (!string.IsNullOrEmpty(FromValue))
            {
                // The range bounds are inclusive and are passed as decimal parameters parsed with
                // the invariant culture, so "1.5" is read the same way on any machine; text that
                // is not a number makes decimal.Parse throw.
                sb.AppendFormat(" And f.{0} >= @FromValue", CurrentZhiBiao);
                parameters.Add(new SqlParameter("@FromValue", decimal.Parse(FromValue, NumberStyles.Float, CultureInfo.InvariantCulture)));
            }
            if (!string.IsNullOrEmpty(ToValue))
            {
                sb.AppendFormat(" And f.{0} <= @ToValue", CurrentZhiBiao);
                parameters.Add(new SqlParameter("@ToValue", decimal.Parse(ToValue, NumberStyles.Float, CultureInfo.InvariantCulture)));
            }

            // With the shi level and a real region code, the rows are ordered by region only; in
            // every other case they are ordered by region and then lsjbdm.
            if (ShiJ && DQDM != "00")
            {

                sb.AppendFormat(" ORDER BY  f.dqdm");
            }
            else
            {
                // 按终级学校排序， 使生成excel 时 与界面显示顺序一致
                sb.AppendFormat(" ORDER BY f.dqdm,f.lsjbdm");
            }
            string sql = "";

            //换浮动类型查询
            sql = "SELECT top 100 percent t.*,ff.changType,ff.changReason,ff.changExplain FROM (" + sb.ToString() + ") t LEFT JOIN fxbvalidtip ff ON t.dqdm = ff.DQDM AND t.lsjbdm = ff.lsjbdm AND ff.xuhao = '" + EscapeLiteral(CurrentZhiBiao.ToLower()) + "' AND fxbdm = '" + EscapeLiteral(TableDBName.ToLower()) + "'";
            sql += " ORDER BY t.dqdm,t.lsjbdm";
            if (ChangeTypeModel != null && ChangeTypeModel.Id != 0)
            {
                // A type filter other than Id 0 is applied after the join, so rows with no stored
                // record (a null changType) drop out.
                sql = "select * from ( " + sql + " ) ta where ta.changType= " + ChangeTypeModel.Id;
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// 检查上年是否有数据
        /// </summary>
        /// <param name="year">本年份</param>
        /// <returns></returns>
        public bool lastYearHasData(int year)
        {
            //上年表
            string[] lastTableNames = System.Configuration.ConfigurationManager.AppSettings[$"{year}fxbLastyear"].Split(',');
            // The config key is the year followed by "fxbLastyear", and its value is a comma list
            // of table names; the key must exist, since Split is called on its value.
            for (int i = 0; i < lastTableNames.Length; i++)
            {
                var sql = "select count(1) from " + lastTableNames[i];
                var value = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
                int Count = Convert.ToInt32(value);
                // Stops at the first table that has any row; it returns false only when every
                // listed table is empty.
                if (Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public void CreateFxbvalidtipTemp()
        {
            // SELECT INTO with WHERE 1=2 copies the columns of fxbvalidtip without any rows when
            // the work table is missing; the truncate then empties it, whether it was just made or
            // already existed.
            var sql = string.Format(@"if not exists(select * from dbo.SysObjects where type='U' and name='fxbvalidtiptemp') begin select * into dbo.fxbvalidtiptemp FROM dbo.fxbvalidtip WHERE 1=2;end truncate table dbo.fxbvalidtiptemp;", Guid.NewGuid().ToString().Replace("-", ""));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public void PrepareFxbvalidtipIntoTemp(List<GenericKV<string, string, string, string, string, string, string, string, string>> fxbjyConfigList, int levelnum)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // Entries are grouped by Key2; within a group the order of the list is kept, which the
            // duplicate check below relies on.
            var dicFxbjyConfigList = fxbjyConfigList.GroupBy(item => item.Key2).ToList();
            foreach (var dicItem in dicFxbjyConfigList)
            {
                var genericKVGroups = dicItem.ToList();
                if (genericKVGroups == null || genericKVGroups.Count == 0) continue;

                string lastXuhao = string.Empty;
                for (int i = 0; i < genericKVGroups.Count; i++)
                {
                    var genericKV = genericKVGroups[i];
                    if (i == 0)
                    {
                        lastXuhao = genericKV.Key5;
                    }
                    else if (lastXuhao == genericKV.Key5)
                    {
                        continue;
                    }
                    lastXuhao = genericKV.Key5;

                    var sql = GetPrepareFxbvalidtipIntoTempSql(genericKV, levelnum);
                    sqlBuilder.Append(sql);
                }
            }
            // All the INSERT statements run as one batch, in group order.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlBuilder.ToString());
        }

        private string GetPrepareFxbvalidtipIntoTempSql(GenericKV<string, string, string, string, string, string, string, string, string> genericKV, int levelnum)
        {
            // Key5 is "f" followed by a number; the two columns before it supply the previous and
            // current values. For example, Key5 "f07" gives lastnum from f05 and currentnum from
            // f06, and D2 keeps the two-digit form.
            int sqlIndex = Convert.ToInt16(genericKV.Key5.Replace("f", "")) - 2;
            int sqlIndexLast = Convert.ToInt16(genericKV.Key5.Replace("f", "")) - 1;
            string sqlName = $"f{sqlIndex:D2}";
            string sqlNameLast = $"f{sqlIndexLast:D2}";
            // Key6 holds a pair such as "(-50,50)"; Key5 values below the first number or at or
            // above the second are picked, so 50 is picked but 49.9 is not.
            string[] xuhaoLT = genericKV.Key6.Replace("(", "").Replace(")", "")
                .Split(',');
            double xuhaoLTMin = Convert.ToDouble(xuhaoLT[0]);
            double xuhaoLTMax = Convert.ToDouble(xuhaoLT[1]);

            var sortSql = FxbjyHelper.GetSortValue(genericKV.Key1, genericKV.Key1, genericKV.Key3);

            string levelnumCondition = string.Empty;
            // Level 1 also accepts codes whose characters 3 to 9 are all zero; level 2 rules those
            // codes out, and other levels add nothing.
            if (levelnum == 1)
            {
                levelnumCondition = " or SUBSTRING(f.dqdm,3,7)='0000000' ";
            }
            else if (levelnum == 2)
            {
                levelnumCondition = " and SUBSTRING(f.dqdm,3,7)<>'0000000' ";
            }

            string dqdmCondition = string.Empty;
            // Unless the signed-in account's region is "00", only codes under that account's
            // region prefix are included.
            if (UserContext.Instance.Account.DQDM != "00")
            {
                dqdmCondition = $" and f.dqdm like '{UserContext.Instance.Account.DQDM}%' ";
            }

            // Each picked row gets tjzj 0, isvalid 1, an empty reason and an empty explanation,
            // and changtype 1 when Key5 is positive or the value moves from non-positive to
            // positive, otherwise 2. The outer CASE keeps rows with lastnum<0 and currentnum>0;
            // lastnum 0 with currentnum positive, or negative and not -999999; or lastnum>0 with
            // currentnum>=0.
            return $@"INSERT INTO fxbvalidtiptemp(fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changReason,changExplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort) SELECT fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changReason,changExplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort FROM (SELECT '{genericKV.Key1}' as fxbdm,'{genericKV.Key3}' as fxbzb,f.dqdm,r.dqmc,{sqlName} AS lastnum,{sqlNameLast} AS currentnum,{genericKV.Key5} AS zengjian,0 as tjzj,(case when ({genericKV.Key5}>0 or ({sqlName}<=0 and {sqlNameLast}>0)) then 1 else 2 end) as changtype,'' as changreason,'' as changexplain,'{genericKV.Key5}' AS xuhao,lsjbdm,'{genericKV.Key2}' as fxbname,'{genericKV.Key1}' as tablenameex,1 as isvalid,'{sortSql}' as sort FROM {genericKV.Key1} as f,regioninfo as r WHERE ({genericKV.Key5}<{xuhaoLTMin} or {genericKV.Key5}>={xuhaoLTMax})  AND (f.levelnum={levelnum} {levelnumCondition}) {dqdmCondition} AND f.dqdm=r.dqdm) as result WHERE (CASE WHEN (result.lastnum < 0 AND result.currentnum > 0) or (result.lastnum = 0 AND (result.currentnum > 0 or (result.currentnum<0 and result.currentnum<>-999999))) OR (result.lastnum > 0 AND result.currentnum >= 0) OR (result.currentnum = 0 AND result.lastnum > 0) THEN 1 ELSE 0 END)=1;";
        }

        public void InsertFxbvalidtipIntoTempSatisfyStd(List<DataRow> listDataRow)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            string tableName = string.Empty;
            string fxbname = string.Empty;
            List<string> xuhaos = new List<string>();
            List<string> hemuValues = new List<string>();
            List<string> hemuDatas = new List<string>();
            foreach (var dr in listDataRow)
            {
                // fxbname and tableName take the value of the last row, so every row is expected
                // to come from the same table.
                fxbname = dr["fxbname"].ToString();
                tableName = dr["tablename"].ToString();
                // xuhao loses its "tablename_" prefix and keeps the bare column name.
                var xuhao = dr["xuhao"].ToString().Replace(tableName + "_", "");
                xuhaos.Add(xuhao);
                // For each column, one term counts it when it is not -999999 and another adds its
                // value; both sums are taken across every column in the list.
                hemuValues.Add($"(case when {xuhao}<>- 999999 then 1 else 0 end)");
                hemuDatas.Add($"(case when {xuhao}<>- 999999 then {xuhao} else 0 end)");
            }
            // NULLIF turns a count of zero into NULL, so the division gives NULL instead of a
            // divide-by-zero error.
            string nullifSqlPart = $"NULLIF(SUM({string.Join("+", hemuValues)}),0)";
            // The mean across the columns, e.g. values 10, 20 and -999999 give 30 / 2 = 15.
            string avgSql = $"SUM({string.Join("+", hemuDatas)})/({nullifSqlPart})";
            List<string> stdHemuDatas = new List<string>();
            foreach (var xuhao in xuhaos)
            {
                stdHemuDatas.Add($"POWER((case when {xuhao}<>-999999 then {xuhao}-({avgSql}) else 0 end),2)");
            }
            // The sample deviation divides by count minus one, which becomes NULL when one value
            // remains. For 10 and 20 with mean 15, the squares 25 and 25 give sqrt(50/1), about
            // 7.07; the -999999 column adds 0.
            string stdSql = $"SQRT(({string.Join("+", stdHemuDatas)})/NULLIF({nullifSqlPart}-1,0))";

            foreach (var xuhao in xuhaos)
            {
                // The indicator name is taken from the first row whose xuhao ends with this column
                // name.
                var zhibiao = listDataRow.Find(row => row["xuhao"].ToString().EndsWith(xuhao))["zhibiao"].ToString();

                int sqlIndex = Convert.ToInt16(xuhao.Replace("f", "")) - 2;
                int sqlIndexLast = Convert.ToInt16(xuhao.Replace("f", "")) - 1;
                string sqlName = $"f{sqlIndex:D2}";
                string sqlNameLast = $"f{sqlIndexLast:D2}";

                var sortValue = FxbjyHelper.GetSortValue(tableName, tableName, xuhao);

                // The derived table t computes the mean and deviation for each region. Rows at two
                // deviations or more from the mean are picked; a NULL deviation matches nothing.
                // The same outer value filter applies, and NOT EXISTS skips any region, table and
                // column already present in the work table.
                string result = $@"INSERT INTO fxbvalidtiptemp(fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changreason,changexplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort) SELECT fxbdm,fxbzb,dqdm,dqmc,lastnum,currentnum,zengjian,tjzj,changtype,changreason,changexplain,xuhao,lsjbdm,fxbname,tablenameex,isvalid,sort FROM (select '{tableName}' as fxbdm,'{zhibiao}' as fxbzb,f.dqdm,r.dqmc,{sqlName} as lastnum,{sqlNameLast} as currentnum,{xuhao} as zengjian,0 as tjzj,(case when ({xuhao}>0 or ({sqlName}<=0 and {sqlNameLast}>0)) then 1 else 2 end) as changtype,'' as changreason,'' as changexplain,'{xuhao}' AS xuhao,lsjbdm,'{fxbname}' as fxbname,'{tableName}' as tablenameex,1 as isvalid,'{sortValue}' as sort FROM {tableName} as f,regioninfo as r,(select dqdm,{avgSql} as avgresult,{stdSql} as stdresult from {tableName} group by dqdm,{string.Join(",", xuhaos)}) as t where f.dqdm=r.dqdm and f.dqdm=t.dqdm and (f.{xuhao}>=t.avgresult+2*t.stdresult or f.{xuhao}<=t.avgresult-2*stdresult)) as result WHERE (CASE WHEN (result.lastnum < 0 AND result.currentnum > 0) or (result.lastnum = 0 AND (result.currentnum > 0 or (result.currentnum<0 and result.currentnum<>-999999))) OR (result.lastnum > 0 AND result.currentnum >= 0) OR (result.currentnum = 0 AND result.lastnum > 0) THEN 1 ELSE 0 END)=1 and NOT EXISTS(SELECT * FROM fxbvalidtiptemp tp WHERE tp.dqdm=result.dqdm AND tp.fxbdm=result.fxbdm AND tp.xuhao=result.xuhao);";
                sqlBuilder.Append(result);
            }
            // The statements run in one batch, one after another, so each NOT EXISTS also sees the
            // rows inserted by the statements before it.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlBuilder.ToString());
        }

        public void UpdateFxbvalidtipTemp()
        {
            var sb = new StringBuilder();
            //删除无效的数据
            sb.Append("DELETE FROM fxbvalidtiptemp WHERE dqdm='00' or zengjian=0;");
            //删除相同键值的数据
            sb.Append("DELETE ftemp FROM fxbvalidtiptemp ftemp,fxbvalidtip f WHERE ftemp.FXBDM=f.FXBDM AND ftemp.DQDM=f.DQDM AND ftemp.FXBZB=f.FXBZB AND ftemp.lsjbdm=f.lsjbdm AND f.isvalid=0;");
            //更新变化解释原因
            sb.Append("UPDATE fxbvalidtiptemp SET fxbvalidtiptemp.TJZJ=f.TJZJ,fxbvalidtiptemp.changReason=f.changReason,fxbvalidtiptemp.changExplain=f.changExplain,fxbvalidtiptemp.isExplain=f.isExplain FROM fxbvalidtiptemp,fxbvalidtip f WHERE fxbvalidtiptemp.FXBDM=f.FXBDM AND fxbvalidtiptemp.DQDM=f.DQDM AND fxbvalidtiptemp.xuhao=f.xuhao AND fxbvalidtiptemp.changtype=f.changtype;");
            //更新isExplain默认为0
            sb.Append("update fxbvalidtiptemp set isExplain=0 where isExplain is null;");
            //更新无上年情况
            sb.Append("UPDATE fxbvalidtiptemp SET fxbvalidtiptemp.TJZJ=2 FROM fxbvalidtiptemp, fxbvalidtip f WHERE fxbvalidtiptemp.FXBDM=f.FXBDM AND fxbvalidtiptemp.DQDM=f.DQDM AND fxbvalidtiptemp.xuhao=f.xuhao AND fxbvalidtiptemp.changtype=f.changtype and ((fxbvalidtiptemp.lastnum<>f.lastnum and ((fxbvalidtiptemp.lastnum<>-999999 and f.lastnum<>0) or (fxbvalidtiptemp.lastnum<>0 and f.lastnum<>-999999))) or (fxbvalidtiptemp.currentnum<>f.currentnum and ((fxbvalidtiptemp.currentnum<>-999999 and f.currentnum<>0) or (fxbvalidtiptemp.currentnum<>0 and f.currentnum<>-999999)))) and f.tjzj=1;");
            // All five statements run as one batch, in the order they were appended.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }

        public void RenameTable(string tableOldName, string tableNewName)
        {
            // sp_rename takes both names as quoted strings, which are placed into the EXEC without
            // escaping.
            var sql = string.Format(@"EXEC sp_rename '{0}','{1}';", tableOldName, tableNewName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        public void DropTable(string tableName)
        {
            // The name is placed after dbo. without quoting, so it must be a plain table name.
            var sql = string.Format(@"DROP TABLE dbo.{0};", tableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }
        public void InsertIntoFxbvalidtipTempIsvalidEquals0()
        {
            // Copies every isValid=0 row into the work table as it is, isExplain included, which
            // the other insert paths leave to UpdateFxbvalidtipTemp.
            var sql = @"INSERT into fxbvalidtiptemp(FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,TJZJ,changType,changReason,changExplain,xuhao,isExplain,lsjbdm,FXBName,TableNameEx,isValid,sort) SELECT FXBDM,FXBZB,DQDM,DQMC,lastNum,currentNum,ZENGJIAN,TJZJ,changType,changReason,changExplain,xuhao,isExplain,lsjbdm,FXBName,TableNameEx,isValid,sort FROM fxbvalidtip WHERE fxbvalidtip.isValid=0;";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
    }
}
