/*
 * Builds and runs SQL Server statements against the validtip table of formula check results.
 * SelectDQ reads a filtered, ordered and optionally paged slice, joined with school and region
 * details. Other methods read rows that have tip text, or delete results by option, unit and
 * formula id. FinalReorganizeValidTips rebuilds the table by copying chosen rows into
 * validtiptemp, dropping validtip and renaming the copy, so CreateVaildTipTemp must run first to
 * supply an empty validtiptemp with a key on DWDM, ZXXCFXXLB, GJCF, Reserved and FormulaID. Text
 * values pass through EscapeText, while comma-separated formula id lists are spliced into the SQL
 * as written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using IxvoLia.Model.Enums;
using Beldevo.Year_2020_Rep.Model.Enums;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.Model;
using IxvoLia.Configuration;

namespace Beldevo.Year_2020_Rep.DataAccess.ValidTip
{
    /// <summary>
    /// SQL Server数据访问
    /// </summary>
    public class SqlServerDALValidTip : MySqlDALValidTip
    {
        /// <summary>
        /// 查询待确认的所有项
        /// 条件：   对应单位参加报表统计
        /// </summary>
        /// <param name="dYOption">计算结果状态 null 运行的所有规则 0 校验规则计算结果 1 用户计算结果 2 在未确认中显示公式定义的计算结果</param>
        /// <param name="formulaRunIds">公式运行编号，以逗号隔开，条件为空，将不查询公式计算结果</param>
        /// <param name="fType">公式类型</param>
        /// <param name="dqdm">地区代码 前缀</param>
        /// <param name="sortColumnName">排序列名</param>
        /// <param name="isAsc">是否升序</param>
        /// <param name="limitIndex">开始查询的行，包含当前行，从0开始计数</param>
        /// <param name="limitLength">获取的行数，0为全部</param>
        /// <param name="jbdms">定义的数据表</param>
        /// <returns></returns>
        public override ObservableCollection<ModelValidtip> SelectDQ(int? dYOption, string formulaRunIds, string dqdm, string sortColumnName, bool isAsc, int limitIndex, int limitLength, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = default(int?), bool? tipType = default(bool?),string table= "validtip")
        {
            // An empty sort name, or one not found in ModelValidtip.Properties (compared ignoring
            // case), falls back to dqdm, so only a listed property name or the fallback reaches
            // the ORDER BY text.
            if (string.IsNullOrEmpty(sortColumnName) || !ModelValidtip.Properties.Contains(sortColumnName, StringComparer.OrdinalIgnoreCase))
            {
                sortColumnName = " dqdm ";
            }
            #region SqlServer对blob字段排序也会报错，转换为可排序的类型
            // This match is case-sensitive and tests for a substring. A name containing "Fresult"
            // is replaced by a cast to VARCHAR(MAX), which SQL Server can sort.
            if (sortColumnName.Contains("Fresult"))
            {
                sortColumnName = "cast(Fresult AS VARCHAR(MAX))";
            }
            #endregion
            string orderBysql = string.Empty;
            //添加第二排序 SQL2008 ORDER BY 列不能大于1000
            if (sortColumnName.Equals("dwdm", StringComparison.CurrentCultureIgnoreCase)){
                orderBysql = string.Format(" ORDER BY {0} {1} ", sortColumnName, isAsc ? "ASC" : "DESC");
            }
            else{
                orderBysql = string.Format(" ORDER BY {0} {1},dwdm ", sortColumnName, isAsc ? "ASC" : "DESC");
            }
            ObservableCollection<ModelValidtip> validTips = new ObservableCollection<ModelValidtip>();
            StringBuilder commandText = new StringBuilder();
            List<string> conditions = new List<string>();
            //添加通用查询参数
            ComboConditions(conditions, jbdms, FormulaID, dwdm, ftype, tipType);
            StringBuilder commandText1 = new StringBuilder();
            // The WHERE clause is appended to this SELECT later, so ROW_NUMBER counts only the
            // filtered rows, in the same order the outer query uses.
            commandText1.AppendFormat("select ROW_NUMBER() OVER({1}) AS num,* FROM  {0} ", table, orderBysql);

            //区划条件
            if (!string.IsNullOrEmpty(dqdm))
            {
                // This is a prefix match, so dqdm "32" keeps codes such as "32" and "3201".
                conditions.Add(string.Format(" DQDM LIKE '{0}%' ", EscapeText(dqdm)));
            }
            //公式运行编号条件
            if (!string.IsNullOrEmpty(formulaRunIds))
            {
                // formulaRunIds goes in unescaped, so it must already be a list that is valid
                // inside IN (...), such as "5,7,9".
                conditions.Add(string.Format(" FormulaID in ({0}) ", formulaRunIds));
            }

            if (dYOption != null)
            {
                // Option 2 matches rows whose DYOption is 0 or 2. Any other value matches that
                // DYOption only.
                if (dYOption == 2 && dYOption != null)//公式管理定义的所有公式结果（需要取到自定义的数据状态设置为0的且公式是启用应用到全省的）
                {
                    conditions.Add(" (DYOption=0 or DYOption=2) ");
                }
                else
                {
                    conditions.Add(string.Format(" DYOption = {0} ", dYOption));
                }
            }

            if (conditions.Count > 0)
            {
                commandText1.AppendFormat(" WHERE {0}", string.Join(" and ", conditions));
            }
            string sql = commandText1.ToString();
            //分页 条数不为0且数量不是最大的INT类型（代表全部不分页了）
            if (limitLength > 0 && limitLength != int.MaxValue)
            {
                sql = string.Format(" SELECT * FROM ({0}) as dt WHERE dt.num>={1} AND dt.num<{2}", sql, limitIndex + 1, limitIndex + 1 + limitLength);
            }

            StringBuilder commandTextXX = new StringBuilder();
            // Unit-level rows (DWOption=0) take their name and classification codes from
            // schoolinfo. Both joins are inner joins, so a row with no matching school or region
            // is dropped.
            commandTextXX.AppendFormat("SELECT v.*,s.XXMC AS DWMC, " +
                                       "r.DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM FROM ({0}) AS v JOIN schoolinfo s ON v.DWDM=s.XXDM " +
                                       "JOIN regioninfo r ON v.DQDM=r.DQDM " +
                                       "WHERE DWOption=0 ", sql);

            StringBuilder commandTextDQ = new StringBuilder();
            // Region-level rows (DWOption=1) use the region name as the unit name, Reserved cast
            // as LSGXDM and zero for the other two codes. This gives both halves of the UNION ALL
            // the same columns for ModelValidtip to read.
            commandTextDQ.AppendFormat("SELECT v.*,r.DQMC AS DWMC,r.DQMC,CAST(v.Reserved as SMALLINT) AS LSGXDM," +
                                       "CAST(0 as SMALLINT) AS XXLBDM,CAST(0 as SMALLINT) AS CXFLDM " +
                "FROM ({0}) AS v " +
                "JOIN regioninfo r ON v.DQDM=r.DQDM " +
                "WHERE DWOption=1  ", sql);

            StringBuilder commandTextOrder = new StringBuilder();
            commandTextOrder.Append(orderBysql);
            // UNION ALL output has no guaranteed order, so the outer ORDER BY sorts again. The
            // sort column must therefore exist in the union's result.
            commandText.Append("select * from ( ");
            commandText.Append(commandTextXX.ToString());
            commandText.Append(" UNION ALL ");
            commandText.Append(commandTextDQ.ToString());
            commandText.Append(" ) as t");
            commandText.Append(commandTextOrder.ToString());
            // Each row read becomes one ModelValidtip, in the order returned. The using block
            // closes the reader even if a row fails to load.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(commandText.ToString()))
            {
                while (dr.Read())
                {
                    validTips.Add(new ModelValidtip(dr));
                }
            }
            return validTips;
        }

        protected override DataTable GetCachedTableHaveTipContent(string DWDM)
        {
            // LEN ignores trailing spaces, so tip text made only of spaces counts as empty and is
            // left out, along with NULL tip text.
            string sql = string.Format(@"SELECT ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' AND  LEN(validtip.TipContent) >=1 ", EscapeText(DWDM));
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        ///  临时表 复制tipContent数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public override bool CopyTipContentToTemp(string dqdm, string dwdm = "")
        {
            StringBuilder commandText = new StringBuilder();
            // Rows are paired on the five columns that form validtiptemp's key, so each temp row
            // takes tip text from at most one validtip row. Only FType 2 rows with non-empty text
            // are copied.
            commandText.Append("UPDATE tv SET tv.TipContent=ov.TipContent from  validtiptemp tv join  validtip ov on " +
                               "tv.DWDM=ov.DWDM AND tv.ZXXCFXXLB=ov.ZXXCFXXLB  AND tv.GJCF=ov.GJCF AND " +
                               "tv.Reserved=ov.Reserved AND tv.FormulaID=ov.FormulaID " +
                               "WHERE ov.FType=2 AND ov.TipContent<>'' ");
            // When dwdm is empty, the scope is every unit whose region code starts with dqdm.
            // Otherwise only that one unit is updated and dqdm is ignored.
            if (string.IsNullOrEmpty(dwdm))
            {
                commandText.AppendFormat(" and ov.DQDM like '{0}%'", EscapeText(dqdm));
            }
            else
            {
                commandText.AppendFormat(" and ov.DWDM= '{0}'", EscapeText(dwdm));
            }          
            // Returns true only when at least one temp row was updated.
            return DataBaseHelper.ExecuteNonQuery(commandText.ToString()) > 0;
        }

        public override bool CreateVaildTipTemp()
        {
            // SELECT ... INTO with WHERE 1=2 copies validtip's columns but no rows. The primary
            // key constraint is named with a fresh GUID with its dashes removed, so each new table
            // gets a distinct constraint name. The table is truncated on every call, whether or
            // not it was just created.
            string commandText = string.Format("if not exists(select * from dbo.SysObjects where type='U' and name='validtiptemp') begin " +
                                              "select* into dbo.validtiptemp FROM dbo.validtip WHERE 1=2;" +
                                              " alter table dbo.validtiptemp add constraint pk_{0} primary key (DWDM,ZXXCFXXLB, GJCF, Reserved, FormulaID);end " +
                                              "truncate table dbo.validtiptemp;",Guid.NewGuid().ToString().Replace("-", ""));
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(commandText) > 0;
        }
        /// <summary>
        /// 通过单位代码查询tipcontent 有数据的字段
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public override DataTable GetDateHaseTipContentByDWDM(string dwdm)
        {
            // This uses the same rule as GetCachedTableHaveTipContent, since LEN > 0 and LEN >= 1
            // are equal, but it also returns DWDM.
            string sql = string.Format(@"SELECT  DWDM, ZXXCFXXLB,GJCF,Reserved,FormulaID,tipContent FROM validtip WHERE validtip.DWDM='{0}' and LEN(tipContent)>0", EscapeText(dwdm));
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 删除系统预置公式定义的公式计算结果
        /// </summary>
        /// <returns></returns>
        /// <remarks>检验未更新的公式计算结果</remarks>
        public override bool DeleteSystemFormula(string dwdm, string _FormulaIds)
        {
            string commandText = string.Empty;
            //如果为null  则全部删除
            commandText = string.Format("delete from validtip where  DWDM = '{0}' and DYOption=1 ", EscapeText(dwdm));
            if (_FormulaIds != null)
            {
                commandText += string.Format("AND FormulaID in({0}) ", _FormulaIds);
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText) > 0;
        }

        public override void DeleteSystemFormulaValidtipTipContentHasValue()
        {
            //删除系统预置公式定义的TipContent有值的数据
            string commandText = "DELETE FROM validtip WHERE FType=1 AND DYOption=1 AND LEN(TipContent)>0";
            // This covers every unit. The affected row count is not checked.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText);
        }
        /// <summary>
        /// 删除系统预置公式定义的公式 在公式运行编号之外的 公式计算结果
        /// 参考  函数FormulaData::HandleSystemFormulaValidTips
        /// </summary>
        /// <param name="formulaIds"></param>
        /// <returns></returns>
        /// <remarks>当预置公式清除的时候，运行编号为空，将删除所有系统预置公式定义的公式结果</remarks>
        public override bool DeleteSystemFormulaNotInFormulaIds(string formulaIds)
        {
            // A null or empty list deletes every DYOption 1 row. Otherwise only rows whose
            // FormulaID is outside the list are deleted, e.g. "3,4" keeps formulas 3 and 4.
            string commandText = string.IsNullOrEmpty(formulaIds) ? "delete from validtip where DYOption=1 ;" : string.Format("delete from validtip where DYOption=1 AND " + 
                " FormulaID not in({0}) ;", formulaIds);
            // Returns true only when at least one row was deleted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText) > 0;
        }

        /// <summary>
        /// 重整计算结果
        /// </summary>
        /// <param name="validType">计算选项</param>
        /// <param name="existsCustomFormulaItems"></param>
        /// <param name="curDQDM"></param>
        /// <param name="jtableTypes"></param>
        /// <returns></returns>
        /// <remarks>参考 HandleFormulaValidType</remarks>
        public override void FinalReorganizeValidTips(ValidTypeOptions validType, bool existsCustomFormulaItems, string curDQDM, List<string> jtableTypes)
        {
            //复制公式tipcontent
            string commandText = "UPDATE validtiptemp SET validtiptemp.TipContent=validtip.TipContent " +
                "FROM validtiptemp,validtip WHERE validtiptemp.DWDM=validtip.DWDM " +
                "AND validtiptemp.FormulaID=validtip.FormulaID AND validtiptemp.ZXXCFXXLB=validtip.ZXXCFXXLB;";
            // This pass runs before the inserts, so it only changes rows already in validtiptemp.
            // It pairs them on three columns, not the full key.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandText);
            // These are the six table code prefixes. In each option's loop, a prefix listed in
            // jtableTypes is filtered by region, and any other prefix is copied without a region
            // filter.
            List<string> dicBaseInfo = new List<string>() { "j1", "j2", "j3", "j4", "j5", "jb" };
            string escapedDQDM = EscapeText(curDQDM);
            //重整验证表
            string commandTemps = string.Empty;
            // Every INSERT is collected into one batch and run in a single call after the option
            // branches.
            StringBuilder commandReorually = new StringBuilder();

            //全部都查询
            if (validType == ValidTypeOptions.全部)
            {
                // 全部 first copies every DYOption 0 or 2 row. The branches below decide which
                // DYOption 1 rows are added.
                commandTemps = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=0 OR DYOption=2;";
                commandReorually.Append(commandTemps);
                #region 当前地方是一个采用多表录入表，从各地市上传的总表中取出当前地区的数据
                // A jtableTypes holding only "cf" chooses the branch that filters by region and by
                // school type, dropping schools whose xxlbdm is 415, 414 or 412. A curDQDM of "00"
                // takes the branch without a region filter.
                if (jtableTypes.Count == 1 && jtableTypes[0] == "cf")
                {
                    if (curDQDM == "00")
                    {
                        //单位设定公式校验和单位公式（去除非计划单列市的单位数据）
                        commandTemps = "INSERT INTO validtiptemp SELECT v.* FROM validtip v " +
                            "join schoolinfo s on v.dwdm=s.xxdm WHERE DYOption=1 " +
                            "AND s.xxlbdm NOT IN(415, 414, 412);";
                        commandReorually.Append(commandTemps);
                        //教育部公式校验（单位表教育部是一个1行1列进行计算的，不包含单位设置的选项[省级]，直接取省级的即可）
                        commandTemps = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=1 " +
                            "AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');";
                        commandReorually.Append(commandTemps);
                    }
                    else
                    {
                        // When curDQDM differs from the signed-in account's region, rows outside
                        // curDQDM's prefix are copied as well.
                        if (curDQDM != UserContext.Instance.Account.DQDM)//配置公式的其他地市的结果（去除非计划单列市的单位数据）
                        {
                            commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' AND DYOption=1;", escapedDQDM);
                            commandReorually.Append(commandTemps);
                        }
                        //本身地市的数据（包含单位设定公式【地市】，去除非计划单列市的单位数据）
                        commandTemps = string.Format("INSERT INTO validtiptemp SELECT v.* FROM validtip v " +
                            "join schoolinfo s on v.dwdm=s.xxdm WHERE v.DQDM LIKE '{0}%' AND DYOption=1 " +
                            "AND s.xxlbdm NOT IN(415, 414, 412);", escapedDQDM);
                        commandReorually.Append(commandTemps);
                        //地市的教育部校验表数据【数据状态1，JBDM为教育部校验的数据】： 去掉别的地区的备份与本地区的校验数据 
                        commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM LIKE '{0}%' " +
                            "AND DYOption=1 AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');", escapedDQDM);
                        commandReorually.Append(commandTemps);
                    }
                }
                else
                #endregion
                {
                    // For example, take jtableTypes ["j1"], curDQDM "3202" and account region
                    // "32". For j1, only DYOption 1 rows whose region does not start with "3202"
                    // are copied. For j2, j3, j4, j5 and jb, every DYOption 1 row with that prefix
                    // is copied. If curDQDM is empty, "00" or the account's region, nothing is
                    // copied for j1.
                    for (int i = 0; i < dicBaseInfo.Count; i++)
                    {
                        string Key = dicBaseInfo[i];
                        if (jtableTypes.Contains(Key))
                        {
                            if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                            {
                                commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' " +
                                    "AND DYOption=1 AND JBDM LIKE '{1}%';", escapedDQDM, Key);
                                commandReorually.Append(commandTemps);
                            }
                        }
                        else
                        {
                            //教育部校验，无论在教育部登录还是省登录还是地市登录都取的是省级的公式结果
                            commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=1 AND JBDM LIKE '{0}%';", Key);
                            commandReorually.Append(commandTemps);
                        }

                    }
                }
            }
            else if (validType == ValidTypeOptions.用户配置)//地市和用户配置 只查询当前地区（不包含教育部）的
            {
                // 用户配置 is the reverse of 全部: it copies every DYOption 1 row first, and the
                // branches below add DYOption 0 or 2 rows under the same region and school rules.
                commandTemps = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE DYOption=1;";
                commandReorually.Append(commandTemps);

                #region 当前地方是一个采用多表录入表，从各地市上传的总表中取出当前地区的数据
                if (jtableTypes.Count == 1 && jtableTypes[0] == "cf")
                {
                    if (curDQDM == "00")
                    {
                        commandTemps = "INSERT INTO validtiptemp SELECT v.* FROM validtip v " +
                            "join schoolinfo s on v.dwdm=s.xxdm WHERE (DYOption=0 OR DYOption=2) " +
                            "AND s.xxlbdm NOT IN(415, 414, 412);";
                        commandReorually.Append(commandTemps);
                        //教育部公式校验（单位表教育部是一个1行1列进行计算的，不包含单位设置的选项[省级]，直接取省级的即可）
                        commandTemps = "INSERT INTO validtiptemp SELECT * FROM validtip WHERE (DYOption=0 OR DYOption=2) " +
                            "AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');";
                        commandReorually.Append(commandTemps);
                    }
                    else
                    {
                        if (curDQDM != UserContext.Instance.Account.DQDM)//配置公式的其他地市的结果
                        {
                            commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip " +
                                "WHERE DQDM NOT LIKE '{0}%' AND (DYOption=0 OR DYOption=2);", escapedDQDM);
                            commandReorually.Append(commandTemps);
                        }
                        //本身地市的数据
                        commandTemps = string.Format("INSERT INTO validtiptemp SELECT v.* FROM validtip v " +
                            "join schoolinfo s on v.dwdm=s.xxdm WHERE v.DQDM " +
                            "LIKE '{0}%' AND (DYOption=0 OR DYOption=2) AND s.xxlbdm NOT IN(415, 414, 412);", escapedDQDM);
                        commandReorually.Append(commandTemps);
                        //地市的教育部校验表数据【数据状态1，JBDM为教育部校验的数据】： 去掉别的地区的备份与本地区的校验数据 
                        commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM LIKE '{0}%' " +
                            "AND (DYOption=0 OR DYOption=2) AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');", escapedDQDM);
                        commandReorually.Append(commandTemps);
                    }
                }
                else
                #endregion
                {
                    for (int i = 0; i < dicBaseInfo.Count; i++)
                    {
                        string Key = dicBaseInfo[i];
                        if (jtableTypes.Contains(Key))
                        {
                            if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                            {
                                commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%' " +
                                    "AND (DYOption=0 OR DYOption=2) AND JBDM LIKE '{1}%';", escapedDQDM, Key);
                                commandReorually.Append(commandTemps);
                            }
                        }
                        else
                        {
                            //教育部校验，无论在教育部登录还是省登录还是地市登录都取的是省级的公式结果
                            commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE "+
                                "(DYOption=0 OR DYOption=2) AND JBDM LIKE '{0}%';", Key);
                            commandReorually.Append(commandTemps);
                        }
                    }
                }
            }
            else if (validType == ValidTypeOptions.校验公式)
            {
                #region 当前地方是一个采用多表录入表，从各地市上传的总表中取出当前地区的数据
                // 校验公式 has no copy of all rows up front. Which rows reach validtiptemp depends
                // only on the branches below, and most of them ignore DYOption.
                if (jtableTypes.Count == 1 && jtableTypes[0] == "cf")
                {
                    if (curDQDM == "00")
                    {
                        commandTemps = "INSERT INTO validtiptemp SELECT v.* FROM validtip v join " +
                            "schoolinfo s on v.dwdm=s.xxdm WHERE s.xxlbdm NOT IN(415, 414, 412);";
                        commandReorually.Append(commandTemps);
                        //教育部公式校验（单位表教育部是一个1行1列进行计算的，不包含单位设置的选项[省级]，直接取省级的即可）
                        commandTemps = "INSERT INTO validtiptemp SELECT * FROM  validtip  " +
                           "WHERE (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');";
                        commandReorually.Append(commandTemps);
                    }
                    else
                    {
                        if (curDQDM != UserContext.Instance.Account.DQDM)//配置公式的其他地市的结果
                        {
                            commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT LIKE '{0}%';", escapedDQDM);
                            commandReorually.Append(commandTemps);
                        }
                        //本身地市的数据
                        commandTemps = string.Format("INSERT INTO validtiptemp SELECT v.* FROM validtip v join schoolinfo s" +
                            " on v.dwdm=s.xxdm WHERE v.DQDM LIKE '{0}%' AND s.xxlbdm NOT IN(415, 414, 412);", escapedDQDM);
                        commandReorually.Append(commandTemps);
                        //地市的教育部校验表数据【数据状态1，JBDM为教育部校验的数据】： 去掉别的地区的备份与本地区的校验数据 
                        commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip " +
                            "WHERE DQDM LIKE '{0}%' AND (jbdm='j3' or jbdm='j4' or jbdm='j5' or jbdm='jb');", escapedDQDM);
                        commandReorually.Append(commandTemps);
                    }
                }
                else
                #endregion
                {
                    for (int i = 0; i < dicBaseInfo.Count; i++)
                    {
                        string Key = dicBaseInfo[i];
                        //从各地市上传总校验表中筛选数据
                        if (jtableTypes.Contains(Key))
                        {
                            //如果存在有自定义的公式，将直接忽略该步骤
                            if (existsCustomFormulaItems)
                            {
                                if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                                {
                                    commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT" +
                                        " LIKE '{0}%' AND (DYOption=0 OR DYOption=2) AND JBDM LIKE '{1}%';", escapedDQDM, Key);
                                    commandReorually.Append(commandTemps);
                                }
                            }
                            else //没有自定义的公式，将取出
                            {
                                commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE "+
                                    "(DYOption=0 OR DYOption=2) AND JBDM LIKE '{0}%';", Key);
                                commandReorually.Append(commandTemps);
                            }
                            //不存在系统预置公式，并且地市登陆（计划单列市登录），并且是当前表，则忽略系统预置公式和自定义公式
                            if (!string.IsNullOrEmpty(curDQDM) && curDQDM != "00" && curDQDM != UserContext.Instance.Account.DQDM)
                            {
                                commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE DQDM NOT " +
                                    "LIKE '{0}%' AND DYOption=1 AND JBDM LIKE '{1}%';", escapedDQDM, Key);
                                commandReorually.Append(commandTemps);
                            }
                        }
                        else
                        {
                            // A prefix not in jtableTypes is copied whole, with every option and
                            // every region.
                            commandTemps = string.Format("INSERT INTO validtiptemp SELECT * FROM validtip WHERE JBDM LIKE '{0}%';", Key);
                            commandReorually.Append(commandTemps);
                        }
                    }
                }
            }
            // When no branch added a statement, such as an option value outside the three handled,
            // the batch is skipped and only the table swap below runs.
            if (commandReorually.Length > 0)
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandReorually.ToString());
            }
            //删除原表
            commandTemps = "DROP TABLE validtip;";
            // After the drop and rename, the table holds exactly what validtiptemp held, so any
            // row not copied is gone. These are separate calls, so between them no table named
            // validtip exists.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandTemps);
            //重命名表名
            commandTemps = "EXEC sp_rename 'validtiptemp','validtip';";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, commandTemps);
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeText(object value)
        {
            // Convert.ToString turns null into an empty string, and each single quote is doubled,
            // so a'b becomes a''b and stays inside the quoted SQL literal.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
