/*
 * Saves a collection of formula items to a file as XML and reads it back, and writes a C# source
 * file built from the formula code. SaveFormulas creates the target folder first. LoadFromFile
 * expects the XML that SaveFormulas writes. SaveCs writes the start template, then for each item
 * its intermediate-result code followed by its own code, then the end template.
 */
using System;
using Beldevo.Model;
using System.Collections.ObjectModel;
using System.IO;
using IxvoLia.Unity;

namespace Beldevo.Formula.FormulaDal
{
    /// <summary>
    /// 存储类
    /// </summary>
    public class FormulaDal : IFormulaDal
    {
        /// <summary>
        /// 保存ModelFormulaItemCollection到文件
        /// </summary>
        /// <param name="ModelFormulaItemCollectio">ModelFormulaItemCollection</param>
        /// <param name="filename">文件名</param>
        public void SaveFormulas(ObservableCollection<ModelFormulaItem> ModelFormulaItemCollectio, string filename)
        {
            // DirectoryName is the file's parent folder, and CreateDirectory also creates any
            // missing parent folders.
            string dirRoot = new FileInfo(filename).DirectoryName;
            if (!Directory.Exists(dirRoot))
            {
                Directory.CreateDirectory(dirRoot);
            }
            // The whole collection becomes one XML string, and WriteAllText replaces any existing
            // file.
            string xml = XmlSerializerHelper.ObjectToXml(ModelFormulaItemCollectio);
            File.WriteAllText(filename, xml);
        }
        /// <summary>
        /// 通过文件获得ModelFormulaItemCollection
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns>ModelFormulaItemCollection</returns>
        public ObservableCollection<ModelFormulaItem> LoadFromFile(string filename)
        {
            // ReadAllText throws if the file is missing, and nothing here catches it, so the
            // caller gets the exception.
            string xml = File.ReadAllText(filename);
            return XmlSerializerHelper.XmlToObject<ObservableCollection<ModelFormulaItem>>(xml);
        }
        /// <summary>
        /// 保存CS
        /// </summary>
        /// <param name="modelCollection">ModelFormulaItemCollection</param>
        /// <param name="CsFilename">文件路径名</param>
        public void SaveCs(ObservableCollection<ModelFormulaItem> modelCollection, string CsFilename)
        {
            //删除原来的
            if (File.Exists(CsFilename))
            {
                // Deleted because the text is appended piece by piece below, and old content would
                // otherwise remain.
                File.Delete(CsFilename);
            }
            // Each AppendAllText opens, writes and closes the file, and the first call creates it
            // again after the delete.
            File.AppendAllText(CsFilename, FormulaCSTemplate.TemplateStrStart);
            File.AppendAllText(CsFilename, Environment.NewLine);
            foreach (var item in modelCollection)
            {
                // Each item's intermediate-result code is written before the item's own code,
                // joined with no separator.
                foreach (var itemInstance in item.IntermediateResultsList)
                {
                    File.AppendAllText(CsFilename, itemInstance.FormulaRun);
                }
                File.AppendAllText(CsFilename, item.FormulaRun);
                File.AppendAllText(CsFilename, Environment.NewLine);
            }
            // The end template comes last, after the final item's line break.
            File.AppendAllText(CsFilename, FormulaCSTemplate.TemplateStrEnd);
        }
    }
}
