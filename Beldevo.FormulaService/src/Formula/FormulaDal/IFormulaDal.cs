/*
 * Declares operations on a collection of formula items: save it under a file name, load one from a
 * file, and save it to a second named file.
 */
using System.Collections.ObjectModel;
using Beldevo.Model;

namespace Beldevo.Formula.FormulaDal
{
    public interface IFormulaDal
    {
        void SaveFormulas(ObservableCollection<ModelFormulaItem> ModelFormulaItemCollectio, string filename);

        ObservableCollection<ModelFormulaItem> LoadFromFile(string filename);

        void SaveCs(ObservableCollection<ModelFormulaItem> observableCollection, string CsFilename);
    }
}
