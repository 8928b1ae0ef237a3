/*
 * A user control that shows one formula parameter as a label plus an editable text box. Both
 * properties read and write those two child controls directly, so the value getter returns
 * whatever the user has typed.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace Beldevo.Formula.FormulaView.FormulaParams {
    /// <summary>
    /// UcParamValue
    /// </summary>
    public partial class UcParamValue : UserControl, IComponentConnector {
        
        #region 构造函数
        public UcParamValue() {
            this.InitializeComponent();
        }
        #endregion

        #region 属性

        public string FomulaParamName {
            get { return this.lblParam.Content.ToString(); }
            set { this.lblParam.Content = value; }
        }

        public string FomulaParamValue {
            get { return this.tbxParam.Text.ToString(); }
            set { this.tbxParam.Text =  value ; }
        }

        #endregion
    }
}
