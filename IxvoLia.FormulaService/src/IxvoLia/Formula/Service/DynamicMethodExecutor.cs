/*
 * Turns a reflected method into a delegate that can be called many times with an untyped instance
 * and an object array of arguments. The constructor builds that delegate once from an expression
 * tree. Each array element is cast to its parameter's type, and the instance is cast to the
 * method's reflected type unless the method is static. The call's result is boxed to object, and
 * void methods are wrapped so that Execute returns null for them.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace IxvoLia.Formula.Service
{
    public class DynamicMethodExecutor
    {

        /// <summary>
        /// Compiled once in the constructor and reused by every Execute call. Its first argument is
        /// ignored for static methods.
        /// </summary>
        private Func<object, object[], object> m_execute;

        public DynamicMethodExecutor(MethodInfo methodInfo)
        {
            m_execute = GetExecuteDelegate(methodInfo);
        }

        public Object Execute(object instance, params object[] parameters)
        {
            return m_execute(instance, parameters);
        }

        private Func<object, object[], object> GetExecuteDelegate(MethodInfo methodInfo)
        {
            // parameters to execute
            ParameterExpression instanceParameter = Expression.Parameter(typeof(object), "instance");
            ParameterExpression parametersParameter = Expression.Parameter(typeof(object[]), "parameters");

            // build parameter list
            System.Collections.Generic.List<Expression> parameterExpressions = new System.Collections.Generic.List<System.Linq.Expressions.Expression>();
            ParameterInfo[] paramInfos = methodInfo.GetParameters();
            // Arguments are matched by position. For a method (int a, string b) the call becomes
            // (int)parameters[0] and (string)parameters[1]. An array that is too short fails with
            // an index error when called, and a wrongly typed element fails with an invalid cast.
            for (int i = 0; i < paramInfos.Length; i++)
            {
                // (Ti)parameters[i]
                UnaryExpression valueObj = Expression.Convert(Expression.ArrayIndex(parametersParameter, Expression.Constant(i)), paramInfos[i].ParameterType);
                parameterExpressions.Add(valueObj);
            }

            // non-instance for static method, or ((TInstance)instance)
            Expression instanceExpression = methodInfo.IsStatic ? null : Expression.Convert(instanceParameter, methodInfo.ReflectedType);

            // static invoke or ((TInstance)instance).Method
            MethodCallExpression methodCall = Expression.Call(instanceExpression, methodInfo, parameterExpressions);

            // ***** Method without return value
            if (methodCall.Type == typeof(void))
            {
                // A Func<object, object[], object> lambda needs a value, so a void call is
                // compiled as an Action instead.
                Expression<Action<object, object[]>> lambda = Expression.Lambda<Action<object, object[]>>(
                methodCall, instanceParameter, parametersParameter);

                Action<object, object[]> execute = lambda.Compile();
                // The wrapper gives void methods the same delegate shape as the others, with null
                // as the result.
                return delegate(object instance, object[] parameters)
                {
                    execute(instance, parameters);
                    return null;
                };
            }
            // ***** Method with return value, then cast to (object)
            // must coerce methodCall to match Func<...> re return type
            // (object)((TInstance)instance).Method((T0)parameters[0], (T1)parameters[1], ...)
            UnaryExpression instanceCast = Expression.Convert(methodCall, typeof(object));
            return Expression.Lambda<Func<object, object[], object>>(instanceCast, instanceParameter, parametersParameter).Compile();

        }
    }
}
