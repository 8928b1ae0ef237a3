/*
 * Shared constants and helpers for formula handling: integer codes for split state, parameter type
 * and run type, string lists of code columns and expression tokens, a C# source template, and a
 * holder for a method loaded by reflection. Generated source is built in three parts:
 * TemplateStrStart opens the namespace and the class, the caller's formula methods go in the
 * middle, and TemplateStrEnd adds helper functions and closes both braces. The helper names in
 * TemplateStrEnd (max, min, abs, subs, compare, at, isletter) are the functions a generated
 * formula method can call. ModelFormulaCSRun pairs a loaded method with a delegate for invoking
 * it.
 */
using System;

namespace Beldevo.Model
{
    /// <summary>
    /// Integer codes stored in ModelFormulaItem.SplitState and RunType and in
    /// ModelParamMapColumn.ParamType; ModelFormulaItem.RemoveNumStrParam drops every parameter
    /// whose ParamType equals ParamType3. RowIndex and ColumIndex are positions inside a
    /// two-element ArrayList, with the row at 0 and the column at 1.
    /// </summary>
    public class FormulaCommenInt
    {
        #region 参见 ModelFormulaItem SplitState
        /// <summary>
        /// 1：拆分成一个；
        /// </summary>
        public const int SplitState1 = 1;
        /// <summary>
        /// 2：一有拆分成；
        /// </summary>
        public const int SplitState2 = 2;
        /// <summary>
        /// 3：手工拆分成
        /// </summary>
        public const int SplitState3 = 3;
        #endregion

        #region 参见 ModelParamMapColumn ParamType
        /// <summary>
        ///  1：公式参数
        /// </summary>
        public const int ParamType1 = 1;
        /// <summary>
        /// 2： 2：采集项
        /// </summary>
        public const int ParamType2 = 2;
        /// <summary>
        /// 3：字符常量
        /// </summary>
        public const int ParamType3 = 3;
        #endregion

        #region 参见ModelFormulaItem RunType
        /// <summary>
        /// 1：估算公式
        /// </summary>
        public const int RunType1 = 1;
        /// <summary>
        /// 2：统计公式
        /// </summary>
        public const int RunType2 = 2;
        /// <summary>
        /// 3：筛选公式
        /// </summary>
        public const int RunType3 = 3;
        #endregion

        #region ArrayList行索引列索引
        /// <summary>
        /// ArrayList 的 行号索引
        /// </summary>
        public const int RowIndex = 0;

        /// <summary>
        /// ArrayList  的列号索引
        /// </summary>
        public const int ColumIndex = 1;
        #endregion
    }

    /// <summary>
    /// 公式常用字典
    /// </summary>
    public class FormulaCommentString
    {
        /// <summary>
        /// Each get builds a new array, so a caller that edits the returned array does not change
        /// what the next caller receives.
        /// </summary>
        public static string[] ExpressionDmStr
        {
            get
            {
                return new string[] { "dwdm", "dqdm", "lsgxdm", "xxlbdm", "cxfldm" };
            }
        }
        public static string[] ExpressionStr
        {
            get
            {
                // Entries ending in "()" match helpers defined in TemplateStrEnd, while abs and at
                // are defined there but are not listed here. A new array is built on every get.
                return new string[] { "if", "then", "else", " +", "-", "*", "/", ">", "<", ">=", "<=", "==", "!=", "(", ")", "{", "}", "&&", "||", "max()", "min()", "subs()", "compare()", "isletter()" };
            }
        }

        /// <summary>
        /// 单元格名称字符串格式化
        /// </summary>
        public static string CellNameFormat = "{0}_{1}_{2}";

        public static string All = "all";

        public static string J = "j";

        public static string Sourcelsgxdm = "sourcelsgxdm";
        public static string Sourcedqdm = "sourcedqdm";

        //数据表字符串之间的拼接
        public static char DbTableNameJionStr = '&';
        //单元格之间字段的拼接
        public static char CELLFieldJionStr = ',';
    }

    #region 公式动态生成cs文件 C#字符串常量
    /// <summary>
    /// TemplateStrEnd's helpers handle empty input as follows: max and min return 0 for an empty
    /// array; compare("a","a","b","a") counts two matches and returns "2"; isletter takes a 1-based
    /// index and returns "1" only for an ASCII letter A–Z or a–z, otherwise "0". The generated
    /// class derives from MarshalByRefObject, so an instance can be called through a proxy from
    /// another AppDomain.
    /// </summary>
    public class FormulaCSTemplate
    {
        /// <summary>
        /// cs文件ID转换
        /// </summary>
        /// <param name="FormulaID"></param>
        /// <returns></returns>
        public static string GetMethodName(string FormulaID, string ModelFormulaItemStrID = null)
        {
            // A null or empty item ID gives the plain form: ("12") and ("12", "") both give
            // "Formula12", and ("12", "_a") gives "Formula12_a". A null FormulaID throws at
            // ToString.
            if (string.IsNullOrEmpty(ModelFormulaItemStrID))
            {
                return "Formula" + FormulaID.ToString();
            }
            else
            {
                return "Formula" + FormulaID.ToString() + ModelFormulaItemStrID;
            }
        }

        /// <summary>
        /// Same 1-based substring rule as the subs helper inside TemplateStrEnd; input that is out
        /// of range gives an empty string rather than an exception.
        /// </summary>
        private string subs(string str, int start, int length)
        {
            string result = string.Empty;
            // Both length checks must hold. For subs("abcdef", 2, 3): 6 >= 2 and 6 >= 4, so
            // Substring(1, 3) returns "bcd". For subs("abc", 3, 2): 3 >= 4 fails, so the result is
            // "".
            if (str != null && str.Length >= start && str.Length >= start + length - 1)
            {
                result = str.Substring(start - 1, length);
            }
            return result;
        }

        /// <summary>
        /// Dll的名称
        /// </summary>
        public static string DllFileName = "IxvoLia.Run.FormulaCSRun.dll";
        /// <summary>
        /// CS文件名称
        /// </summary>
        public static string CsFileName = "IxvoLia.Run.FormulaCSRun.cs";
        /// <summary>
        /// 公式文件头部
        /// </summary>
        public static string TemplateStrStart = @"
using System;
using System.Collections.Generic;
using System.Text;

namespace IxvoLia.Run
{
    public class FormulaCSRun : MarshalByRefObject
    {";
        /// <summary>
        /// 公式文件尾部
        /// </summary>
        public static string TemplateStrEnd = @"
        private double max(params double[] nums)
        {
            double result = 0;
            if (nums != null && nums.Length > 0)
            {
                result = nums[0];
            }
            foreach (var item in nums)
            {
                if (item > result)
                {
                    result = item;
                }
            }
            return result;
        }

        private double abs(double num)
        {
            double result = 0;
            result = Math.Abs(num);
            return result;
        }

        private double min(params double[] nums)
        {
            double result = 0;
            if (nums != null && nums.Length > 0)
            {
                result = nums[0];
            }
            foreach (var item in nums)
            {
                if (item < result)
                {
                    result = item;
                }
            }
            return result;
        }
        private long max(params long[] nums)
        {
            long result = 0;
            if (nums != null && nums.Length > 0)
            {
                result = nums[0];
            }
            foreach (var item in nums)
            {
                if (item > result)
                {
                    result = item;
                }
            }
            return result;
        }

        private long abs(long num)
        {
            long result = 0;
            result = Math.Abs(num);
            return result;
        }

        private long min(params long[] nums)
        {
            long result = 0;
            if (nums != null && nums.Length > 0)
            {
                result = nums[0];
            }
            foreach (var item in nums)
            {
                if (item < result)
                {
                    result = item;
                }
            }
            return result;
        }
        private string subs(string str, int start, int length)
        {
            string result = string.Empty;
            if (str != null && str.Length >= start && str.Length >= start + length - 1)
            {
                result = str.Substring(start - 1, length);
            }
            return result;
        }

        private string compare(string source, params string[] strs)
        {
            string result ;
            int count = 0;
            foreach (var item in strs)
            {
                if (item == source)
                {
                    count++;
                }
            }
            result = count.ToString();
            return result;
        }
        private string at(string source, params string[] strs)
        {
            return compare(source, strs);
        }
        private string isletter(string source, int index)
        {
            string result;
            int count = 0;
            index = index - 1;
            if (source.Length > index && index>=0)
            {
                char c = source[index];
                if (c >= 'A' && c <= 'Z')
                {
                    count++;
                }
                if (c >= 'a' && c <= 'z')
                {
                    count++;
                }
            }
            result = count.ToString();
            return result;
        }
    }
}";
    }
    #endregion

    #region 拆分报表公式枚举
    /// <summary>
    /// 拆分报表公式状态
    /// </summary>
    public class SplitCommentInt
    {
        /// <summary>
        /// 没有拆分项
        /// </summary>
        public const int SplitNo = 1;
        /// <summary>
        /// 自动拆分
        /// </summary>
        public const int SplitAuto = 2;
        /// <summary>
        /// 手工拆分
        /// </summary>
        public const int SplitManual = 3;
    }
    #endregion

    #region 公式CSharp Run
    /// <summary>
    /// Neither property is set by a constructor, so both stay null until the loader assigns them. A
    /// caller should check them before invoking.
    /// </summary>
    public class ModelFormulaCSRun
    {

        /// <summary>
        /// 用于执行动态加载（外部CS文件）DLL中方法的快速方法，以提高反射时的调用速度
        /// 禁止调用 Invoke(null,new object(){}),会触发异常异常，有更简洁执行方法
        /// </summary>
        public IxvoLia.Formula.Service.FastInvokeHandler FastInvokeHandler { get; set; }
        /// <summary>
        /// 动态加载(外部CS文件)DLL文件的其中一个方法
        /// </summary>
        public System.Reflection.MethodInfo MethodInfo { get; set; }
    }
    #endregion
}
