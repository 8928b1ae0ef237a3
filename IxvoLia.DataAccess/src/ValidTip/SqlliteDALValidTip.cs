/*
 * Derives from the MySQL valid-tip data access class and overrides its two batch-check steps so
 * each returns true without touching the database.
 */
using System.Data.Common;

namespace IxvoLia.DataAccess.ValidTip
{
    public class SqlliteDALValidTip : MySqlDALValidTip
    {
        #region 批量处理

        /// <summary>
        /// 当提示内容不等于其他值时，认为是已确认项，此处用确认内容覆盖提示内容，用于批量检测
        /// </summary>
        public override bool CopyTipContentToTemp(string dqdm, string dwdm = "")
        {
            // Ignores dqdm and dwdm.
            return true;
        }
        /// <summary>
        /// 创建提示信息临时表
        /// </summary>
        public override bool CreateVaildTipTemp()
        {
            return true;
        }


        #endregion
    }
}
