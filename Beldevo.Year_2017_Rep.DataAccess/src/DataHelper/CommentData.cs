/*
 * Holds one shared, writable command timeout of 86400 seconds (one day), which the MySQL helper
 * assigns to every command it prepares.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Beldevo.Model._2015;

namespace Beldevo.Year_2017_Rep.DataAccess.DataHelper
{
    public class CommentData
    {
        public CommentData()
        {
        }

        /// <summary>
        /// 批注操作命令超时处理时间
        /// </summary>
        public static int CommandTimeout = 24 * 60 * 60;
    }
}
