/*
 * Groups integer constants used by the formula code: split states, parameter types, run types, and
 * row and column indexes.
 */
namespace Beldevo.Model
{
    /// <summary>
    /// 公式中用到的整数常量
    /// </summary>
    public class FormulaCommenInt
    {
        public const int SplitState1 = 1;
        public const int SplitState2 = 2;
        public const int SplitState3 = 3;
        public const int ParamType1 = 1;
        public const int ParamType2 = 2;
        public const int ParamType3 = 3;
        public const int RunType1 = 1;
        public const int RunType2 = 2;
        /// <summary>
        /// Validate treats this run type specially: it runs once per part, with gjcf from the first
        /// row.
        /// </summary>
        public const int RunType3 = 3;
        public const int RowIndex = 0;
        public const int ColumIndex = 1;
    }
}
