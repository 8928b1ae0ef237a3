/*
 * Declares a parameterless delegate type that returns nothing.
 */
namespace IxvoLia.JTableLib
{
    using System.Linq.Expressions;
    public delegate void InitLastYearData();
}
