/*
 * Wraps a reflected method in a delegate compiled from an expression tree, so it can be called
 * with an untyped instance and an object array of arguments. The constructor builds the delegate
 * once and stores it in the field, and Execute only forwards to it. A void method is wrapped to
 * return null, and any other result is boxed to object.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Beldevo.Formula.Service
{
    public class DynamicMethodExecutor
    {
        Func<object, object[], object> m_execute;

        /// <summary>
        /// 构建一个代理方法的DynamicMethodExecutor对象
        /// </summary>
        /// <param name="methodInfo">需要进行Code Generation的方法</param>
        public DynamicMethodExecutor(MethodInfo methodInfo)
        {
            m_execute = GetExecuteDelegate(methodInfo);
        }

        public object Execute(object instance, params object[] parameters)
        {
            return m_execute(instance, parameters);
        }

        /// <summary>
        /// 利用ExpressionTree重新生成了一个等同于methodInfo的方法
        /// </summary>
        /// <param name="methodInfo">待生成的方法</param>
        /// <returns></returns>
        private Func<object, object[], object> GetExecuteDelegate(MethodInfo methodInfo)
        {
            ParameterExpression instance = Expression.Parameter(typeof(object), "instance");
            ParameterExpression parameters = Expression.Parameter(typeof(object[]), "parameters");
            var parameterExpressions = new List<Expression>();
            var paramInfos = methodInfo.GetParameters();
            for (int i = 0; i < paramInfos.Length; i++)
            {
                // Each argument is read by its position and converted to the declared parameter
                // type, so the array must hold at least as many items as the method has
                // parameters, each convertible to its parameter's type, or the call fails when
                // invoked.
                var valueObj = Expression.ArrayIndex(parameters, Expression.Constant(i));
                var valueCast = Expression.Convert(valueObj, paramInfos[i].ParameterType);
                parameterExpressions.Add(valueCast);
            }

            // A static method gets a null target expression; for an instance method the target is
            // converted to the reflected type.
            var instanceCast = (methodInfo.IsStatic) ? null : Expression.Convert(instance, methodInfo.ReflectedType);
            var methodCall = Expression.Call(instanceCast, methodInfo, parameterExpressions);
            // A void call cannot be converted to object, so it is compiled as an Action and then
            // wrapped to return null.
            if (methodCall.Type == typeof(void))
            {
                var execute = Expression.Lambda<Action<object, object[]>>(methodCall, instance, parameters).Compile();
                return (instanceObj, paramObjs) =>
                {
                    execute(instanceObj, paramObjs);
                    return null;
                };
            }
            else
            {
                UnaryExpression castMethodCall = Expression.Convert(methodCall, typeof(object));
                return Expression.Lambda<Func<object, object[], object>>(castMethodCall, instance, parameters).Compile();
            }
        }
    }
}
