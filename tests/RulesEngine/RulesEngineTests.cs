/*
 * Tests RuleParser, FormulaCheck and ExpressionSerializabler. RuleParser compiles text to an
 * Expression, or to null with GetErrorInfor text, and Execute turns it into a string. FormulaCheck
 * compiles into a static formula store and runs a stored formula by id in two ways. The function
 * tables are static, so the constructor registers them again before each test.
 */
using System.Collections.Generic;
using RulesEngine;
using Xunit;

namespace AnnualReport.Tests.RulesEngine
{
    /// <summary>
    /// The function tables and the FormulaCheck list are static in the engine, so every test that
    /// touches them stays in this one class (xUnit runs a class's tests one after another).
    /// </summary>
    public class RulesEngineTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test and puts back
        /// the smaller tables after the test that also registers subs and compare.
        /// </summary>
        public RulesEngineTests()
        {
            // The tables the formula editor registers (FormulaEditViewModel.SetComputeExpressionParam).
            FormulaCheck.SetParameters(
                new Dictionary<string, string> { { "abs", "ABS" }, { "max", "MAX" }, { "min", "MIN" } },
                new Dictionary<string, string> { { "list", "LIST" } });
        }

        // Parameter keys as the table views build them: "Table.Cell".
        private static RuleParser Parser(params string[] nameValues)
        {
            // Arguments are read in pairs: Parser("a", "10", "b", "4") gives a=10 and b=4. An odd
            // count fails at nameValues[i + 1], and a repeated name fails in Dictionary.Add.
            var values = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                values.Add(nameValues[i], nameValues[i + 1]);
            }
            var parser = new RuleParser();
            parser.SetParameters(values);
            return parser;
        }

        [Fact]
        public void FormulaCompiledAndExecutedWithParameters()
        {
            var parser = Parser("jb01.A1", "3", "jb01.A2", "4");
            // With A1=3 and A2=4 this is 3 + 4*(2-1)/2 = 3 + 2 = 5.
            Expression exp = parser.Compile("jb01.A1+jb01.A2*(2-1)/2");

            Assert.NotNull(exp);
            Assert.Equal("5", parser.Execute(exp));
        }

        [Fact]
        public void OperatorsKeepPrecedenceAndLeftToRightOrder()
        {
            var parser = Parser("a", "10", "b", "4");

            // With a=10 and b=4: (10-4)-2=4 rather than 10-(4-2)=8; (10/4)*2=5, so division is not
            // integer division; -10+4=-6; 6>5 and 10>-1 give true; ';' joins the results as
            // "14;true"; max(10,4,12)=12.
            Assert.Equal("4", parser.Execute(parser.Compile("a-b-2")));
            Assert.Equal("5", parser.Execute(parser.Compile("a/b*2")));
            Assert.Equal("-6", parser.Execute(parser.Compile("-a+b")));
            Assert.Equal("true", parser.Execute(parser.Compile("a-b>b+1&&a>-1")));
            Assert.Equal("14;true", parser.Execute(parser.Compile("a+b;a!=b")));
            Assert.Equal("12", parser.Execute(parser.Compile("max(a,b,abs(-12))")));
        }

        [Fact]
        public void IfRuleTakesTheBranchItsConditionSelects()
        {
            var parser = Parser("a", "3");
            // With a=3, the braced condition holds and gives 3*2=6. The "then" form fails and
            // gives 3-1=2. A failed condition with no else gives "pass".
            Expression braces = parser.Compile("if(a>2){a*2}else{a-1}");
            Expression words = parser.Compile("if a<2 then a*2 else a-1");
            Expression noElse = parser.Compile("if(a<2){a}");

            Assert.Equal("6", parser.Execute(braces));
            Assert.Equal("2", parser.Execute(words));
            Assert.Equal("pass", parser.Execute(noElse));
        }

        [Fact]
        public void BooleanParameterAndSpacedFunctionArgumentsAreRead()
        {
            // subs and compare as the formula editor registers them too.
            FormulaCheck.SetParameters(
                new Dictionary<string, string> { { "abs", "ABS" }, { "max", "MAX" }, { "min", "MIN" }, { "subs", "SUBS" }, { "compare", "COMPARE" } },
                new Dictionary<string, string> { { "list", "LIST" } });
            // s holds its own quotes, so it is a string value and the results come back quoted.
            // subs(s, 2, 3) takes three characters starting at the second, and compare gives "0"
            // for equal strings.
            var parser = Parser("a", "3", "t", "true", "s", "\"abcdef\"");

            Assert.Equal("true", parser.Execute(parser.Compile("t&&a>1")));
            Assert.Equal("\"bcd\"", parser.Execute(parser.Compile("subs(s, 2, 3)")));
            Assert.Equal("\"0\"", parser.Execute(parser.Compile("compare(s, \"abcdef\")")));
            Assert.Equal("\"0\"", parser.Execute(parser.Compile("compare(s,s)")));
        }

        [Fact]
        public void CompileRejectsUnknownNamesAndBadText()
        {
            var parser = Parser("a", "3");

            // A lone unknown name gets the "不存在" message, while the same name inside a longer
            // expression gets the whole-expression message instead.
            Assert.Null(parser.Compile("b"));
            Assert.Equal("b不存在", parser.GetErrorInfor());
            Assert.Null(parser.Compile("a+b"));
            Assert.Equal("【a+b】表达式错误", parser.GetErrorInfor());
            Assert.Null(parser.Compile("if(a>2){a"));
            Assert.Null(parser.Compile("a+#"));
        }

        [Fact]
        public void FormulaCheckRejectsWrongFormulaWithItsErrorText()
        {
            var check = new FormulaCheck();
            check.SetParameters(new Dictionary<string, string> { { "a", "3" } });
            string error = string.Empty;
            // The store's count is taken first, so the last assert shows that failed compiles
            // store nothing. A missing ')' and an extra ')' give different messages.
            int count = FormulaCheck.GetFormulaDicNum();

            Assert.False(check.CompileExpression("(a+1", "unbalanced", ref error));
            Assert.Contains("表达式错误", error);
            Assert.False(check.CompileExpression("a+1)", "unbalanced", ref error));
            Assert.Contains("括号不匹配", error);
            Assert.Equal(count, FormulaCheck.GetFormulaDicNum());
        }

        [Fact]
        public void FormulaCheckStoresCompiledFormulaAndBothRunnersAgree()
        {
            var check = new FormulaCheck();
            check.SetParameters(new Dictionary<string, string> { { "a", "3" }, { "b", "5" } });
            string error = string.Empty;
            // The count before compiling is used as the id the new formula is stored under.
            string id = FormulaCheck.GetFormulaDicNum().ToString();

            // With a=3 and b=5 the condition holds: max(3,5)-3*2 = -1, and 5/3 > 1 gives true.
            // Both runners end every result with ';', unlike Execute.
            Assert.True(check.CompileExpression("if(a<b&&b>0){max(a,b)-a*2;b/a>1}else{0}", "d", ref error));
            Assert.Equal("编译通过", error);

            string direct = string.Empty;
            string suffix = string.Empty;
            Assert.True(check.RunExpression(id, ref direct));
            Assert.True(check.RunExpression_suffix(id, ref suffix));
            Assert.Equal("-1;true;", direct);
            Assert.Equal(direct, suffix);
        }

        [Fact]
        public void ExpressionWrittenToTextAndReadBackRunsTheSame()
        {
            var parser = Parser("a", "3", "b", "5");
            // With a=3 and b=5 the outer condition fails, and the inner a==3 yields b-a=2 and a=3,
            // so Execute gives "2;3".
            Expression exp = parser.Compile("if(a>b){a-b}else{if(a==3){b-a;a}else{0}}");
            exp.expressindescribe = "nested";
            var serializer = new ExpressionSerializabler();

            Expression read = serializer.StringToExpression(serializer.ExpressionToString(exp));

            Assert.NotNull(read);
            Assert.Equal(exp.input, read.input);
            Assert.Equal("nested", read.expressindescribe);
            Assert.Equal("2;3", parser.Execute(read));
            string suffix = string.Empty;
            // The single-tree suffix runner also ends each result with ';'.
            Assert.True(parser.RunsExpression_single_suffix(ref read.tree, ref suffix));
            Assert.Equal("2;3;", suffix);
        }

        [Fact]
        public void ReadingBrokenTextGivesNull()
        {
            var serializer = new ExpressionSerializabler();
            var parser = Parser("a", "1");
            string text = serializer.ExpressionToString(parser.Compile("a+1"));

            // Removing the end marker or changing a treeleft value makes StringToExpression return
            // null rather than throw.
            Assert.Null(serializer.StringToExpression(text.Replace("Formulaend:1", "")));
            Assert.Null(serializer.StringToExpression(text.Replace("treeleft:0", "treeleft:7")));
        }
    }
}
