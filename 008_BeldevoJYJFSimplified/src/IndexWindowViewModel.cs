/*
 * Holds the bindable state of the package window: the chosen path, school and region info,
 * sub-schools, the school flag and the loading overlay's visibility. Every setter stores the value
 * and then calls Notify with the property's name, so bindings refresh on each assignment, even
 * when the value is equal.
 */
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using System.Collections.ObjectModel;
using System.Windows;

namespace Beldevo.JYJF.Simplified
{
    public class IndexWindowViewModel : ModelBase
    {
        private ModelSchoolInfo _SchoolInfo;
        public ModelSchoolInfo SchoolInfo
        {
            get { return _SchoolInfo; }
            set { _SchoolInfo = value; Notify("SchoolInfo"); }
        }
        private string _PackageFilePath;
        public string PackageFilePath
        {
            get { return _PackageFilePath; }
            set { _PackageFilePath = value; Notify("PackageFilePath"); }
        }

        private ModelRegionInfo _RegionInfo;
        public ModelRegionInfo RegionInfo
        {
            get { return _RegionInfo; }
            set { _RegionInfo = value; Notify("RegionInfo"); }
        }
        private ObservableCollection<ModelSchoolInfo> _SubSchoolSource;
        public ObservableCollection<ModelSchoolInfo> SubSchoolSource
        {
            get { return _SubSchoolSource; }
            set { _SubSchoolSource = value; Notify("SubSchoolSource"); }
        }

        private bool _IsSchool;
        public bool IsSchool
        {
            get { return _IsSchool; }
            set { _IsSchool = value; Notify("IsSchool"); }
        }

        /// <summary>
        /// Starts collapsed, so the overlay stays hidden until a check begins.
        /// </summary>
        private Visibility _LoadingVisible = Visibility.Collapsed;
        public Visibility LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; Notify("LoadingVisible"); }
        }
    }
}
