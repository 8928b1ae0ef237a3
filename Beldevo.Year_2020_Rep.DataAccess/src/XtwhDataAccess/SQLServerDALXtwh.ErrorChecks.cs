/*
 * Runs data-quality checks on report tables that are keyed by the unit code dwdm, sending fixed
 * SQL text through SqlHelper.DataBaseHelper. The count methods return one scalar each. The list
 * methods read rows from a DbDataReader into ModelSchoolInfo objects, joined with the region name
 * DQMC from regioninfo. The merged-school pair applies one filter to ten tables, one query per
 * table. SelectGuDingZiChanBuPingSchool both reads and writes: it rewrites fixed-asset totals for
 * mismatched schools, then flags schools whose components still disagree in jtable_data_state, so
 * each call changes stored data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using IxvoLia.Model;
using IxvoLia.DataAccess;
using Beldevo.Year_2020_Rep.DataAccess.Xtwh;

namespace XtwhDataAccess
{
    public partial class SQLServerDALXtwh : IXtwhDataAccess
    {
        /// <summary>
        /// 获取有国有资产价值但账面价值为0的数据条数
        /// </summary>
        public int GetJ2_6ErrorDataCount()
        {
            // A row counts when either comparison is true; it drops out when both columns are
            // zero, both are NULL, or one is zero and the other NULL, because a comparison with
            // NULL is not true in SQL.
            string select = @"SELECT COUNT(*) FROM j2_6 WHERE j_zmzjs_gdzcjz<>0 OR j_zmzjs_wxzcjz<>0;";
            // COUNT(*) always returns one row, so the scalar is 0 rather than missing when nothing
            // matches.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
        }

        /// <summary>
        /// 获取有国有资产价值但账面价值为0的学校
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> GetJ2_6ErrorSchools()
        {
            ObservableCollection<ModelSchoolInfo> schools = new ObservableCollection<ModelSchoolInfo>();
            // The filter sits in the inner join's ON clause, which keeps the same rows a WHERE
            // would. A school appears once per matching j2_6 row, and a school whose DQDM has no
            // regioninfo row is dropped.
            string select = @"SELECT s.*,r.DQMC FROM j2_6 j JOIN schoolinfo s on j.dwdm=s.XXDM AND (j.j_zmzjs_gdzcjz<>0 OR j.j_zmzjs_wxzcjz<>0) JOIN regioninfo r ON s.DQDM=r.DQDM ORDER BY s.DQDM,s.XXDM;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                // Each row becomes one ModelSchoolInfo built from the reader's current row; the
                // reader is disposed when the using block ends, before the collection is returned.
                while (dr.Read())
                {
                    schools.Add(new ModelSchoolInfo(dr));
                }
            }

            return schools;
        }

        /// <summary>
        /// Applies one filter to ten tables and returns the largest single-table count, not their
        /// sum and not a count of distinct schools.
        /// </summary>
        public int GetErrorMergedSchoolCount()
        {
            List<int> counts = new List<int>();
            // A school matches when ZXXXXDM has a length above zero and differs from its own XXDM.
            // LEN ignores trailing spaces and returns NULL for NULL, so blank and NULL codes both
            // fail. Each table row whose dwdm equals a matching XXDM adds one, so several rows for
            // one school count several times.
            string select = @"SELECT COUNT(*) FROM j2_1 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count1 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count1);
            select = @"SELECT COUNT(*) FROM j2_2 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count2 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count2);
            select = @"SELECT COUNT(*) FROM j2_2f j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count3 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count3);
            select = @"SELECT COUNT(*) FROM j2_3 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count4 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count4);
            select = @"SELECT COUNT(*) FROM j2_3f j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count5 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count5);
            select = @"SELECT COUNT(*) FROM j2_4 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count6 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count6);
            select = @"SELECT COUNT(*) FROM j2_5 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count7 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count7);
            select = @"SELECT COUNT(*) FROM j2_6 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count8 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count8);
            select = @"SELECT COUNT(*) FROM j2_7 j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count9 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count9);
            select = @"SELECT COUNT(*) FROM jtable_data_state j,schoolinfo s WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM;";
            int count10 = SqlHelper.DataBaseHelper.ExecuteScalar<int>(select);
            counts.Add(count10);
            // An ascending sort puts the maximum last, and with exactly ten entries index 9 is
            // that maximum. Example: if j2_1 gives 3, jtable_data_state gives 7 and every other
            // table gives less than 7, the result is 7.
            counts.Sort();
            return counts[9];
        }

        /// <summary>
        /// Collects schools from the same ten tables and with the same filter as
        /// GetErrorMergedSchoolCount. From the second table onward it keeps one entry per XXDM.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> GetErrorMergedSchools()
        {
            ObservableCollection<ModelSchoolInfo> schools = new ObservableCollection<ModelSchoolInfo>();
            // Rows from j2_1 are added without the XXDM test, so this first pass keeps one entry
            // per matching j2_1 row.
            string select = @"SELECT s.*,r.DQMC FROM j2_1 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    schools.Add(new ModelSchoolInfo(dr));
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_2 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    // A linear scan over the schools gathered so far. The first table in which a
                    // school appears decides its position, so DQDM, XXDM order holds only within
                    // each table's batch. Example: a school found only in j2_7 comes after every
                    // school taken from j2_1 to j2_6, whatever its DQDM.
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_2f j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_3 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_3f j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_4 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_5 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_6 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            select = @"SELECT s.*,r.DQMC FROM j2_7 j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            // jtable_data_state is checked last, so schools that appear only there are still
            // included.
            select = @"SELECT s.*,r.DQMC FROM jtable_data_state j,schoolinfo s,regioninfo r WHERE LEN(s.ZXXXXDM)>0 AND s.XXDM<>s.ZXXXXDM AND j.dwdm=s.XXDM AND s.DQDM=r.DQDM order by s.dqdm,s.xxdm;";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    if (!schools.Any(item => item.XXDM == school.XXDM))
                    {
                        schools.Add(school);
                    }
                }
            }
            // Empty when no table has a matching row.
            return schools;
        }

        /// <summary>
        /// 查找固定资产不平(一张有固定资产总计，一张有固定资产里面的项，他们之间价值不等).
        /// 需同时在填表状态表中将该数据项标记为未填状态.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectGuDingZiChanBuPingSchool()
        {
            // Only schools from the second check, which runs after the updates, are added to this
            // collection.
            ObservableCollection<ModelSchoolInfo> schools = new ObservableCollection<ModelSchoolInfo>();
            // Pairs j1_1 with j1_7 and j2_1 with j2_6 on dwdm, xxlbdm and zxxcfxxlb. A school is
            // kept when its six j_sl_*yz columns do not sum to j_hj_gdzcyz, or its four j_sl_*zj
            // columns do not sum to j_hj_gdzcljzj. UNION removes duplicate rows across the two
            // pairs. A NULL in any summed column makes the sum NULL, so the comparison is not true
            // and that row is not matched.
            string select = @"SELECT result.* FROM(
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
            List<String> datasSchoolCode = new List<string>();
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    // Wraps each XXDM in single quotes and doubles any quote inside it, so the
                    // code can be placed in an IN list; a NULL code becomes ''. Example: A'1
                    // becomes 'A''1'.
                    datasSchoolCode.Add(String.Format("'{0}'", (school.XXDM ?? string.Empty).Replace("'", "''")));
                }
            }
            // With no mismatches the whole update batch is skipped, since an empty IN () list is
            // not valid SQL.
            if (datasSchoolCode.Count > 0)
            {
                // Gives a comma-joined list such as 'A1','B2', reused by all four statements.
                string schoolspan = string.Join(",", datasSchoolCode.ToArray());
                StringBuilder sb = new StringBuilder();
                // Recomputes j_sl_nmgdzcyz and j_sl_gdzcljzj in j1_1 from their component columns
                // for each listed school.
                sb.AppendFormat(@"UPDATE j1_1
SET j_sl_nmgdzcyz = (
	j_sl_fwhgzwyz + j_sl_tysbyz + j_sl_zysbyz + j_sl_wwhclpyz + j_sl_tsdayz + j_sl_jjdzwyz
),
 j_sl_gdzcljzj = (
	j_sl_fwhgzwzj + j_sl_tysbzj + j_sl_zysbzj + j_sl_jjyjzj
)
WHERE
	dwdm IN ({0});", schoolspan);

                // Writes the j1_1 component sums into the j1_7 totals through an update-with-join
                // on the same three keys the check used, so j1_7 rows without a j1_1 partner are
                // left as they are.
                sb.AppendFormat(@"UPDATE j1_7
SET j1_7.j_hj_gdzcyz = (
	j1_1.j_sl_fwhgzwyz + j1_1.j_sl_tysbyz + j1_1.j_sl_zysbyz + j1_1.j_sl_wwhclpyz + j1_1.j_sl_tsdayz + j1_1.j_sl_jjdzwyz
),
 j1_7.j_hj_gdzcljzj = (
	j1_1.j_sl_fwhgzwzj + j1_1.j_sl_tysbzj + j1_1.j_sl_zysbzj + j1_1.j_sl_jjyjzj
)
FROM
	j1_1,
	j1_7
WHERE
	j1_1.dwdm = j1_7.dwdm
AND j1_1.xxlbdm = j1_7.xxlbdm
AND j1_1.zxxcfxxlb = j1_7.zxxcfxxlb
AND j1_7.dwdm IN ({0});", schoolspan);

                sb.AppendFormat(@"UPDATE j2_1
SET j_sl_nmgdzcyz = (
	j_sl_fwhgzwyz + j_sl_tysbyz + j_sl_zysbyz + j_sl_wwhclpyz + j_sl_tsdayz + j_sl_jjdzwyz
),
 j_sl_gdzcljzj = (
	j_sl_fwhgzwzj + j_sl_tysbzj + j_sl_zysbzj + j_sl_jjyjzj
)
WHERE
	dwdm IN ({0});", schoolspan);

                // The same step for j2_6, using j2_1 as the source of the sums.
                sb.AppendFormat(@"UPDATE j2_6
SET j2_6.j_hj_gdzcyz = (
	j2_1.j_sl_fwhgzwyz + j2_1.j_sl_tysbyz + j2_1.j_sl_zysbyz + j2_1.j_sl_wwhclpyz + j2_1.j_sl_tsdayz + j2_1.j_sl_jjdzwyz
),
 j2_6.j_hj_gdzcljzj = (
	j2_1.j_sl_fwhgzwzj + j2_1.j_sl_tysbzj + j2_1.j_sl_zysbzj + j2_1.j_sl_jjyjzj
)
FROM
	j2_1,
	j2_6
WHERE
	j2_1.dwdm = j2_6.dwdm
AND j2_1.xxlbdm = j2_6.xxlbdm
AND j2_1.zxxcfxxlb = j2_6.zxxcfxxlb
AND j2_6.dwdm IN ({0});", schoolspan);

                // All four statements are sent as one batch text in one ExecuteNonQuery call. They
                // run in order, so each j1_7 or j2_6 update reads its partner table after that
                // table's own update.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sb.ToString());
            }

            // Runs after the batch, so it sees the totals rewritten above. It flags rows of j1_7
            // or j2_6 where the j_zy, j_xz, j_czcj and j_qt columns do not add up to j_hj_gdzcyz
            // or to j_hj_gdzcljzj.
            select = @"SELECT result.* FROM(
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

            List<String> dataSchoolCodes = new List<string>();
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, select, null))
            {
                while (dr.Read())
                {
                    ModelSchoolInfo school = new ModelSchoolInfo(dr);
                    // Each flagged school is both returned and queued for the state update.
                    schools.Add(school);
                    dataSchoolCodes.Add(string.Format("'{0}'", (school.XXDM ?? string.Empty).Replace("'", "''")));
                }
            }

            // Skipped when nothing was flagged, for the same empty IN list reason as above.
            if (dataSchoolCodes.Count > 0)
            {
                // Sets State=1 on each jtable_data_state row whose DWDM is one of the flagged
                // codes.
                select = string.Format("UPDATE jtable_data_state SET State=1 WHERE DWDM in ({0});", string.Join(",", dataSchoolCodes.ToArray()));
                SqlHelper.DataBaseHelper.ExecuteNonQuery(select);
            }

            // Holds only the schools from the second check, in DQDM, XXDM order; empty when that
            // check finds none.
            return schools;
        }
    }
}
