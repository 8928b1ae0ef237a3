/*
 * Declares two enumerations, ExpressSign and Operate; Operate lists arithmetic, bracket, logical
 * and comparison operators.
 */
using System;
using System.Windows;



namespace RulesEngine
{
    public enum ExpressSign
    {
        Symbols,
        Variable,
        Func,
        Begin,
        End,
        Nothing
    }

    public enum Operate
    {
        /// <summary>
        /// Each member's integer is pinned explicitly, so it stays the same if members are
        /// reordered; nothing is 0, the enum's default.
        /// </summary>
        nothing = 0,
        add = 1,
        subtract = 2,
        multiply = 3,
        divide = 4,
        leftbracket = 5,
        rightbracket = 6,
        and = 7,
        or = 8,
        notequal = 9,
        equal = 10,
        equalmore = 11,
        equalless = 12,
        more = 13,
        less = 14
    }
}
