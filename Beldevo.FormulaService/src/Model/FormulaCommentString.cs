/*
 * Holds the strings used when building formula expressions: a three-part cell name format,
 * reserved words, the join characters, and lists of code fields and expression tokens.
 */
namespace Beldevo.Model
{
    /// <summary>
    /// 公式中带的字符串
    /// </summary>
    public class FormulaCommentString
    {
        /// <summary>
        /// 为每个单元格定义个名称
        /// </summary>
        public static string CellNameFormat = "{0}_{1}_{2}";
        /// <summary>
        /// 表达式保留字
        /// </summary>
        public static string All = "all";
        /// <summary>
        /// 表达式保留字
        /// </summary>
        public static string J = "j";
        /// <summary>
        /// 表达式保留字
        /// </summary>
        public static string Sourcelsgxdm = "sourcelsgxdm";

        /// <summary>
        /// Separates database table names in a joined string.
        /// </summary>
        public static char DbTableNameJionStr = '&';

        /// <summary>
        /// Separates cell fields in a joined string.
        /// </summary>
        public static char CELLFieldJionStr = ',';
        /// <summary>
        ///把DM转换到表达式
        /// </summary>
        public static string[] ExpressionDmStr
        {
            // Each read returns a new array, so changes by one caller do not affect later reads.
            get
            {
                return new string[] { "dwdm", "dqdm", "lsgxdm", "xxlbdm", "cxfldm" };
            }
        }

        /// <summary>
        /// 表达式保留字
        /// </summary>
        public static string[] ExpressionStr
        {
            get
            {
                // The list mixes operators, keywords and function names written with empty
                // parentheses.
                return new string[] { "if", "then", "else", " +", "-", "*", "/", ">", "<", ">=", "<=", "==", "!=", "(", ")", "{", "}", "&&", "||", "max()", "min()", "subs()", "compare()" };
            }
        }
    }
}
