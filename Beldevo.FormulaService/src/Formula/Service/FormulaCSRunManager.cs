using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Beldevo.Model;

namespace Beldevo.Formula.Service
{
    /// <summary>
    /// Runs the formula methods of the compiled formula DLL (JTableFormulaQueue.DllFilename) by
    /// name: the DLL is loaded once into its own unloadable context, one Beldevo.Run.FormulaCSRun is
    /// made, and each method is called through a DynamicMethodExecutor kept per name. UnLoad drops
    /// them, so the next call reads a newly compiled DLL.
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

        /// <summary>
        /// Runs one formula method; whole numbers are passed as double to a method compiled with
        /// double parameters (a formula holding "/").
        /// </summary>
        public object RunFormula(string methodName, object[] parameters)
        {
            lock (_padlock)
            {
                ModelFormulaCSRun run = GetFormulaCSRun(methodName);
                if (run.RunAsDouble)
                {
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        if (parameters[i] is long)
                        {
                            parameters[i] = Convert.ToDouble(parameters[i]);
                        }
                    }
                }
                return run.FastInvokeHandler(_formulaCSRun, parameters);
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
                _context = new AssemblyLoadContext("FormulaCSRun", true);
                Assembly asm;
                using (FileStream fs = File.OpenRead(JTableFormulaQueue.Instance.DllFilename))
                {
                    asm = _context.LoadFromStream(fs);
                }
                _formulaCSRun = asm.CreateInstance("Beldevo.Run.FormulaCSRun");
            }
            ModelFormulaCSRun run;
            if (!_methods.TryGetValue(methodName, out run))
            {
                MethodInfo mi = _formulaCSRun.GetType().GetMethod(methodName);
                if (mi == null)
                {
                    throw new MissingMethodException("Beldevo.Run.FormulaCSRun", methodName);
                }
                run = new ModelFormulaCSRun
                {
                    MethodInfo = mi,
                    FastInvokeHandler = new DynamicMethodExecutor(mi).Execute,
                    RunAsDouble = mi.GetParameters().Any(p => p.ParameterType == typeof(double))
                };
                _methods.Add(methodName, run);
            }
            return run;
        }
    }
}
