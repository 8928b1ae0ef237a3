/*
 * Reports whether a unit has any positive figures in two report tables, j1_2f1 and j1_3f1. The
 * single method escapes the unit code and runs one count query per table through the shared
 * SqlHelper.DataBaseHelper. Each query counts rows whose dwdm equals that code and where at least
 * one listed column is above zero. The two counts are summed, and the method returns whether the
 * sum is positive.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.DataHelper;
using IxvoLia.Unity;
using System.Linq;

namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    /// <summary>
    /// Builds SQL text directly, with the unit code placed inside each query string instead of
    /// being passed as a parameter.
    /// </summary>
    public class MysqlDalJTableData : IDalJTableData
    {

        /// <summary>
        /// True when either table, or both, holds a matching row; NULL column values never satisfy
        /// a &gt;0 test, so they never make a row count.
        /// </summary>
        public bool J1_3f1AndJ1_2f1HaveData(string xxdm)
        {
            // Starts at zero so the second count can be added onto the first.
            int count = 0;
            // Backslashes are doubled first, then single quotes, so the code can sit inside the
            // '{0}' literal; for example a'b\c becomes a''b\\c. A null code skips this step.
            if (xxdm != null) xxdm = xxdm.Replace("\\", "\\\\").Replace("'", "''");
            // The condition ORs many columns, so one positive column is enough for a row to match,
            // while zero or negative values alone leave it uncounted.
            string sql = string.Format("select count(1) from j1_2f1 where dwdm='{0}' and (j_j_bnsr>0 or j_j_zfxzjtr>0 or j_j_kyjf>0 or j_j_ftjczkyjf>0 or j_j_jysyfkyjf>0 or j_j_gbkyjgkyjf>0 or j_j_qsydwkyjf>0 or j_j_qtzfxzjtr>0 or j_j_fzfxzjtr>0 or j_j_qsydwfczkyjf>0 or j_j_xxfczkyjf>0 or j_j_qtfzfxzjtr>0 or j_j_rwskl>0 or j_j_zfxzjrwskl>0 or j_j_fzfzjrwskl>0 or j_j_zrkxl>0 or j_j_zfxzjzrkxl>0 or j_j_fzfxzjzrkxl>0 or j_j_bnzc>0 or j_j_zbgwdwjf>0 or j_j_kyryf>0 or j_j_ywf>0 or j_j_kyjjf>0 or j_j_yqsbf>0 or j_j_tszlf>0 or j_j_glf>0 or j_j_qtbnzc>0 or j_j_ljjzjy>0 or j_zy_zfxzjtr>0 or j_zy_ftjczkyjf>0 or j_zy_gbkyjgkyjf>0 or j_zy_qsydwkyjf>0 or j_zy_qtzfxzjtr>0 or j_zy_zfxzjrwskl>0 or j_zy_zfxzjzrkxl>0 or j_df_zfxzjtr>0 or j_df_ftjczkyjf>0 or j_df_gbkyjgkyjf>0 or j_df_qsydwkyjf>0 or j_df_qtzfxzjtr>0 or j_df_zfxzjrwskl>0 or j_df_zfxzjzrkc>0) ", xxdm);
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);

            // Repeats one list of column suffixes under six prefixes (hj, jysy, kysy, xzgl, hqbz,
            // ltx); the verbatim string lets the condition span several lines.
            string sql3f1 = string.Format(@"select count(1) from j1_3f1 where dwdm='{0}' and (j_hj_syxjfzc>0 or j_hj_gzflzc>0 or j_hj_jbgz>0 or j_hj_jtbt>0 or j_hj_jjjjx>0 or j_hj_shbzjf>0 
or j_hj_dgrhjtbz>0 or j_hj_ltxf>0 or j_hj_zxj>0 or j_hj_sphfwzc>0 or j_hj_bgf>0 or j_hj_sdf>0 or j_hj_wyglf>0 or j_hj_clf>0 
or j_hj_wxwf>0 or j_hj_pxf>0 or j_hj_lwf>0 or j_hj_qtzbxzc>0 or j_hj_fwjzwgj>0 or j_hj_bgsbgz>0 or j_hj_zysbgz>0 or j_hj_dxxs>0 
or j_hj_xxwl>0 or j_hj_gwycgz>0 or j_hj_qtjtgjgz>0 or j_hj_zxgyzcqt>0 or j_hj_tsgz>0 or j_hj_jbjszc>0 or j_hj_jzbxzc>0 
or j_hj_jbqjtzj>0  or j_hj_cbfyhj>0 
or j_jysy_syxjfzc>0 or j_jysy_gzflzc>0 or j_jysy_jbgz>0 or j_jysy_jtbt>0 or j_jysy_jjjjx>0 or j_jysy_shbzjf>0 
or j_jysy_dgrhjtbz>0 or j_jysy_ltxf>0 or j_jysy_zxj>0 or j_jysy_sphfwzc>0 or j_jysy_bgf>0 or j_jysy_sdf>0 or j_jysy_wyglf>0 or j_jysy_clf>0 
or j_jysy_wxwf>0 or j_jysy_pxf>0 or j_jysy_lwf>0 or j_jysy_qtzbxzc>0 or j_jysy_fwjzwgj>0 or j_jysy_bgsbgz>0 or j_jysy_zysbgz>0 or j_jysy_dxxs>0 
or j_jysy_xxwl>0 or j_jysy_gwycgz>0 or j_jysy_qtjtgjgz>0 or j_jysy_zxgyzcqt>0 or j_jysy_tsgz>0 or j_jysy_jbjszc>0 or j_jysy_jzbxzc>0 
or j_jysy_jbqjtzj>0  or j_jysy_cbfyhj>0 
or j_kysy_syxjfzc>0 or j_kysy_gzflzc>0 or j_kysy_jbgz>0 or j_kysy_jtbt>0 or j_kysy_jjjjx>0 or j_kysy_shbzjf>0 
or j_kysy_dgrhjtbz>0 or j_kysy_ltxf>0 or j_kysy_zxj>0 or j_kysy_sphfwzc>0 or j_kysy_bgf>0 or j_kysy_sdf>0 or j_kysy_wyglf>0 or j_kysy_clf>0 
or j_kysy_wxwf>0 or j_kysy_pxf>0 or j_kysy_lwf>0 or j_kysy_qtzbxzc>0 or j_kysy_fwjzwgj>0 or j_kysy_bgsbgz>0 or j_kysy_zysbgz>0 or j_kysy_dxxs>0 
or j_kysy_xxwl>0 or j_kysy_gwycgz>0 or j_kysy_qtjtgjgz>0 or j_kysy_zxgyzcqt>0 or j_kysy_tsgz>0 or j_kysy_jbjszc>0 or j_kysy_jzbxzc>0 
or j_kysy_jbqjtzj>0  or j_kysy_cbfyhj>0 
or j_xzgl_syxjfzc>0 or j_xzgl_gzflzc>0 or j_xzgl_jbgz>0 or j_xzgl_jtbt>0 or j_xzgl_jjjjx>0 or j_xzgl_shbzjf>0 
or j_xzgl_dgrhjtbz>0 or j_xzgl_ltxf>0 or j_xzgl_zxj>0 or j_xzgl_sphfwzc>0 or j_xzgl_bgf>0 or j_xzgl_sdf>0 or j_xzgl_wyglf>0 or j_xzgl_clf>0 
or j_xzgl_wxwf>0 or j_xzgl_pxf>0 or j_xzgl_lwf>0 or j_xzgl_qtzbxzc>0 or j_xzgl_fwjzwgj>0 or j_xzgl_bgsbgz>0 or j_xzgl_zysbgz>0 or j_xzgl_dxxs>0 
or j_xzgl_xxwl>0 or j_xzgl_gwycgz>0 or j_xzgl_qtjtgjgz>0 or j_xzgl_zxgyzcqt>0 or j_xzgl_tsgz>0 or j_xzgl_jbjszc>0 or j_xzgl_jzbxzc>0 
or j_xzgl_jbqjtzj>0  or j_xzgl_cbfyhj>0 
or j_hqbz_syxjfzc>0 or j_hqbz_gzflzc>0 or j_hqbz_jbgz>0 or j_hqbz_jtbt>0 or j_hqbz_jjjjx>0 or j_hqbz_shbzjf>0 
or j_hqbz_dgrhjtbz>0 or j_hqbz_ltxf>0 or j_hqbz_zxj>0 or j_hqbz_sphfwzc>0 or j_hqbz_bgf>0 or j_hqbz_sdf>0 or j_hqbz_wyglf>0 or j_hqbz_clf>0 
or j_hqbz_wxwf>0 or j_hqbz_pxf>0 or j_hqbz_lwf>0 or j_hqbz_qtzbxzc>0 or j_hqbz_fwjzwgj>0 or j_hqbz_bgsbgz>0 or j_hqbz_zysbgz>0 or j_hqbz_dxxs>0 
or j_hqbz_xxwl>0 or j_hqbz_gwycgz>0 or j_hqbz_qtjtgjgz>0 or j_hqbz_zxgyzcqt>0 or j_hqbz_tsgz>0 or j_hqbz_jbjszc>0 or j_hqbz_jzbxzc>0 
or j_hqbz_jbqjtzj>0  or j_hqbz_cbfyhj>0 
or j_ltx_syxjfzc>0 or j_ltx_gzflzc>0 or j_ltx_jbgz>0 or j_ltx_jtbt>0 or j_ltx_jjjjx>0 or j_ltx_shbzjf>0 
or j_ltx_dgrhjtbz>0 or j_ltx_ltxf>0 or j_ltx_zxj>0 or j_ltx_sphfwzc>0 or j_ltx_bgf>0 or j_ltx_sdf>0 or j_ltx_wyglf>0 or j_ltx_clf>0 
or j_ltx_wxwf>0 or j_ltx_pxf>0 or j_ltx_lwf>0 or j_ltx_qtzbxzc>0 or j_ltx_fwjzwgj>0 or j_ltx_bgsbgz>0 or j_ltx_zysbgz>0 or j_ltx_dxxs>0 
or j_ltx_xxwl>0 or j_ltx_gwycgz>0 or j_ltx_qtjtgjgz>0 or j_ltx_zxgyzcqt>0 or j_ltx_tsgz>0 or j_ltx_jbjszc>0 or j_ltx_jzbxzc>0 
or j_ltx_jbqjtzj>0  or j_ltx_cbfyhj>0)", xxdm);
            // Adds instead of replacing, so a match in either table keeps the total above zero.
            count += SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql3f1);

            // Only the sign matters: for example, 0 rows from j1_2f1 plus 2 from j1_3f1 gives 2,
            // so the result is true.
            return count > 0;
        }
    }
}
