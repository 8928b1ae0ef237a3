/*
 * Lets subclasses raise change notifications from a lambda such as () => this.Name instead of a
 * string, by reading the property name out of the expression body.
 */
using System;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.csjl.ViemModel
{
    public class BaseTreeViewModel : ModelBase
    {

        protected void RaisePropertyChanged<T>(Expression<Func<T>> action)
        {
            var propertyName = GetPropertyName<T>(action);
            base.RaisePropertyChanged(propertyName);
        }

        private static string GetPropertyName<T>(Expression<Func<T>> action)
        {
            // The cast throws unless the lambda body is a plain member access; a method call or
            // constant in the lambda fails here.
            var expression = (MemberExpression)action.Body;
            return expression.Member.Name;
        }
    }
}
