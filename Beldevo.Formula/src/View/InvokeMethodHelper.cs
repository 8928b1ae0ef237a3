using System.Reflection;

namespace Beldevo.Formula.View
{
    /// <summary>
    /// Calls a method of the target, public or not, by its name, without arguments: the edit view's
    /// buttons pass the name of the handler to run (FormulaCheck, FormulaNew, ...) as their command
    /// parameter.
    /// </summary>
    public class InvokeMethodHelper
    {
        public object InvokeMethod(object target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method.Invoke(target, null);
        }
    }
}
