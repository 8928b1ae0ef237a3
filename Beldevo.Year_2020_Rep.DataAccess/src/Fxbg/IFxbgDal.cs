using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.Model._2015;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbg
{
    /// <summary>
    /// Data access for the analysis-report files (report table), as its engine classes implement it.
    /// </summary>
    public interface IFxbgDal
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
