/*
 * Exposes two string dependency properties, NameText and ValueText, each defaulting to an empty
 * string, so a hosting window can set or bind the pair.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

// Written for 004 from the 041 twin (IxvoLia.View.jbcx.TextAndValueHControl): the label/value pairs of the
// base-table comparison window (JBDBTemplate).
namespace Beldevo.Year_2017_Rep.View.jbcx
{
    /// <summary>
    /// TextAndValueHControl.xaml 的交互逻辑
    /// </summary>
    public partial class TextAndValueHControl : UserControl
    {
        public TextAndValueHControl()
        {
            InitializeComponent();
            
        }

        #region public string NameText
        
        public string NameText
        {
            get { return (string)GetValue(NameTextProperty); }
            set { SetValue(NameTextProperty, value); }
        }
        #endregion

        #region public string ValueText

        public string ValueText
        {
            get { return (string)GetValue(ValueTextProperty); }
            set { SetValue(ValueTextProperty, value); }
        }
        #endregion

        /// <summary>
        /// The wrapper properties above only call GetValue and SetValue. Because WPF bindings set
        /// the value directly, logic added to those setters would not run for bound values.
        /// </summary>
        public static readonly DependencyProperty NameTextProperty=DependencyProperty.Register("NameText",typeof(string),typeof(TextAndValueHControl),new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty ValueTextProperty=DependencyProperty.Register("ValueText",typeof(string),typeof(TextAndValueHControl),new UIPropertyMetadata(string.Empty));
    }
}
