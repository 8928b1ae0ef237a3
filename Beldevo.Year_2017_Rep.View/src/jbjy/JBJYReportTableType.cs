/*
 * Defines the selectable report table types as pairs of a display name and a list of table codes.
 * A fixed shared list of them is built once, when the type is first used. The first entry carries
 * every code that the single-table entries use, so a consumer can handle one table or all of them
 * the same way by iterating JBDM. Name and JBDM raise change notifications for bound views.
 */
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 报表类型
    /// </summary>
    public class JBJYReportTableType : ModelBase
    {
        /// <summary>
        /// Fills the list in display order. Index 0 is the combined entry with six codes, followed
        /// by six entries with one code each, for seven entries in all.
        /// </summary>
        static JBJYReportTableType()
        {
            ReportTableTypeSource = new ObservableCollection<JBJYReportTableType>();
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "全部", JBDM = new string[] { "j1", "j2", "j3", "j4", "j5", "jb" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基1表", JBDM = new string[] { "j1" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基2表", JBDM = new string[] { "j2" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基3表", JBDM = new string[] { "j3" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基4表", JBDM = new string[] { "j4" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基5表", JBDM = new string[] { "j5" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基补表", JBDM = new string[] { "jb" } });
        }
        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; this.Notify("Name"); }
        }

        private string[] _JBDM;
        /// <summary>
        /// 模板代码
        /// </summary>
        public string[] JBDM
        {
            get { return _JBDM; }
            set { _JBDM = value; this.Notify("JBDM"); }
        }

        private static ObservableCollection<JBJYReportTableType> _ReportTableTypeSource;

        /// <summary>
        /// Replacing the collection raises no notification, so bindings already attached keep the
        /// old instance. Adding or removing items is still reported by the collection itself.
        /// </summary>
        public static ObservableCollection<JBJYReportTableType> ReportTableTypeSource
        {
            get { return _ReportTableTypeSource; }
            set { _ReportTableTypeSource = value; }
        }
    }
}
