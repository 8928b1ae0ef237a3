/*
 * Stores formula items on disk and writes C# source built from them. SaveFormulas and LoadFromFile
 * move the collection to and from XML text through XmlSerializerHelper. SaveCs writes the template
 * start, then each item's FormulaRun text after the FormulaRun text of its intermediate results,
 * then the template end.
 */
using System;
using Beldevo.Model;
using System.Collections.ObjectModel;
using IxvoLia.Unity;
using System.IO;

namespace IxvoLia.Formula.FormulaDal
{
    public class FormulaDal : IFormulaDal
    {

        public void SaveFormulas(ObservableCollection<ModelFormulaItem> ModelFormulaItemCollectio, string filename)
        {

            // The folder is created first, because WriteAllText throws when the target directory
            // does not exist.
            string dir = new FileInfo(filename).DirectoryName;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            string file = XmlSerializerHelper.ObjectToXml(ModelFormulaItemCollectio);
            File.WriteAllText(filename, file);
        }


        public ObservableCollection<ModelFormulaItem> LoadFromFile(string filename)
        {
            string file = File.ReadAllText(filename);
            return XmlSerializerHelper.XmlToObject<ObservableCollection<ModelFormulaItem>>(file);
        }

        public void SaveCs(ObservableCollection<ModelFormulaItem> modelCollection, string CsFilename)
        {
            // Every later write appends, so an old file is deleted first. Without this, the new
            // code would be added after the old contents.
            if (File.Exists(CsFilename))
            {
                File.Delete(CsFilename);
            }
            File.AppendAllText(CsFilename, FormulaCSTemplate.TemplateStrStart);
            File.AppendAllText(CsFilename, Environment.NewLine);
            foreach (ModelFormulaItem item in modelCollection)
            {
                // Intermediate results are written back to back, before their owning formula's
                // text, so their code comes ahead of it in the file.
                foreach (ModelFormulaItem temp in item.IntermediateResultsList)
                {
                    File.AppendAllText(CsFilename, temp.FormulaRun);
                }

                File.AppendAllText(CsFilename, item.FormulaRun);
                File.AppendAllText(CsFilename, Environment.NewLine);
            }
            File.AppendAllText(CsFilename, FormulaCSTemplate.TemplateStrEnd);
            
        }
    }
}
