/*
 * Builds a fixed list of display strings from FormulaCommentString, in this order: every
 * ExpressionStr entry, then every ExpressionDmStr entry, then All, then Sourcelsgxdm. The list is
 * filled once in the constructor, and only this class can replace it.
 */
using Beldevo.Model;
using System.Collections.Generic;

namespace Beldevo.Formula.View
{
    public class TextToDisplay
    {
        public TextToDisplay()
        {
            Text = new List<string>();
            foreach (var item in FormulaCommentString.ExpressionStr)
            {
                Text.Add(item);
            }
            foreach (var item in FormulaCommentString.ExpressionDmStr)
            {
                Text.Add(item);
            }
            Text.Add(FormulaCommentString.All);
            Text.Add(FormulaCommentString.Sourcelsgxdm);
        }

        public List<string> Text
        {
            get;
            private set;
        }
    }
}
