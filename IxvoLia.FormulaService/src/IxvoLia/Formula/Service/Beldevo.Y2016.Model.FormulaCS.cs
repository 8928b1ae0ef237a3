/*
 * Declares a delegate that calls a method on a target with an argument array.
 */
using Beldevo.Model;

namespace IxvoLia.Formula.Service
{
    public delegate object FastInvokeHandler(object target,object[] paramters);
}
