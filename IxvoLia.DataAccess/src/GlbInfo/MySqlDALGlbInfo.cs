/*
 * Reads statistics tables and their metadata from MySQL for the IDALGlbInfo interface. The query
 * methods build SELECT text with string.Format: the table name and integer filters go into the
 * text, while dqdm, xxdm and xxlbdm values are bound as MySqlParameter. Rows are joined with
 * regioninfo, and with schoolinfo where school names or codes are needed. The lookup methods read
 * the glbflinfo and glbzbinfo tables under SqlHelper.DBMainName, turning each reader row into a
 * model object. No method keeps state between calls, so they can be called in any order; each one
 * hands its finished text to SqlHelper.DataBaseHelper.
 */
namespace IxvoLia.DataAccess.GlbInfo
{
    using IxvoLia.Model;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Every method builds one statement and makes one call to SqlHelper.DataBaseHelper; the class
    /// holds no fields.
    /// </summary>
    public class MySqlDALGlbInfo : IDALGlbInfo
    {
        /// <summary>
        /// Returns rows of tableName for one xuhao and lsjbdm, with the dqmc column from
        /// regioninfo. It returns null at once when dqdm is null or empty, before any query runs.
        /// </summary>
        public DataTable SelectDataTable(string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dataTable;
            }
            string commandText = string.Empty;
            // For levelNum 0 to 3, the result grows one level at a time: 0 keeps levelnum 0, 1
            // keeps 0 to 1, and so on. Any value other than 0 to 4, such as 7, adds no levelnum
            // filter and returns every level.
            if (levelNum != 4)
            {
                // A dqdm of "00" adds no dqdm filter. Any other value is a prefix match, so "4301"
                // keeps rows whose dqdm starts with "4301", such as "430102".
                commandText = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm) : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like CONCAT(@dqdm, '%') ) and z.xuhao={1} and z.lsjbdm={2} ", tableName, rowNum, lsjbdm);
                if (levelNum == 0)
                {
                    // Only with dqdm "00" are rows with levelnum -1 also kept, here and at each
                    // level below.
                    commandText = commandText + ((dqdm == "00") ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ");
                }
                else if (levelNum == 1)
                {
                    // Level 1 also keeps rows whose last seven dqdm characters are zeros and whose
                    // third and fourth characters are "00". For example, "430000000" passes,
                    // because RIGHT gives "0000000" and SUBSTRING from position 3 gives "00".
                    // Unlike the other methods, the non-"00" branch here also requires dwdm to be
                    // empty.
                    commandText = commandText + ((dqdm == "00") ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) AND z.dwdm=''");
                }
                else if (levelNum == 2)
                {
                    commandText = commandText + ((dqdm == "00") ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ");
                }
                else if (levelNum == 3)
                {
                    commandText = commandText + ((dqdm == "00") ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3 ) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ");
                }
                // The order by must come after every condition, because the level filters above
                // are appended as text.
                commandText = commandText + " order by z.dqdm asc";
            }
            else
            {
                // Level 4 adds no levelnum filter and left-joins schoolinfo on dwdm. Rows at
                // levelnum 4 take dqmc from xxmc, and all other rows keep the regioninfo name. A
                // row with no matching school is still returned.
                commandText = dqdm == "00" ? string.Format("SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum ", tableName, rowNum, lsjbdm) : string.Format("SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like CONCAT(@dqdm, '%') ) and z.xuhao={1} and z.lsjbdm={2} order by z.dqdm asc,z.levelnum  ", tableName, rowNum, lsjbdm);
            }
            // @dqdm is bound even for "00", whose text does not use it.
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
            return dataTable;
        }

        /// <summary>
        /// Works like SelectDataTable, but every table is qualified with dataBaseName, and it has
        /// no levelNum 4 branch. A levelNum of 4 therefore gets no level filter and no schoolinfo
        /// join. The level 1 filter here has no dwdm condition.
        /// </summary>
        public DataTable SelectDataTableByDataBaseName(string dataBaseName, string tableName, string dqdm, int rowNum, int levelNum, int lsjbdm)
        {
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dataTable;
            }
            // Argument {3} is dataBaseName, and it prefixes both tableName and regioninfo.
            string commandText = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {3}.{0} z join {3}.regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2}  ", new object[] { tableName, rowNum, lsjbdm, dataBaseName }) : string.Format("SELECT z.*,r.dqmc FROM {3}.{0} z join {3}.regioninfo r on z.dqdm=r.dqdm where (z.dqdm like CONCAT(@dqdm, '%') ) and z.xuhao={1} and z.lsjbdm={2} ", new object[] { tableName, rowNum, lsjbdm, dataBaseName });
            if (levelNum == 0)
            {
                commandText = commandText + ((dqdm == "00") ? " and (z.levelnum=0 or z.levelnum=-1) " : " and z.levelnum=0 ");
            }
            else if (levelNum == 1)
            {
                commandText = commandText + ((dqdm == "00") ? " and ((z.levelnum=0 or z.levelnum=1 or z.levelnum=-1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00')) " : " and ((z.levelnum=0 or z.levelnum=1) OR (RIGHT(z.dqdm, 7) = '0000000' AND SUBSTRING(z.dqdm, 3, 2) = '00'))");
            }
            else if (levelNum == 2)
            {
                commandText = commandText + ((dqdm == "00") ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2) ");
            }
            else if (levelNum == 3)
            {
                commandText = commandText + ((dqdm == "00") ? " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=-1 or z.levelnum=3) " : " and (z.levelnum=0 or z.levelnum=1 or z.levelnum=2 or z.levelnum=3) ");
            }
            commandText = commandText + " order by z.dqdm asc";
            return (dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) }));
        }

        /// <summary>
        /// Unlike the other methods, this query has no xuhao filter, so it returns every xuhao for
        /// the given lsjbdm. Rows come sorted by xuhao first and dqdm second.
        /// </summary>
        public DataTable SelectDataTableForDBF(string tableName, string dqdm, int lsjbdm)
        {
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dataTable;
            }
            string commandText = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.lsjbdm={1}  ", tableName, lsjbdm) : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like CONCAT(@dqdm, '%') ) and z.lsjbdm={1} ", tableName, lsjbdm);
            commandText = commandText + " order by z.xuhao, z.dqdm asc";
            return (dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) }));
        }

        /// <summary>
        /// This overload has no xuhao or lsjbdm filter, so lsjbdm is added as a third sort key.
        /// With dqdm "00", the text has no where clause at all.
        /// </summary>
        public DataTable SelectDataTableForDBF(string tableName, string dqdm)
        {
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(dqdm))
            {
                return dataTable;
            }
            string commandText = dqdm == "00" ? string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm ", tableName) : string.Format("SELECT z.*,r.dqmc FROM {0} z join regioninfo r on z.dqdm=r.dqdm where (z.dqdm like CONCAT(@dqdm, '%') )", tableName);
            commandText = commandText + " order by z.xuhao, z.dqdm, z.lsjbdm asc";
            return (dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) }));
        }

        /// <summary>
        /// Returns rows for a list of dqdm values, and optionally narrows them to schools given as
        /// comma-separated xxdm or xxlbdm codes. It returns null when dqdms is null or empty.
        /// </summary>
        public DataTable SelectDataTableForXZHZ(string tableName, string[] dqdms, int rowNum, int lsjbdm, string xxdms, string xxlbdms)
        {
            DataTable dataTable = null;
            if ((dqdms == null) || (dqdms.Length == 0))
            {
                return dataTable;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            string commandText = string.Empty;
            // The columns s.xxdm and s.xxlbdm are selected only when a school filter is given. The
            // outer query built further down refers to them as result.xxdm and result.xxlbdm.
            if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms))
            {
                commandText = string.Format("SELECT z.*,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao={1} and z.lsjbdm={2}  ", tableName, rowNum, lsjbdm);
            }
            else
            {
                commandText = string.Format("SELECT r.dqmc,z.* FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao={1} and z.lsjbdm={2} ", tableName, rowNum, lsjbdm);
            }
            for (int i = 0; i < dqdms.Length; i++)
            {
                string parameterName = "@dqdm" + i;
                parameters.Add(new MySqlParameter(parameterName, dqdms[i]));
                if (i == 0)
                {
                    // When only xxlbdms is given, each dqdm is matched as a prefix. Otherwise,
                    // each dqdm must match exactly. The first item opens a parenthesis so that the
                    // OR chain stays apart from the xuhao and lsjbdm conditions.
                    if (string.IsNullOrEmpty(xxdms) && !string.IsNullOrEmpty(xxlbdms))
                    {
                        // For example, dqdms {"43", "44"} with only xxlbdms set gives "and (z.dqdm
                        // like CONCAT(@dqdm0, '%') or z.dqdm like CONCAT(@dqdm1, '%') )".
                        commandText += string.Format(" and (z.dqdm like CONCAT({0}, '%') ", parameterName);
                    }
                    else
                    {
                        commandText += string.Format(" and (z.dqdm={0} ", parameterName);
                    }
                    continue;
                }
                if (string.IsNullOrEmpty(xxdms) && !string.IsNullOrEmpty(xxlbdms))
                {
                    commandText += string.Format(" or z.dqdm like CONCAT({0}, '%') ", parameterName);
                }
                else
                {
                    commandText += string.Format(" or z.dqdm={0} ", parameterName);
                }
            }
            // This closes the parenthesis opened by the first dqdm item.
            if (dqdms.Length > 0)
            {
                commandText += ") ";
            }
            // This order by stays inside the text; when a school filter is given, the text becomes
            // a derived table and is sorted again from outside.
            commandText += " order by z.dqdm asc";
            string str2 = string.Empty;
            string str3 = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                // Codes may be split by an ASCII comma or a full-width comma, and empty items are
                // dropped, so "A,,B" binds @xxdm0=A and @xxdm1=B.
                string[] strArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < strArray.Length; j++)
                {
                    parameters.Add(new MySqlParameter("@xxdm" + j, strArray[j]));
                    strArray[j] = string.Format(" result.xxdm=@xxdm{0} ", j);
                }
                str2 = string.Format("  ({0}) ", string.Join(" or ", strArray));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] strArray2 = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int k = 0; k < strArray2.Length; k++)
                {
                    parameters.Add(new MySqlParameter("@xxlbdm" + k, strArray2[k]));
                    strArray2[k] = string.Format(" result.xxlbdm=@xxlbdm{0} ", k);
                }
                // "and" joins the category condition to the code condition only when a code
                // condition exists.
                if (string.IsNullOrEmpty(str2))
                {
                    str3 = string.Format("  ({0}) ", string.Join(" or ", strArray2));
                }
                else
                {
                    str3 = string.Format(" and ({0}) ", string.Join(" or ", strArray2));
                }
            }
            if (!(string.IsNullOrEmpty(str2) && string.IsNullOrEmpty(str3)))
            {
                // AND binds tighter than OR. So with xxdms "A" and xxlbdms "C", a row passes when
                // (xxdm = A and xxlbdm = C) or when it has no joined school (XXDM is NULL). The
                // outer query also sorts by levelnum within each dqdm.
                commandText = string.Format(" select * from ({0}) as result where {1} {2} OR result.XXDM is NULL order by result.dqdm asc,result.levelnum asc ", new object[] { commandText, str2, str3 });
            }
            return (dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, parameters.ToArray()));
        }

        /// <summary>
        /// Returns fixed columns z01 to z11 for xuhao 0 at the chosen level, using the same level
        /// and "00" rules as SelectDataTable. It returns null unless tableName starts with "z2", in
        /// any case. At level 1, the non-"00" branch has no dwdm condition.
        /// </summary>
        public DataTable GetBuChongZiLiao(string tableName, string dqdm, int levelNum, int lsjbdm)
        {
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2"))
            {
                return dataTable;
            }
            string commandText = string.Empty;
            if (levelNum != 4)
            {
                commandText = dqdm == "00" ? string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09,zb.z10,zb.z11 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  zb.xuhao=0 and zb.lsjbdm={1}  ", tableName, lsjbdm) : string.Format("SELECT zb.dqdm, r.dqmc,zb.levelnum,zb.z01,zb.z02,zb.z03,zb.z04,zb.z05,zb.z06,zb.z07,zb.z08,zb.z09,zb.z10,zb.z11 FROM {0} zb join regioninfo r on zb.dqdm=r.dqdm where  (zb.dqdm like CONCAT(@dqdm, '%') ) and zb.xuhao=0 and zb.lsjbdm={1} ", tableName, lsjbdm);
                if (levelNum == 0)
                {
                    commandText = commandText + ((dqdm == "00") ? " and (zb.levelnum=0 or zb.levelnum=-1) " : " and zb.levelnum=0 ");
                }
                else if (levelNum == 1)
                {
                    commandText = commandText + ((dqdm == "00") ? " and ((zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=-1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00')) " : " and ((zb.levelnum=0 or zb.levelnum=1) OR (RIGHT(zb.dqdm, 7) = '0000000' AND SUBSTRING(zb.dqdm, 3, 2) = '00'))");
                }
                else if (levelNum == 2)
                {
                    commandText = commandText + ((dqdm == "00") ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2) ");
                }
                else if (levelNum == 3)
                {
                    commandText = commandText + ((dqdm == "00") ? " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3 or zb.levelnum=-1) " : " and (zb.levelnum=0 or zb.levelnum=1 or zb.levelnum=2 or zb.levelnum=3) ");
                }
                commandText = commandText + " order by zb.dqdm asc";
            }
            else
            {
                // At level 4, as in SelectDataTable, the level 4 rows take their name from
                // schoolinfo and no levelnum filter is added.
                commandText = dqdm == "00" ? string.Format("SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09,z.z10,z.z11 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum ", tableName, lsjbdm) : string.Format("SELECT z.dqdm, if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc, z.levelnum,z.z01,z.z02,z.z03,z.z04,z.z05,z.z06,z.z07,z.z08,z.z09,z.z10,z.z11 FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where (z.dqdm like CONCAT(@dqdm, '%') ) and z.xuhao=0 and z.lsjbdm={1} order by z.dqdm asc,z.levelnum  ", tableName, lsjbdm);
            }
            return (dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) }));
        }

        /// <summary>
        /// Works like SelectDataTableForXZHZ for fixed columns z01 to z11 at xuhao 0. The school
        /// filter is put straight on the s alias here, with no wrapping derived table. It returns
        /// null for an empty dqdmArray or for a tableName that does not start with "z2".
        /// </summary>
        public DataTable GetXZHZBuChongZiLiao(string tableName, string[] dqdmArray, int lsjbdm, string xxdms, string xxlbdms)
        {
            DataTable dataTable = null;
            if (((dqdmArray == null) || (dqdmArray.Length == 0)) || (string.IsNullOrEmpty(tableName) || !tableName.ToLower().StartsWith("z2")))
            {
                return dataTable;
            }
            List<DbParameter> parameters = new List<DbParameter>();
            string commandText = string.Empty;
            if (tableName.ToLower().StartsWith("z2"))
            {
                if (!string.IsNullOrEmpty(xxdms) || !string.IsNullOrEmpty(xxlbdms))
                {
                    // The format ends with an open "( ", which the dqdm OR chain fills and the " )
                    // " further down closes.
                    commandText = string.Format("SELECT z.dqdm,z01,z02,z03,z04,z05,z06,z07,z08,z09,z10,z11,z.levelnum,if(z.levelnum=4,s.xxmc,r.dqmc) as dqmc,s.xxdm,s.xxlbdm FROM ({0} z join regioninfo r on z.dqdm=r.dqdm) left join schoolinfo s on z.dwdm=s.xxdm where z.xuhao=0 and z.lsjbdm={1} and ( ", tableName, lsjbdm);
                }
                else
                {
                    commandText = string.Format("SELECT z.dqdm,r.dqmc,z.levelnum,z01,z02,z03,z04,z05,z06,z07,z08,z09,z10,z11 FROM {0} z join regioninfo r on z.dqdm=r.dqdm where z.xuhao=0 and z.lsjbdm={1} and ( ", tableName, lsjbdm);
                }
            }
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                // Parameter names use distinct prefixes, @dqdm, @xxdm and @xxlbdm, so the three
                // loops can reuse i without name clashes.
                parameters.Add(new MySqlParameter("@dqdm" + i, dqdmArray[i]));
                if (i == 0)
                {
                    // Region codes are always matched exactly here, even when xxdms or xxlbdms are
                    // given.
                    commandText = commandText + string.Format(" z.dqdm=@dqdm{0} ", i);
                }
                else
                {
                    commandText = commandText + string.Format(" or z.dqdm=@dqdm{0} ", i);
                }
            }
            //as in SelectDataTableForXZHZ: the chosen schools (codes, categories) and the rows that are no school's
            string xxdmCondition = string.Empty;
            string xxlbdmCondition = string.Empty;
            if (!string.IsNullOrEmpty(xxdms))
            {
                string[] xxdmArray = xxdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    parameters.Add(new MySqlParameter("@xxdm" + i, xxdmArray[i]));
                    xxdmArray[i] = string.Format(" s.xxdm=@xxdm{0} ", i);
                }
                xxdmCondition = string.Format("  ({0}) ", string.Join(" or ", xxdmArray));
            }
            if (!string.IsNullOrEmpty(xxlbdms))
            {
                string[] xxlbdmArray = xxlbdms.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    parameters.Add(new MySqlParameter("@xxlbdm" + i, xxlbdmArray[i]));
                    xxlbdmArray[i] = string.Format(" s.xxlbdm=@xxlbdm{0} ", i);
                }
                // "and" is written only when the xxdm condition is present. Otherwise the xxlbdm
                // condition starts the clause alone.
                xxlbdmCondition = string.Format(" {0} ({1}) ", string.IsNullOrEmpty(xxdmCondition) ? string.Empty : "and", string.Join(" or ", xxlbdmArray));
            }
            // This closes the parenthesis left open by the SELECT text, so the school condition
            // below applies to the whole dqdm group.
            commandText += " ) ";
            if (!string.IsNullOrEmpty(xxdmCondition) || !string.IsNullOrEmpty(xxlbdmCondition))
            {
                // For example, xxdms "A" gives "and ( ( s.xxdm=@xxdm0 ) OR s.xxdm is NULL)". Rows
                // without a matching school still pass.
                commandText += string.Format(" and ({0} {1} OR s.xxdm is NULL) ", xxdmCondition, xxlbdmCondition);
            }
            commandText += "order by z.dqdm asc,z.levelnum asc";
            return (dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, parameters.ToArray()));
        }

        /// <summary>
        /// Reads every glbflinfo row in the main database and builds one ModelGLBInfo from each row
        /// as the reader moves forward. The using block disposes the reader once the loop ends.
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GetGLBNames()
        {
            ObservableCollection<ModelGLBInfo> onlyobservableArr = new ObservableCollection<ModelGLBInfo>();
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText, null))
            {
                while (reader.Read())
                {
                    onlyobservableArr.Add(new ModelGLBInfo(reader));
                }
            }
            return onlyobservableArr;
        }

        public ObservableCollection<ModelGLBInfo> GetDistinctGLBNames()
        {
            ObservableCollection<ModelGLBInfo> onlyobservableArr = new ObservableCollection<ModelGLBInfo>();
            // Groups by TableName, giving one row per table name, and sorts by ID.
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo group by TableName order by ID";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText, null))
            {
                while (reader.Read())
                {
                    onlyobservableArr.Add(new ModelGLBInfo(reader));
                }
            }
            return onlyobservableArr;
        }

        /// <summary>
        /// Returns the glbzbinfo rows whose biaomings equals tableName, sorted by xuhao. An unknown
        /// name gives an empty collection, not null.
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> SelectIndicators(string tableName)
        {
            ObservableCollection<ModelGLBIndicator> onlyobservableArr = new ObservableCollection<ModelGLBIndicator>();
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".glbzbinfo ";
            commandText += " where biaomings=@tableName order by xuhao ";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@tableName", tableName) }))
            {
                while (reader.Read())
                {
                    onlyobservableArr.Add(new ModelGLBIndicator(reader));
                }
            }
            return onlyobservableArr;
        }

        public ObservableCollection<ModelGLBInfo> SelectGlbHeJiZhuBiao()
        {
            ObservableCollection<ModelGLBInfo> onlyobservableArr = new ObservableCollection<ModelGLBInfo>();
            // Keeps only the glbflinfo rows whose IsZhuBiao is 1.
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where IsZhuBiao=1";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText, null))
            {
                while (reader.Read())
                {
                    onlyobservableArr.Add(new ModelGLBInfo(reader));
                }
            }
            return onlyobservableArr;
        }

        /// <summary>
        /// Returns a model built from the first matching glbflinfo row, or null if no row matches.
        /// Returning from inside the loop still disposes the reader through the using block.
        /// </summary>
        public ModelGLBInfo GetGlbInfo(string tablename)
        {
            string commandText = "SELECT * FROM " + SqlHelper.DBMainName + ".glbflinfo where TableName=@tableName";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, commandText, new DbParameter[] { new MySqlParameter("@tableName", tablename) }))
            {
                while (reader.Read())
                {
                    return new ModelGLBInfo(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads a fixed set of glbflinfo columns into a DataTable without building models, and
        /// passes no parameters.
        /// </summary>
        public DataTable GetTableGLBInfo()
        {
            string commandText = "SELECT ZBBH,TABLENAMEG,biaoti1,biaoti2,biaoti2ex,LSJBDM,TABLENAME FROM " + SqlHelper.DBMainName + ".glbflinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, commandText, null);
        }
    }
}
