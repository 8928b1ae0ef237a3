using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Beldevo.Year_2017_Rep.Model._2015;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbg
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDalFxbg
    {
        ObservableCollection<ModelfxbgInfo> Select(string dqdm, int? levelNum);
        ModelfxbgInfo GetFileConent(string fileName);
        ObservableCollection<ModelfxbgInfo> SelectDQDM(string dqdm);
        bool Exists(string DQDM);
        bool Add(ModelfxbgInfo model);
        bool Delete(string DQDM);
        ModelfxbgInfo GetModel(string DQDM);
    }
}
