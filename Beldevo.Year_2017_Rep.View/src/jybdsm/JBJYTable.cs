/*
 * Supplies a fixed, shared list of table choices, each pairing a display name with one or more
 * JBDM codes, built once in the static constructor. ModelInforData is a plain holder for three
 * strings, Number, DM and Data, set through its constructor.
 */
using System.Collections.ObjectModel;
namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    public class JBJYTable : ViewModelBase
    {

        private string _Name;
        /// <summary>
        /// 界面显示
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }
        private string[] _JBDM;
        /// <summary>
        /// 知道代码
        /// </summary>
        public string[] JBDM
        {
            get { return _JBDM; }
            set
            {
                _JBDM = value;
                RaisePropertyChanged("JBDM");
            }
        }
        /// <summary>
        /// The list is static, so every caller sees the same collection, and the public setter
        /// replaces it for all of them.
        /// </summary>
        private static ObservableCollection<JBJYTable> _JBJYTableSource;
        public static ObservableCollection<JBJYTable> JBJYTableSource
        {
            get { return _JBJYTableSource; }
            set { _JBJYTableSource = value; }
        }
        /// <summary>
        /// The static constructor runs once, before the type is first used, giving seven entries:
        /// the first has all six codes and each of the others has exactly one.
        /// </summary>
        static JBJYTable()
        {
            JBJYTableSource = new ObservableCollection<JBJYTable>();
            JBJYTableSource.Add(new JBJYTable { Name = "全部", JBDM = new string[] { "j1_1", "j1_2", "j1_3", "j2_1", "j2_2", "j2_3" } });
            JBJYTableSource.Add(new JBJYTable { Name = "教财基1-1表", JBDM = new string[] { "j1_1" } });
            JBJYTableSource.Add(new JBJYTable { Name = "教财基1-2表", JBDM = new string[] { "j1_2" } });
            JBJYTableSource.Add(new JBJYTable { Name = "教财基1-3表", JBDM = new string[] { "j1_3" } });
            JBJYTableSource.Add(new JBJYTable { Name = "教财基2-1表", JBDM = new string[] { "j2_1" } });
            JBJYTableSource.Add(new JBJYTable { Name = "教财基2-2表", JBDM = new string[] { "j2_2" } });
            JBJYTableSource.Add(new JBJYTable { Name = "教财基2-3表", JBDM = new string[] { "j2_3" } });

        }
    }
    /// <summary>
    /// 数据表对应码
    /// </summary>
    public class ModelInforData
    {
        /// <summary>
        /// The arguments come in the order number, DM, data, so callers must pass DM second even
        /// though Data is assigned before it.
        /// </summary>
        public ModelInforData(string num,string dm,string data)
        {
            Number = num;
            Data = data;
            DM = dm;
        }
        private string _Number;

        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        private string _DM;

        public string DM
        {
            get { return _DM; }
            set { _DM = value; }
        }
        private string _Data;

        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

    } 
}
