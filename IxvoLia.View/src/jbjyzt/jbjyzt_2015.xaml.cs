/*
 * Checks whether the data layer counts any records for a region and, if so, opens a modal child
 * window that lists them. The helper sets the window's region code after construction and before
 * adding it to the container. The window hands that code to its view model only once it has
 * loaded.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Jblrzt;
using IxvoLia.View.SchoolNoData;
using System;
using System.Windows;
using WPF.MDI;

//基表校验状态窗体

namespace IxvoLia.View.jbjyzt
{
    public class jbjyztHelper
    {
        public static bool HasTempData(MdiContainer pMdiContainer, string DQDM)
        {
            bool bResult = false;
            // Returns true only when the count is above zero; otherwise no window is created.
            if (DALResolver.Instance.Resolve<IDALJblrzt>().GetCount(DQDM, false, 3) > 0)
            {
                bResult = true;
                jbjyzt_2015 jbjyztWin = new jbjyzt_2015();
                jbjyztWin.IsModal = true;
                jbjyztWin.DQDM = DQDM;
                pMdiContainer.Children.Add(jbjyztWin);
            }

            return bResult;
        }
    }
    /// <summary>
    /// jbjyzt_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jbjyzt_2015 : MdiChild
    {
        JblrztViewModel_2015 _viewModel;
        private String _DQDM;
        public String DQDM
        {
            get { return _DQDM; }
            set { _DQDM = value; }
        }

        public jbjyzt_2015()
        {
            this.InitializeComponent();
            this.Loaded += OnMdiChildLoaded;
        }

        void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel = new JblrztViewModel_2015(this.Container);
            this.DataContext = _viewModel;
            _viewModel.Title = "没有通过校验的数据";
            _viewModel.Dqdm = _DQDM;
            _viewModel.LoadByDataType(2);
        }
    }
}
