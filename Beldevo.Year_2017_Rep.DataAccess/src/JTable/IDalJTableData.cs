using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.DataHelper;
using IxvoLia.Unity;
using System.Linq;

namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDalJTableData
    {
        bool J1_3f1AndJ1_2f1HaveData(string xxdm);
    }
}
