/*
 * Compiles the 2015 formula set of a project into a DLL as a console build step, taking the
 * project root from the first argument and printing each path and the outcome to the console.
 */
using System;
using System.IO;
using Beldevo.Formula.View;
using Beldevo.JTableLib.Common;

namespace Beldevo.Build
{
    class Program
    {
        static void Main(string[] args)
        {
            ShowMsg("编译时处理程序");

            var projPath = ""; //项目绝对路径
            // Used only when no argument is given; a non-empty args replaces it with args[0].
            projPath = @"D:\Projects\客户项目\jyjf15";

            if (args != null && args.Length > 0)
            {
                projPath = args[0];
            }
            ShowMsg(projPath);

            // For example, a root of D:\p gives
            // D:\p\Beldevo.FormulaService\Data\Formula\2015\Formula.xml.
            var formulaPath = Path.Combine(projPath, "Beldevo.FormulaService", "Data", "Formula", "2015", "Formula.xml");
            ShowMsg(formulaPath);

            // Set before the view models are created and the import runs.
            Beldevo.JTableLib.Common.JTableContext.Instance.Year = 2015;

            var editViewModel = new FormulaEditViewModel();
            var selectCellViewModel = new SelectCellViewModel();
            if (null != selectCellViewModel)
            {
                editViewModel.Mappings = selectCellViewModel.Mappings;
            }

            string msg = "";
            try
            {
                // The manager is cleared before importing the XML.
                editViewModel.JTableFormulaManager.ClearDate();
                editViewModel.JTableFormulaManager.Import(formulaPath);
                // On failure msg keeps whatever text the compile wrote through out, and that text
                // is printed below. Only a true result replaces it with the success text.
                if (editViewModel.CompileAllFormulaToDll(out msg))
                {
                    msg = "公式生成成功！";
                }
            }
            catch (Exception ex)
            {
                msg = string.Format("生成失败：{0}", ex.Message);
                // The error is printed before it is rethrown, so the console shows it even though
                // the program then ends with the exception.
                ShowMsg(msg);
                throw ex;
            }
            ShowMsg(msg);
        }

        /// <summary>
        /// 界面显示信息
        /// </summary>
        /// <param name="msg"></param>
        static void ShowMsg(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
