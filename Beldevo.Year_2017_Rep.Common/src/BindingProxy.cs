using System.Windows;

namespace Beldevo.Year_2017_Rep.Common
{
    /// <summary>
    /// WPF/Silverlight绑定的一些补充
    /// Freezable Class:http://msdn.microsoft.com/zh-cn/library/system.windows.freezable.aspx
    /// 支持动画、数据绑定和资源引用，可以将 Freezable 转换为只读项。
    /// </summary>
    public class BindingProxy : Freezable
    {
        #region Overrides of Freezable
        /// <summary>
        /// Freezable requires this override to create new instances when the object is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
        #endregion

        /// <summary>
        /// Holds an object set in resources, so elements outside the visual tree, such as DataGrid
        /// columns, can bind to a DataContext they cannot reach directly.
        /// </summary>
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
    }
}
