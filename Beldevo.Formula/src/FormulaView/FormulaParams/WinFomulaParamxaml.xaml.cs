/*
 * Collects values for a formula's parameters in a dialog, runs the formula through a
 * FormulaEditViewModel and shows the outcome in a message box. SetFomulaParam must run first. It
 * stores the formula item in both this window and the view model, and it adds one UcParamValue
 * input row to the content panel for each parameter of type 1 or 2. When the button is clicked,
 * GetParamDic builds a name-to-value dictionary from the type-3 parameters and the input rows.
 * FormulaRun then executes the formula, and the window shows its result, the error text or "pass".
 */
using Beldevo.Formula.View;
using Beldevo.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Formula.FormulaView.FormulaParams
{
    /// <summary>
    /// WinFomulaParamxaml.xaml 的交互逻辑
    /// </summary>
    public partial class WinFomulaParamxaml : Window
    {
        /// <summary>
        /// Set by SetFomulaParam and read by GetParamDic. It is null until SetFomulaParam has been
        /// called.
        /// </summary>
        ModelFormulaItem CurrentModelFormulaItem;
        FormulaEditViewModel ViewModel;
        public WinFomulaParamxaml()
        {
            InitializeComponent();

            ViewModel = new FormulaEditViewModel();
        }
        /// <summary>
        /// 注册公式参数
        /// </summary>
        /// <param name="mfi"></param>
        public void SetFomulaParam(ModelFormulaItem mfi)
        {
            ViewModel.FormulaItem= CurrentModelFormulaItem= mfi;
            foreach (ModelParamMapColumn item in mfi.ModelParamMapColumnList)
            {
                // Types 1 and 2 get an input row. Type 3 is added in GetParamDic without user
                // input, and other types are skipped.
                if (item.ParamType == 1 || item.ParamType == 2)
                {
                    AddControl(item.ParamName);
                }
            }
        }
        void  AddControl(string item){
            UcParamValue uc = new UcParamValue();
            // The colon appended here is trimmed again in GetParamDic to recover the parameter
            // name for the dictionary key.
            uc.FomulaParamName = item + ":";
            uc.Margin = new Thickness(0, 5, 10, 0);
            content.Children.Add(uc);
        }
        /// <summary>
        /// 得到输入的参数列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetParamDic()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (var item in CurrentModelFormulaItem.ModelParamMapColumnList)
            {
                if (item.ParamType == 3)
                {
                    // A type-3 parameter is passed with its own name as its value, so a parameter
                    // X yields the entry X -> X.
                    result.Add(item.ParamName, item.ParamName);
                }
            }
            foreach (var item in content.Children)
            {
                if (item is UcParamValue)
                {
                    UcParamValue s = item as UcParamValue;
                    // Trim(':') removes the colon added by AddControl, so "Rate:" becomes the key
                    // "Rate". Dictionary.Add throws if the key is already present, and
                    // Button_Click shows that exception's message.
                    result.Add(s.FomulaParamName.Trim(':'), s.FomulaParamValue);
                }
            }
           

            return result;

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string result = "";
            try
            {
                //执行公式
                var para = GetParamDic();
                object s = ViewModel.FormulaRun(para);
                // An array result is joined with a separator after every element, so {"a","b"}
                // gives "a;b;". Any other result is shown through its ToString.
                if (s is  string[] )
                {
                    string[] strArray = s as string[];
                    foreach (var item1 in strArray)
                    {
                        result += item1 + ";";
                    }
                }
                else
                {
                   result=s.ToString();
                }
            }
            catch (Exception ex)
            {
                // A failure while building the parameters or running the formula is reported by
                // its message in place of a result.
                result = ex.Message;

            }
            // An empty result, such as an empty array or an empty string, is shown as "pass".
            if (string.IsNullOrEmpty(result))
            {
                result = "pass";
            }
            MessageBox.Show(result);

        }



    }
}
