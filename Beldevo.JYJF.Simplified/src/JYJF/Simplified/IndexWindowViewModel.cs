/*
 * Holds the bindable state of the package selection window: the chosen package path, the region
 * and unit information, the lower-level units in the package, whether the unit is a school, and
 * the loading overlay state. Every setter stores the value without checks and then raises a change
 * notification through ModelBase with the property's own name, even when the value is unchanged.
 * The window sets PackageFilePath and LoadingVisible, while PackageHelper receives the whole view
 * model for checking and selection.
 */
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Beldevo.JYJF.Simplified
{
    /// <summary>
    /// index窗体的ViewModel
    /// </summary>
    public class IndexWindowViewModel : ModelBase
    {
        private ModelSchoolInfo _SchoolInfo;
        /// <summary>
        /// 当前用户所属的单位信息
        /// </summary>
        public ModelSchoolInfo SchoolInfo
        {
            get { return _SchoolInfo; }
            set
            {
                _SchoolInfo = value;
                Notify("SchoolInfo");
            }
        }

        /// <summary>
        /// The window writes this before starting a background check, and the check reads it back,
        /// so it holds the path being checked.
        /// </summary>
        private String _PackageFilePath;
        /// <summary>
        /// 选择的包文件路径
        /// </summary>
        public String PackageFilePath
        {
            get { return _PackageFilePath; }
            set
            {
                _PackageFilePath = value;
                Notify("PackageFilePath");
            }
        }

        private ModelRegionInfo _RegionInfo;
        /// <summary>
        /// 选择的包文件所属的地区信息
        /// </summary>
        public ModelRegionInfo RegionInfo
        {
            get { return _RegionInfo; }
            set
            {
                _RegionInfo = value;
                Notify("RegionInfo");
            }
        }

        /// <summary>
        /// Assigning a new collection notifies bindings; adding or removing items inside it relies
        /// on the collection's own change events instead.
        /// </summary>
        private ObservableCollection<ModelSchoolInfo> _SubSchoolSource;
        /// <summary>
        /// 包中的下级单位数据源
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SubSchoolSource
        {
            get { return _SubSchoolSource; }
            set
            {
                _SubSchoolSource = value;
                Notify("SubSchoolSource");
            }
        }

        private bool _IsSchool;
        /// <summary>
        /// 是否是学校
        /// </summary>
        public bool IsSchool
        {
            get { return _IsSchool; }
            set
            {
                _IsSchool = value;
                Notify("IsSchool");
            }
        }

        /// <summary>
        /// Starts collapsed, so the overlay stays hidden until a package check begins.
        /// </summary>
        private Visibility _LoadingVisible = Visibility.Collapsed;
        /// <summary>
        /// 等待界面的可见状态
        /// </summary>
        public Visibility LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                base.Notify("LoadingVisible");
            }
        }
    }
}
