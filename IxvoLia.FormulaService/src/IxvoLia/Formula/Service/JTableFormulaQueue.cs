/*
 * Holds the formula list in memory as a process-wide instance and keeps it in step with XML files
 * under the application's Data folder. The constructor loads the main and custom formula files
 * through FormulaDal and prepares every item. Later edits are written back by SaveFormulas, or by
 * SaveCs, which also writes a C# source file of the formulas. Lookups by a set of table names are
 * cached in a dictionary guarded by _padlock, and every save drops that cache. Import merges items
 * from another file by FormulaID and then saves.
 */
namespace IxvoLia.Formula.Service
{
    using Beldevo.Model;
    using IxvoLia.Formula.FormulaDal;
    using IxvoLia.JTableLibUnity.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class JTableFormulaQueue : IDisposable
    {
        /// <summary>
        /// One lock serves both the lazy singleton and the table-name cache. Monitor locks are
        /// reentrant, so InitialjTableValidateDic can take it again while
        /// GetModelFormulaItemsByTableNames holds it.
        /// </summary>
        private static readonly object _padlock = new object();
        private ObservableCollection<ModelFormulaItem> _modelFormulaItemCollection = null;
        private static JTableFormulaQueue _instance;
        private IFormulaDal _formulaDal;
        /// <summary>
        /// The key is the concatenation of the requested table names; the value is the list of
        /// formulas that use those tables.
        /// </summary>
        private Dictionary<string, List<ModelFormulaItem>> _jTableValidateDic;

        public JTableFormulaQueue()
        {
            this.InitialData();
        }

        public string AppPath
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// cs文件路径
        /// 存储cs文件的方法实现
        /// </summary>
        public string CsFilename
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FormulaCSTemplate.CsFileName);
            }
        }

        /// <summary>
        /// dll文件路径
        /// </summary>
        public string DllFilename
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FormulaCSTemplate.DllFileName);
            }
        }

        public string FormulaFileName
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Formula", "2016", "Formula.xml");
            }
        }

        public string FormulaCustomFileName
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Formula", "2016", "FormulaCustom.xml");
            }
        }

        public static JTableFormulaQueue Instance
        {
            get
            {
                // Checked once without the lock and again inside it, so two threads arriving
                // together build only one instance.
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

        public ObservableCollection<ModelFormulaItem> ModelFormulaItemCollection
        {
            get
            {
                return this._modelFormulaItemCollection;
            }
            set
            {
                this._modelFormulaItemCollection = value;
            }
        }

        public bool NeedCompile { get; set; }

        /// <summary>
        /// Replaces the dictionary rather than clearing it, and only when it holds entries; a list
        /// already handed out stays with its caller unchanged.
        /// </summary>
        public void jTableValidateDicClear()
        {
            lock (_padlock)
            {
                if (_jTableValidateDic.Count > 0)
                {
                    _jTableValidateDic = new Dictionary<string, List<ModelFormulaItem>>();
                }
            }
        }

        /// <summary>
        /// Items with SFZDY equal to 1 are written to FormulaFileName and all others to
        /// FormulaCustomFileName. The cache is dropped first, since the saved collection may differ
        /// from the one it was built from.
        /// </summary>
        public void SaveFormulas()
        {
            this.jTableValidateDicClear();
            ObservableCollection<ModelFormulaItem> SFZDYItems = new ObservableCollection<ModelFormulaItem>();
            ObservableCollection<ModelFormulaItem> NoSFZDYItems = new ObservableCollection<ModelFormulaItem>();
            foreach (ModelFormulaItem item in ModelFormulaItemCollection)
            {
                if (item.SFZDY == 1)
                {
                    SFZDYItems.Add(item);
                }
                else
                {
                    NoSFZDYItems.Add(item);
                }
            }
            this._formulaDal.SaveFormulas(SFZDYItems, this.FormulaFileName);
            this._formulaDal.SaveFormulas(NoSFZDYItems, this.FormulaCustomFileName);
        }

        /// <summary>
        /// Writes the XML files first, then the C# source of the whole collection to CsFilename.
        /// </summary>
        public void SaveCs()
        {
            this.SaveFormulas();
            this._formulaDal.SaveCs(this.ModelFormulaItemCollection, this.CsFilename);
        }

        /// <summary>
        /// A missing Formula.xml gives an empty collection; a read error is thrown, so no save
        /// overwrites the file with nothing. FormulaCustom.xml is only read when Formula.xml
        /// exists, and its items are appended after the main ones.
        /// </summary>
        public void LoadFromFile()
        {
            try
            {
                if (File.Exists(this.FormulaFileName))
                {
                    this._modelFormulaItemCollection = this._formulaDal.LoadFromFile(this.FormulaFileName);
                    if (File.Exists(this.FormulaCustomFileName))
                    {
                        ObservableCollection<ModelFormulaItem> collection = _formulaDal.LoadFromFile(this.FormulaCustomFileName);
                        foreach (ModelFormulaItem item in collection)
                        {
                            _modelFormulaItemCollection.Add(item);
                        }
                    }
                }
                else
                {
                    this._modelFormulaItemCollection = new ObservableCollection<ModelFormulaItem>();
                }
            }
            catch (Exception)
            {
                this._modelFormulaItemCollection = new ObservableCollection<ModelFormulaItem>();
                throw;
            }
        }

        /// <summary>
        /// The order of names matters for the key: ["a","b"] gives "ab" while ["b","a"] gives "ba",
        /// and each is cached on its own. The list returned is the one stored in the cache, shared
        /// by every caller with the same key.
        /// </summary>
        public List<ModelFormulaItem> GetModelFormulaItemsByTableNames(List<string> tableNames)
        {
            StringBuilder stb = new StringBuilder();
            tableNames.ForEach(s => { stb.Append(s); });
            string key = stb.ToString();
            lock (_padlock)
            {
                if (!_jTableValidateDic.Keys.Contains(key))
                {
                    InitialjTableValidateDic(tableNames, key);
                }
                return _jTableValidateDic[key];
            }
        }

        /// <summary>
        /// The ids of the formulas the check runs (CanRun), quoted and comma-separated for a SQL
        /// "FormulaID in (...)" filter; only those of table jbdm when one is given. Empty when none runs.
        /// </summary>
        public string GetRunIdS(string jbdm = null)
        {
            return string.Join(",", (from f in this.ModelFormulaItemCollection
                                     where f.CanRun && (jbdm == null || f.JBDM == jbdm)
                                     select "'" + f.FormulaID + "'"));
        }

        /// <summary>
        /// Every formula runs again (after a check of selected formulas only).
        /// </summary>
        public void SetAllCanRun()
        {
            foreach (ModelFormulaItem item in this.ModelFormulaItemCollection)
            {
                item.CanRun = true;
            }
        }

        /// <summary>
        /// Writes the whole current collection, main and custom items together, to the given file.
        /// </summary>
        internal void OutPut(string filename)
        {
            this._formulaDal.SaveFormulas(this.ModelFormulaItemCollection, filename);
        }

        /// <summary>
        /// A missing file is ignored. For each imported item, every existing item with the same
        /// FormulaID is removed before it is added, so an import replaces formulas rather than
        /// duplicating them; the result is then saved to both XML files.
        /// </summary>
        internal void Import(string filename)
        {
            if (!File.Exists(filename))
            {
                return;
            }
            ObservableCollection<ModelFormulaItem> collection = _formulaDal.LoadFromFile(filename);
            foreach (ModelFormulaItem item in collection)
            {
                foreach (ModelFormulaItem old in (from f in Instance.ModelFormulaItemCollection where f.FormulaID == item.FormulaID select f).ToList())
                {
                    Instance.ModelFormulaItemCollection.Remove(old);
                }
                Instance.ModelFormulaItemCollection.Add(item);
            }
            SaveFormulas();
        }

        private void InitialData()
        {
            // The order matters: the cache and the DAL must exist before LoadFromFile, and each
            // loaded item's InitialData runs before any lookup uses it. A read error from
            // LoadFromFile propagates out of the constructor.
            NeedCompile = false;
            this._jTableValidateDic = new Dictionary<string, List<ModelFormulaItem>>();
            this._formulaDal = new FormulaDal();
            this.LoadFromFile();
            foreach (ModelFormulaItem mfi in this.ModelFormulaItemCollection)
            {
                mfi.InitialData();
            }
        }

        private void InitialjTableValidateDic(List<string> tableNames, string key)
        {
            lock (_padlock)
            {
                // Checked again under the lock so two callers with the same key add it only once,
                // since Dictionary.Add would throw on a duplicate.
                if (!_jTableValidateDic.Keys.Contains(key))
                {
                    List<ModelFormulaItem> modelFormulaItemCollection = new List<ModelFormulaItem>();
                    foreach (ModelFormulaItem mfi in this.ModelFormulaItemCollection)
                    {
                        // Keeps, in collection order, the formulas for which InTableNames returns
                        // true for the given names.
                        if (mfi.InTableNames(tableNames))
                        {
                            modelFormulaItemCollection.Add(mfi);
                        }
                    }
                    _jTableValidateDic.Add(key, modelFormulaItemCollection);
                }
            }
        }

        public void Dispose()
        {
            // Clears and drops the collection but leaves the singleton reference in place.
            if (_modelFormulaItemCollection != null)
            {
                _modelFormulaItemCollection.Clear();
                _modelFormulaItemCollection = null;
            }
        }
    }
}
