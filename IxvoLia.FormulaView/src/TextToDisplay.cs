using Beldevo.Model;
using System.Collections.Generic;

namespace IxvoLia.Formula.View
{
    /// <summary>
    /// The texts the formula editor offers to insert (as the Beldevo edition's TextToDisplay, 016):
    /// the expression words, the code parameters, then "all" and "sourcelsgxdm".
    /// </summary>
    public class TextToDisplay
    {
        public TextToDisplay()
        {
            Text = new List<string>();
            Text.AddRange(FormulaCommentString.ExpressionStr);
            Text.AddRange(FormulaCommentString.ExpressionDmStr);
            Text.Add(FormulaCommentString.All);
            Text.Add(FormulaCommentString.Sourcelsgxdm);
        }

        public List<string> Text { get; private set; }
    }
}
