/*
 * Sets the storage contract for formula collections: saving them to a named file, loading them
 * back, and writing them out as C# source.
 */
using Beldevo.Model;
using System.Collections.ObjectModel;

namespace IxvoLia.Formula.FormulaDal
{
    public interface IFormulaDal
    {

        /// <summary>
        /// 公式保存本地
        /// </summary>
        /// <param name="ModelFormulaItemCollectio"></param>
        void SaveFormulas(ObservableCollection<ModelFormulaItem> ModelFormulaItemCollectio, string filename);


        /// <summary>
        /// 公式从本地读取
        /// </summary>
        /// <param name="filename"></param>
        ObservableCollection<ModelFormulaItem> LoadFromFile(string filename);



        /// <summary>
        /// Writes the formulas' run text as C# into the file named by CsFilename.
        /// </summary>
        void SaveCs(ObservableCollection<ModelFormulaItem> observableCollection, string CsFilename);
    }
}
