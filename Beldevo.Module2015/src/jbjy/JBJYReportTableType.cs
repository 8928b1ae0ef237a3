/*
 * Model item pairing a display name with an array of report codes, plus one static list of these
 * items shared by all users. The list is built once in the static constructor. Its first entry
 * groups all six codes, and one entry follows for each single code. Property setters raise change
 * notifications through ModelBase's Notify, so bound views update when Name or JBDM is replaced.
 */
using Beldevo.Model;
using System.Collections.ObjectModel;
namespace Beldevo.Module2015.jbjy
{
    public class JBJYReportTableType : ModelBase
    {
        private string _Name;
        /// <summary>
        /// Codes matched by this entry; it holds one code for a single table, or every code for the
        /// combined entry.
        /// </summary>
        private string[] _JBDM;

        /// <summary>
        /// 报表显示名
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                Notify("Name");
            }
        }

        /// <summary>
        /// 报表代码
        /// </summary>
        public string[] JBDM
        {
            get { return _JBDM; }
            set
            {
                _JBDM = value;
                Notify("JBDM");
            }
        }

        /// <summary>
        /// One collection shared across the application; replacing it through the setter raises no
        /// notification, so existing bindings keep the old instance.
        /// </summary>
        private static ObservableCollection<JBJYReportTableType> _ReportTableTypeSource;
        public static ObservableCollection<JBJYReportTableType> ReportTableTypeSource
        {
            get { return _ReportTableTypeSource; }
            set { _ReportTableTypeSource = value; }
        }

        /// <summary>
        /// Runs once before the type is first used, so ReportTableTypeSource is filled before any
        /// caller reads it.
        /// </summary>
        static JBJYReportTableType()
        {
            ReportTableTypeSource = new ObservableCollection<JBJYReportTableType>();

            // The combined entry comes first, so index 0 selects all codes (j1 to j5 and jb), and
            // indexes 1 to 6 each select one code.
            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "全部",
                JBDM = new string[] { "j1", "j2", "j3", "j4", "j5", "jb" },
            });

            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "教财基1表",
                JBDM = new string[] { "j1" },
            });

            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "教财基2表",
                JBDM = new string[] { "j2" },
            });

            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "教财基3表",
                JBDM = new string[] { "j3" },
            });

            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "教财基4表",
                JBDM = new string[] { "j4" },
            });

            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "教财基5表",
                JBDM = new string[] { "j5" },
            });

            ReportTableTypeSource.Add(new JBJYReportTableType()
            {
                Name = "教财基补表",
                JBDM = new string[] { "jb" },
            });
        }
    }
}
