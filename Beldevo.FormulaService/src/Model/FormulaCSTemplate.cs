/*
 * Holds the pieces used to assemble a C# source file for compiled formulas: the names for the
 * generated dll and cs files, a head and a tail. The head opens a namespace and a class derived
 * from MarshalByRefObject and ends just after the class's opening brace. Text placed between head
 * and tail therefore becomes members of that class. The tail adds helper functions (max, min, abs
 * for double and long, subs, compare, at) and closes both braces. In those helpers, max and min
 * return 0 for an empty list, compare returns as a string how many items equal the source, and at
 * forwards to compare. GetMethodName builds the names of the generated formula methods.
 */
using System;

namespace Beldevo.Model
{
    /// <summary>
    /// 模板模板拼接字符，主要用于与拼接文件模板拼接
    /// </summary>
    public class FormulaCSTemplate
    {
        //dll和cs文件名
        public static string DllFileName = "Beldevo.Run.FormulaCSRun.dll";
        /// <summary>
        /// The generated source file's name, which matches the dll name except for the extension.
        /// </summary>
        public static string CsFileName = "Beldevo.Run.FormulaCSRun.cs";
        //开始部分模板字符
        public static string TemplateStrStart = @"
using System;
using System.Collections.Generic;
using System.Text;

namespace Beldevo.Run
{
    public class FormulaCSRun : MarshalByRefObject
    {";
        //结束部分模板字符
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
    }
}";
        //获得公式对应方法名
        public static string GetMethodName(string FormulaID, string ModelFormulaItemStrID = null)
        {
            // FormulaID "12" gives "Formula12". FormulaID "12" with item ID "A" gives
            // "Formula12A". A null or empty item ID falls back to the short form.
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
        /// The start position counts from 1. An empty string is returned when the range runs past
        /// the end. For example, "abcdef" with start 2 and length 3 gives "bcd", while "abc" with
        /// start 2 and length 3 gives an empty string.
        /// </summary>
        private string subs(string str, int start, int length)
        {
            string result = string.Empty;
            if (str != null && str.Length >= start && str.Length >= start + length - 1)
            {
                result = str.Substring(start - 1, length);
            }
            return result;
        }
    }
}
