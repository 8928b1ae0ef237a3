using System.Collections.Generic;
using System.Collections.ObjectModel;
using Beldevo.Formula.Service;
using Beldevo.Model;
using RulesEngine;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection.Emit;

namespace Beldevo.Formula.Service
{
    /// <summary>
    /// Target, arguments and result are all typed object, so value-type arguments and results pass
    /// boxed.
    /// </summary>
    public delegate object FastInvokeHandler(object target, object[] paramters);

    /// <summary>
    /// 表结构的数据验证公式方法
    /// 添加、增加结构公式，运行、校验数据公式
    /// </summary>
    public interface JTableFormulaManagerBase
    {

        /// <summary>
        /// 验证Formula是否正确
        /// </summary>
        /// <param name="inputFormula">带转换为正确算法的Formula</param>
        /// <param name="msg">返回错误信息</param>
        /// <returns></returns>
        RulesEngine.Expression CheckFormula(string inputFormula, out string msg, Dictionary<string, string> ParDic);

        /// <summary>
        /// 运行公式
        /// </summary>
        /// <param name="Formula">算法表达式</param>
        /// <returns></returns>
        object RunFormula(RulesEngine.Expression Formula, Dictionary<string, string> ParDic);

        /// <summary>
        /// 配置结构数据验证公式
        /// </summary>
        /// <param name="Formula">table和column的Name组合公式</param>
        /// <returns></returns>
        bool AddorSaveFormula(ModelFormulaItem Formula);


        /// <summary>
        /// 保存数据
        /// </summary>
        void SaveLoacalFile();

        /// <summary>
        /// 通过ID取得ModelFormulaItem
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        ModelFormulaItem FingdById(string id);

        /// <summary>
        /// 根据ID删除公式
        /// </summary>
        /// <param name="id"></param>
        void DeletFormulaById(string id);




        /// <summary>
        /// 配置公式集合
        /// </summary>
        ObservableCollection<ModelFormulaItem> ModelFormulaItemCollection { get; }

        /// <summary>
        /// 取得表结构表验证公式队列
        /// </summary>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        List<ModelFormulaItem> GetModelFormulaItemsByTableNames(List<string> tableNames);


        #region 普通公式代码生成
        /// <summary>
        /// Turns a checked expression into C# source text; CompileFormula and RunCSFormula take the
        /// same expression and formula pair.
        /// </summary>
        string GetCSFromExpression(Expression exp, ModelFormulaItem _Formula);

        /// <summary>
        /// CompilerResults is the CodeDom result type; compile errors appear in its Errors
        /// collection rather than being thrown.
        /// </summary>
        CompilerResults CompileFormula(Expression exp, ModelFormulaItem _Formula);

        /// <summary>
        /// Takes the same string-to-string dictionary as RunFormula, so every input value arrives
        /// as a string.
        /// </summary>
        object RunCSFormula(Expression exp, Dictionary<string, string> ParDic, ModelFormulaItem _Formula);

        /// <summary>
        /// Error text comes back through msg, so callers should read it when the result is false.
        /// </summary>
        bool CompileAllFormulaToDll(out string msg, Dictionary<string, string> ParDic);
        #endregion


        #region 导入与导出
        /// <summary>
        /// 将所有公式保存到文件
        /// </summary>
        /// <param name="filename"></param>
        void OutPut(string filename);


        /// <summary>
        /// 从文件中导入数据
        /// </summary>
        /// <param name="filename"></param>
        void Import(string filename);

        #endregion

        #region 清除数据
        void ClearDate();
        #endregion
    }
}
