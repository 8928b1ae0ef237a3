/*
 * Keeps the formula items read from an XML file under the application's Data folder, and caches,
 * per set of table names, the formulas that apply to those tables. The constructor builds an empty
 * cache, creates the data-access object, loads the file, and then calls InitialData on each loaded
 * item. Saving, exporting and importing all clear the cache before writing, so the next lookup
 * rebuilds its lists from the current collection. One static lock object guards both singleton
 * creation and every read or write of the cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Beldevo.Formula.FormulaDal;
using Beldevo.Model;

namespace Beldevo.Formula.Service
{
    /// <summary>
    /// jTAble自定义验证公式队列类,提供jTAble验证公式字段的增删方法。
    /// </summary>
    public class JTableFormulaQueue : IDisposable
    {

        private ObservableCollection<ModelFormulaItem> _modelFormulaItemCollection;
        private static JTableFormulaQueue _instance;
        private IFormulaDal _formulaDal;
        /// <summary>
        /// Keys are the table names concatenated in list order, so ["T1","T2"] gives "T1T2" and
        /// ["T2","T1"] is cached as a separate entry.
        /// </summary>
        private Dictionary<string, List<ModelFormulaItem>> _jTableValidateDic;
        

        private static readonly object _padlock = new object();
        /// <summary>
        /// The constructor is public, so instances made outside Instance get their own cache and
        /// their own copy of the loaded collection.
        /// </summary>
        public JTableFormulaQueue()
        {
            InitialData();


        }

        #region 属性

        /// <summary>
        /// 应用路径
        /// </summary>
        public string AppPath
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }

        public string CsFilename
        {
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FormulaCSTemplate.CsFileName); }
        }

        public string DllFilename
        {
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, FormulaCSTemplate.DllFileName); }
        }

        public string FormulaFileName
        {
            get
            {
                string filename = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "Formula", "2015", "Formula.xml");
                return filename;
            }
        }


        /// <summary>
        /// 实例对象
        /// </summary>
        public static JTableFormulaQueue Instance
        {
            get
            {
                // Checked again inside the lock so two threads racing here still create only one
                // instance.
                if (_instance == null)
                {
                    lock (_padlock)
                    {
                        if (_instance == null)
                        {
                            _instance = new JTableFormulaQueue();

                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// jTable验证公式队列
        /// </summary>
        public ObservableCollection<ModelFormulaItem> ModelFormulaItemCollection
        {
            get { return _modelFormulaItemCollection; }
            set { _modelFormulaItemCollection = value; }
        }
        #endregion

        #region 方法

        public void jTableValidateDicClear()
        {
            lock (_padlock)
            {
                // A fresh dictionary replaces the old one instead of clearing it; an already empty
                // cache is left as it is.
                if (_jTableValidateDic.Count > 0)
                {
                    _jTableValidateDic = new Dictionary<string, List<ModelFormulaItem>>();
                }
            }
        }

        public void SaveFormulas()
        {
            // The cache is dropped first because its lists are snapshots of the collection taken
            // at lookup time.
            jTableValidateDicClear();
            _formulaDal.SaveFormulas(ModelFormulaItemCollection, FormulaFileName);
        }


        public void SaveCs()
        {
            // The XML is written before the .cs file, and both come from the same collection.
            SaveFormulas();
            _formulaDal.SaveCs(ModelFormulaItemCollection, CsFilename);
        }

        public void LoadFromFile()
        {
            try
            {


                if (File.Exists(FormulaFileName))
                {
                    _modelFormulaItemCollection = _formulaDal.LoadFromFile(FormulaFileName);
                }
                else
                {
                    // A missing file is not an error and gives an empty collection.
                    _modelFormulaItemCollection = new ObservableCollection<ModelFormulaItem>();
                }
            }
            catch (Exception)
            {

                // The collection is reset to empty before rethrowing, so after a failed load it is
                // empty rather than left at its previous contents.
                _modelFormulaItemCollection = new ObservableCollection<ModelFormulaItem>();
                throw;
            }
        }

        /// <summary>
        /// 通过表名查询公式
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        public List<ModelFormulaItem> GetModelFormulaItemsByTableNames(List<string> tableNames)
        {
            List<ModelFormulaItem> results = null;

            StringBuilder sb = new StringBuilder();
            tableNames.ForEach(s => sb.Append(s));

            string key = sb.ToString();

            lock (_padlock)
            {
                // InitialjTableValidateDic takes the same lock again, which Monitor allows on the
                // same thread, and checks the key a second time.
                if (!_jTableValidateDic.Keys.Contains<string>(key))
                {
                    InitialjTableValidateDic(tableNames, key);
                }
                results = _jTableValidateDic[key];
            }
            return results;

        }
        #endregion

        internal void OutPut(string filename)
        {
            SaveFormulas();
            // The target file is overwritten if it already exists.
            File.Copy(this.FormulaFileName, filename, true);
        }

        internal void Import(string filename)
        {
            if (File.Exists(filename))
            {
                ObservableCollection<ModelFormulaItem> list = _formulaDal.LoadFromFile(filename);

                foreach (var item in list)
                {

                    // This edits the singleton's collection, not this object's, even when called
                    // on another instance. Each imported item first removes every existing item
                    // with the same FormulaID, so importing ID 7 when two ID 7 items exist leaves
                    // exactly one.
                    List<ModelFormulaItem> _List = Instance.ModelFormulaItemCollection.Where<ModelFormulaItem>(f => f.FormulaID == item.FormulaID).ToList();
                    foreach (ModelFormulaItem _ModelFormulaItem in _List)
                    {
                        Instance.ModelFormulaItemCollection.Remove(_ModelFormulaItem);
                    }

                    Instance.ModelFormulaItemCollection.Add(item);
                }

                SaveFormulas();
            }
        }

        #region 私有方法
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitialData()
        {
            // The cache is created before loading, so it is never null even if LoadFromFile throws
            // out of the constructor.
            _jTableValidateDic = new Dictionary<string, List<ModelFormulaItem>>();
            
            _formulaDal = new FormulaDal.FormulaDal();
            LoadFromFile();
            foreach (ModelFormulaItem item in ModelFormulaItemCollection)
            {
                item.InitialData();
            }



        }

        private void InitialjTableValidateDic(List<string> tableNames, string key)
        {
            lock (_padlock)
            {
                if (!_jTableValidateDic.Keys.Contains<string>(key))
                {

                    List<ModelFormulaItem> temp = new List<ModelFormulaItem>();

                    foreach (ModelFormulaItem _ModelFormulaItem in ModelFormulaItemCollection)
                    {
                        // InTableNames alone decides whether an item belongs to the list cached
                        // under this key.
                        if (_ModelFormulaItem.InTableNames(tableNames))
                        {
                            temp.Add(_ModelFormulaItem);
                        }
                    }

                    _jTableValidateDic.Add(key, temp);
                }
            }
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {

            // Only the collection is released; the cache and the data-access object remain
            // untouched.
            if (_modelFormulaItemCollection != null)
            {
                _modelFormulaItemCollection.Clear();
                _modelFormulaItemCollection = null;
            }
        }
        #endregion
    }
}
