using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IxvoLia.Model;

namespace Beldevo.DataAccess.JTableDataState
{
    /// <summary>
    /// SqlServer 数据库访问类：单位（学校或地区）业务数据统计情况(业务单位状态数据)
    /// </summary>
    public class SqlServerDALJTableDataState : MySqlDALJTableDataState
    {
        /// <summary>
        /// SQL Server has no ON DUPLICATE KEY UPDATE: one batch updates the unit's row when its DWDM
        /// exists, else inserts it, with the values bound as parameters (null text as ''; the sbyte
        /// codes as short, since SqlClient takes no sbyte).
        /// </summary>
        public override bool AddOrUpdate(DbTransaction trans, ModelJTableDataState item)
        {
            string sql = @"if exists(select * from jtable_data_state where DWDM=@DWDM)
update jtable_data_state set DWOption = @DWOption, State = @State, DataValid =@DataValid, NullDescription = @NullDescription, ZXXCFMode = @ZXXCFMode, ZXXCFExtend = @ZXXCFExtend, TBR = @TBR, FZR = @FZR, TEL = @TEL, UpdateTime = @UpdateTime , DQDM=@DQDM where DWDM=@DWDM
else
INSERT INTO jtable_data_state (DWDM, DWOption, State, DataValid, NullDescription, ZXXCFMode, ZXXCFExtend, TBR, FZR, TEL, UpdateTime,DQDM) 
VALUES (@DWDM, @DWOption, @State, @DataValid, @NullDescription, @ZXXCFMode, @ZXXCFExtend, @TBR, @FZR, @TEL, @UpdateTime,@DQDM)";
            DbParameter[] parameters =
            {
                new SqlParameter("@DWOption", (short)item.DWOption),
                new SqlParameter("@State", (short)item.State),
                new SqlParameter("@DataValid", (short)item.DataValid),
                new SqlParameter("@NullDescription", (object)item.NullDescription ?? string.Empty),
                new SqlParameter("@ZXXCFMode", (short)item.ZXXCFMode),
                new SqlParameter("@ZXXCFExtend", (object)item.ZXXCFExtend ?? string.Empty),
                new SqlParameter("@TBR", (object)item.TBR ?? string.Empty),
                new SqlParameter("@FZR", (object)item.FZR ?? string.Empty),
                new SqlParameter("@TEL", (object)item.TEL ?? string.Empty),
                new SqlParameter("@UpdateTime", item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@DWDM", (object)item.DWDM ?? string.Empty),
                new SqlParameter("@DQDM", (object)item.DQDM ?? string.Empty)
            };
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parameters) > 0;
        }
    }
}
