/*
 * Runs consistency checks over yearly report tables, linking each report row to a school by
 * matching dwdm to schoolinfo.XXDM and adding the region name DQMC from regioninfo. The count
 * methods return a single number. The list methods build ModelSchoolInfo objects from each reader
 * row, ordered by region code and school code within each query. Every query goes through
 * SqlHelper.DataBaseHelper as fixed SQL text. The fixed-asset check also writes: it recomputes
 * totals in j1_1, j1_7, j2_1 and j2_6 for mismatched schools, re-checks j1_7 and j2_6, and sets
 * State=1 in jtable_data_state for the schools that still fail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using MySql.Data.MySqlClient;

using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using Beldevo.Year_2020_Rep.DataAccess.Xtwh;

namespace XtwhDataAccess
{
    public partial class MySqlDALXtwh : IXtwhDataAccess
    {
        /// <summary>
        /// Counts j2_6 rows, not distinct schools, where either of the two columns is nonzero. It
        /// does not join schoolinfo or regioninfo, so it can exceed the length of
        /// GetJ2_6ErrorSchools when a row has no matching school or region.
        /// </summary>
        public int GetJ2_6ErrorDataCount()
        {
            string sql = "SELECT COUNT(*) FROM j2_6 WHERE j_zmzjs_gdzcjz<>0 OR j_zmzjs_wxzcjz<>0;";
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }
        /// <summary>
        /// 查找j2_6表中数据错误的学校
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> GetJ2_6ErrorSchools()
        {
            ObservableCollection<ModelSchoolInfo> schools = new ObservableCollection<ModelSchoolInfo>();

            // In MySQL, JOIN without its own ON followed by a later ON acts as an inner join on
            // all the listed conditions together. There is no DISTINCT, so a school with three
            // offending j2_6 rows appears three times.
            string sql = "SELECT s.*,r.DQMC FROM j2_6 j JOIN schoolinfo s JOIN regioninfo r on j.dwdm=s.XXDM AND (j.j_zmzjs_gdzcjz<>0 OR j.j_zmzjs_wxzcjz<>0) AND s.DQDM=r.DQDM ORDER BY s.DQDM,s.XXDM;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    // Each object is built from the current reader row, which carries every
                    // schoolinfo column plus DQMC.
                    schools.Add(new ModelSchoolInfo(reader));
                }
            }

            return schools;
        }
        /// <summary>
        /// 获取合并单位数据错误的条目数量，取各表中的最大值
        /// </summary>
        /// <returns></returns>
        public int GetErrorMergedSchoolCount()
        {
            // Receives one count per checked table, ten in all, so the list is never empty when it
            // is read at the end.
            List<int> counts = new List<int>();

            #region 固定资产并平相关表

            // A row counts as a merged-unit error when its school has a non-empty ZXXXXDM that
            // differs from its own XXDM. A NULL ZXXXXDM makes LENGTH NULL, so those schools are
            // excluded. The count is of report rows, so a school with several rows in one table
            // counts several times.
            string sql = "SELECT COUNT(*) FROM j2_1 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_2 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_2f j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_3 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_3f j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_4 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_5 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_6 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM j2_7 j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count);
            sql = "SELECT COUNT(*) FROM jtable_data_state j,schoolinfo s WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            counts.Add(count); 
            #endregion

            // Sorting ascending and taking the last element yields the maximum. For example,
            // counts of 0, 3 and 1 give 3. Because this is a maximum and not a sum or a distinct
            // count, it can be smaller than GetErrorMergedSchools: school A found only in j2_1 and
            // school B only in j2_2 give 1 here but two schools there.
            counts.Sort();
            return counts[counts.Count-1];
        }

        /// <summary>
        /// 获取合并单位数据错误的学校,多张表中相同的只统计一次
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> GetErrorMergedSchools()
        {
            ObservableCollection<ModelSchoolInfo> recordsResult = new ObservableCollection<ModelSchoolInfo>();

            #region 固定资产并平相关表
            // Rows from j2_1 are added without the XXDM check used for later tables. As a result,
            // a school with several j2_1 rows appears more than once. Unlike the count queries,
            // this one also requires a matching regioninfo row.
            string sql = "SELECT s.*,r.DQMC FROM j2_1 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    recordsResult.Add(new ModelSchoolInfo(reader));
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_2 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    // Keeps only the first occurrence of each school code across tables. Any scans
                    // the whole collection for every row read, so the cost grows with the square
                    // of the result size.
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        // The result follows table order first and sorted order only within each
                        // table, so the collection as a whole is not sorted by region or school.
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_2f j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_3 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_3f j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_4 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_5 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_6 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            sql = "SELECT s.*,r.DQMC FROM j2_7 j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }
            // jtable_data_state is checked the same way as the report tables, so a merged unit
            // that only has a state row is still reported.
            sql = "SELECT s.*,r.DQMC FROM jtable_data_state j,schoolinfo s,regioninfo r WHERE LENGTH(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(reader);
                    if (!recordsResult.Any(item=>item.XXDM==school.XXDM))
                    {
                        recordsResult.Add(school);
                    }
                }
            }

            #endregion

            return recordsResult;
        }
        /// <summary>
        /// 查询固定资产（万元）不平的学校
        /// 04.22更改：校验关系变更为以j1_7[固定资产（万元）分类表]表为准
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelSchoolInfo> SelectGuDingZiChanBuPingSchool()
        {
            // Filled only by the second query further down. Schools flagged only by the first
            // query are repaired but not returned.
            ObservableCollection<ModelSchoolInfo> schools = new ObservableCollection<ModelSchoolInfo>();

            //分解步骤
            //第一步：查询出不平符合条件的所有单位代码
            //第二步：更新j1_1表中固定资产（万元）金额合计值与总计值
            //第三步：更新j1_7表中，符合条件的单位数据的固定资产（万元）金额合计值与总计值
            //第四步：更新j2_1表中，符合条件的单位数据的固定资产（万元）金额合计值与总计值
            //第五步：更新j2_6表中，符合条件的单位数据的固定资产（万元）金额合计值与总计值
            string sql = @"SELECT result.* FROM(
SELECT
	s.*, r.DQMC
FROM
	j1_1 jFirst
JOIN j1_7 jSec ON jFirst.dwdm = jSec.dwdm
AND jFirst.xxlbdm = jSec.xxlbdm
AND jFirst.zxxcfxxlb = jSec.zxxcfxxlb
AND ((jFirst.j_sl_fwhgzwyz+jFirst.j_sl_tysbyz+jFirst.j_sl_zysbyz+jFirst.j_sl_wwhclpyz+jFirst.j_sl_tsdayz+jFirst.j_sl_jjdzwyz) <> jSec.j_hj_gdzcyz OR (jFirst.j_sl_fwhgzwzj+jFirst.j_sl_tysbzj+jFirst.j_sl_zysbzj+jFirst.j_sl_jjyjzj)<>jSec.j_hj_gdzcljzj)
JOIN schoolinfo s ON jFirst.dwdm = s.XXDM
JOIN regioninfo r ON s.DQDM = r.DQDM 
UNION
SELECT
	s.*, r.DQMC
FROM
	j2_1 jFirst
JOIN j2_6 jSec ON jFirst.dwdm = jSec.dwdm
AND jFirst.xxlbdm = jSec.xxlbdm
AND jFirst.zxxcfxxlb = jSec.zxxcfxxlb
AND ((jFirst.j_sl_fwhgzwyz+jFirst.j_sl_tysbyz+jFirst.j_sl_zysbyz+jFirst.j_sl_wwhclpyz+jFirst.j_sl_tsdayz+jFirst.j_sl_jjdzwyz) <> jSec.j_hj_gdzcyz OR (jFirst.j_sl_fwhgzwzj+jFirst.j_sl_tysbzj+jFirst.j_sl_zysbzj+jFirst.j_sl_jjyjzj)<>jSec.j_hj_gdzcljzj)
JOIN schoolinfo s ON jFirst.dwdm = s.XXDM
JOIN regioninfo r ON s.DQDM = r.DQDM 
) result ORDER BY DQDM,XXDM;
";
            // The first query flags a school when, for the same dwdm, xxlbdm and zxxcfxxlb, the
            // six yz components of j1_1 do not sum to j1_7.j_hj_gdzcyz, or the four zj components
            // do not sum to j1_7.j_hj_gdzcljzj. The same test is applied to j2_1 against j2_6. For
            // example, components summing to 120 against a stored total of 118 flag the school.
            // UNION drops identical rows.
            List<string> dwdms = new List<string>();
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    ModelSchoolInfo item = new ModelSchoolInfo(reader);
                    // Each code is escaped and wrapped in single quotes so it can be placed inside
                    // an IN list. A null code becomes an empty quoted string.
                    dwdms.Add(string.Format("'{0}'", MySqlHelper.EscapeString(item.XXDM ?? string.Empty)));
                }
            }
            //实际更新固定资产的值
            if (dwdms.Count > 0)
            {
                // Two codes A1 and B2 become 'A1','B2' and are substituted into every {0} below.
                string dwdmString = string.Join(",", dwdms.ToArray());
                StringBuilder sbUpdatedSql = new StringBuilder();
                // Rewrites j1_1's own total columns from its components for every row of each
                // flagged school, whatever its xxlbdm.
                sbUpdatedSql.AppendFormat(
@"UPDATE j1_1
SET j_sl_nmgdzcyz = (
	j_sl_fwhgzwyz + j_sl_tysbyz + j_sl_zysbyz + j_sl_wwhclpyz + j_sl_tsdayz + j_sl_jjdzwyz
),
 j_sl_gdzcljzj = (
	j_sl_fwhgzwzj + j_sl_tysbzj + j_sl_zysbzj + j_sl_jjyjzj
)
WHERE
	dwdm IN ({0});", dwdmString);
                // Copies the same component sums from j1_1 into the matching j1_7 totals. It reads
                // the components, not the totals written by the previous statement, so these two
                // statements do not depend on each other's order.
                sbUpdatedSql.AppendFormat(
@"UPDATE j1_1 jf,
 j1_7 js
SET js.j_hj_gdzcyz = (
	jf.j_sl_fwhgzwyz + jf.j_sl_tysbyz + jf.j_sl_zysbyz + jf.j_sl_wwhclpyz + jf.j_sl_tsdayz + jf.j_sl_jjdzwyz
),
 js.j_hj_gdzcljzj = (
	jf.j_sl_fwhgzwzj + jf.j_sl_tysbzj + jf.j_sl_zysbzj + jf.j_sl_jjyjzj
)
WHERE
	jf.dwdm = js.dwdm
AND jf.xxlbdm=js.xxlbdm
AND jf.zxxcfxxlb = js.zxxcfxxlb
AND jf.dwdm IN ({0});", dwdmString);

                // Applies the j1_1 total recomputation to j2_1. A school flagged only by the j1
                // pair still has its j2 rows rewritten, because the IN list is shared.
                sbUpdatedSql.AppendFormat(
@"UPDATE j2_1
SET j_sl_nmgdzcyz = (
	j_sl_fwhgzwyz + j_sl_tysbyz + j_sl_zysbyz + j_sl_wwhclpyz + j_sl_tsdayz + j_sl_jjdzwyz
),
 j_sl_gdzcljzj = (
	j_sl_fwhgzwzj + j_sl_tysbzj + j_sl_zysbzj + j_sl_jjyjzj
)
WHERE
	dwdm IN ({0});", dwdmString);
                // Copies j2_1 component sums into the matching j2_6 totals, joined on the same
                // three keys as the first query.
                sbUpdatedSql.AppendFormat(
@"UPDATE j2_1 jf,
 j2_6 js
SET js.j_hj_gdzcyz = (
	jf.j_sl_fwhgzwyz + jf.j_sl_tysbyz + jf.j_sl_zysbyz + jf.j_sl_wwhclpyz + jf.j_sl_tsdayz + jf.j_sl_jjdzwyz
),
 js.j_hj_gdzcljzj = (
	jf.j_sl_fwhgzwzj + jf.j_sl_tysbzj + jf.j_sl_zysbzj + jf.j_sl_jjyjzj
)
WHERE
	jf.dwdm = js.dwdm
AND jf.xxlbdm=js.xxlbdm
AND jf.zxxcfxxlb = js.zxxcfxxlb
AND jf.dwdm IN ({0});", dwdmString);
                // All four UPDATE statements are sent as one concatenated string in a single call.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sbUpdatedSql.ToString());
            }
            // The second query runs after the updates, so it checks the freshly written hj totals
            // against the four category columns zy, xz, czcj and qt in j1_7 and j2_6. For example,
            // a total rewritten to 120 with categories summing to 118 is still flagged.
            sql = @"SELECT result.* FROM(
SELECT
	s.*, r.DQMC
FROM
	j1_7 j
JOIN schoolinfo s ON j.dwdm = s.XXDM AND ((j_zy_gdzcyz+j_xz_gdzcyz+j_czcj_gdzcyz+j_qt_gdzcyz<>j_hj_gdzcyz) OR (j_zy_gdzcljzj+j_xz_gdzcljzj+j_czcj_gdzcljzj+j_qt_gdzcljzj<>j_hj_gdzcljzj))
JOIN regioninfo r ON s.DQDM = r.DQDM 
UNION
SELECT
	s.*, r.DQMC
FROM
	j2_6 j
JOIN schoolinfo s ON j.dwdm = s.XXDM AND ((j_zy_gdzcyz+j_xz_gdzcyz+j_czcj_gdzcyz+j_qt_gdzcyz<>j_hj_gdzcyz) OR (j_zy_gdzcljzj+j_xz_gdzcljzj+j_czcj_gdzcljzj+j_qt_gdzcljzj<>j_hj_gdzcljzj))
JOIN regioninfo r ON s.DQDM = r.DQDM 
) result ORDER BY DQDM,XXDM;";
            {
                List<string> dwdmsSql = new List<string>();
                using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
                {
                    while (reader.Read())
                    {
                        ModelSchoolInfo item = new ModelSchoolInfo(reader);

                        // Every school returned here is also added to the state update below, so
                        // the returned list and the marked schools match.
                        schools.Add(item);

                        dwdmsSql.Add(string.Format("'{0}'", MySqlHelper.EscapeString(item.XXDM ?? string.Empty)));
                    }
                }
                if (dwdmsSql.Count > 0)
                {
                    // Only the flagged schools get State=1. Schools that now pass are not reset,
                    // so a value set by an earlier run stays in place.
                    sql = string.Format("UPDATE jtable_data_state SET State=1 WHERE DWDM in ({0});",
                        string.Join(",", dwdmsSql.ToArray()));

                    SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
                }
                // Returns the flagged schools from the second query, ordered by DQDM and then
                // XXDM, with identical rows removed by UNION.
                return schools;
            }
        }
    }
}
