using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The box of one or more 城乡分类代码 (urban/rural class codes), filled from the class-code
    /// dialog through SetInfos: CXFLDMS holds the codes and CXFLMCS the names, each joined with
    /// commas, like TextBoxXXLBDMMulti does for school categories.
    /// </summary>
    public class TextBoxCxfldmMulti : UserControl
    {
        public static readonly DependencyProperty CXFLDMSProperty =
            DependencyProperty.Register("CXFLDMS", typeof(string), typeof(TextBoxCxfldmMulti), new UIPropertyMetadata(string.Empty));
        public string CXFLDMS
        {
            get { return (string)GetValue(CXFLDMSProperty); }
            set { SetValue(CXFLDMSProperty, value); }
        }

        public static readonly DependencyProperty CXFLMCSProperty =
            DependencyProperty.Register("CXFLMCS", typeof(string), typeof(TextBoxCxfldmMulti), new UIPropertyMetadata(string.Empty));
        public string CXFLMCS
        {
            get { return (string)GetValue(CXFLMCSProperty); }
            set { SetValue(CXFLMCSProperty, value); }
        }

        public TextBoxCxfldmMulti()
        {
            var box = new TextBox();
            box.SetBinding(TextBox.TextProperty, new Binding("CXFLDMS") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            box.SetBinding(FrameworkElement.ToolTipProperty, new Binding("CXFLMCS") { Source = this });
            this.Content = box;
        }

        /// <summary>
        /// Shows the chosen class codes: two records give "11,21" and their two names joined the
        /// same way; an empty list clears both.
        /// </summary>
        public void SetInfos(List<ModelCxfldmInfo> infos)
        {
            if (infos == null)
                return;
            StringBuilder codes = new StringBuilder();
            StringBuilder names = new StringBuilder();
            foreach (ModelCxfldmInfo item in infos)
            {
                codes.AppendFormat("{0},", item.CXFLDM);
                names.AppendFormat("{0},", item.CXFLMC);
            }
            if (codes.Length > 0)
                codes.Length -= 1;
            if (names.Length > 0)
                names.Length -= 1;
            CXFLDMS = codes.ToString();
            CXFLMCS = names.ToString();
        }
    }
}
