using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Beldevo.Model;

namespace IxvoLia.Formula.Service
{
    /// <summary>
    /// Runs the formula methods of the compiled formula DLL (JTableFormulaQueue.DllFilename,
    /// IxvoLia.Run.FormulaCSRun.dll) by name: the DLL is loaded once into its own unloadable
    /// context, one IxvoLia.Run.FormulaCSRun is made, and each method is called through a
    /// DynamicMethodExecutor kept per name. UnLoad drops them, so the next call reads a newly
    /// compiled DLL. The generated methods take double and string parameters, as the actions pass them.
    /// </summary>
    public class FormulaCSRunManager
    {
        private static FormulaCSRunManager _instance;
        private static readonly object _padlock = new object();

        private AssemblyLoadContext _context;
        private object _formulaCSRun;
        private Dictionary<string, ModelFormulaCSRun> _methods = new Dictionary<string, ModelFormulaCSRun>();

        public static FormulaCSRunManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_padlock)
                    {
                        if (_instance == null)
                        {
                            _instance = new FormulaCSRunManager();
                        }
                    }
                }
                return _instance;
            }
        }

        public object RunFormula(string methodName, object[] parameters)
        {
            lock (_padlock)
            {
                return GetFormulaCSRun(methodName).FastInvokeHandler(_formulaCSRun, parameters);
            }
        }

        public void UnLoad()
        {
            lock (_padlock)
            {
                _methods.Clear();
                _formulaCSRun = null;
                if (_context != null)
                {
                    _context.Unload();
                    _context = null;
                }
            }
        }

        private ModelFormulaCSRun GetFormulaCSRun(string methodName)
        {
            if (_formulaCSRun == null)
            {
                _context = new AssemblyLoadContext("IxvoLiaFormulaCSRun", true);
                Assembly asm;
                using (FileStream fs = File.OpenRead(JTableFormulaQueue.Instance.DllFilename))
                {
                    asm = _context.LoadFromStream(fs);
                }
                _formulaCSRun = asm.CreateInstance("IxvoLia.Run.FormulaCSRun");
            }
            ModelFormulaCSRun run;
            if (!_methods.TryGetValue(methodName, out run))
            {
                MethodInfo mi = _formulaCSRun.GetType().GetMethod(methodName);
                if (mi == null)
                {
                    throw new MissingMethodException("IxvoLia.Run.FormulaCSRun", methodName);
                }
                run = new ModelFormulaCSRun
                {
                    MethodInfo = mi,
                    FastInvokeHandler = new DynamicMethodExecutor(mi).Execute
                };
                _methods.Add(methodName, run);
            }
            return run;
        }
    }
}
