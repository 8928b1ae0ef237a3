/*
 * Node builds a tree of analysis-table entries, where each node holds identifying and display
 * strings, a ParentID link and a child list that AddChildNode grows. ErrorModel holds one error
 * found at a row and column, with its database column name, error type, message and a related
 * check object.
 */
using System.Collections.Generic;

namespace Beldevo.Year_2017_Rep.View.fxbjy.Model
{
    public class Node
    {

        /// <summary>
        /// This is the backing field for SplitCount. It starts at zero, so a node counts as not
        /// split until the setter is given another value.
        /// </summary>
        private int _splitCount = 0;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Node()
        {
            // Nodes, ParentID and ID start as an empty list and empty strings, so callers can add
            // children or compare IDs without null checks. Name, TableName and the other string
            // properties stay null until they are set.
            Nodes = new List<Node>();
            ParentID = "";
            ID = "";
        }
        /// <summary>
        /// 自身节点编码(必须为英文数字组成).唯一标识一个实体
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 自身节点可以在流程图中直接显示的名称
        /// </summary>
        public string TableName { get; set; }
        /// <summary>
        /// 自身节点包含的可在流程图中直接显示的名称
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// 指标
        /// </summary>
        public string Zhibiao { get; set; }
        /// <summary>
        /// 上级节点ID
        /// </summary>
        public string ParentID { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public string Xuhao { get; set; }
        /// <summary>
        /// 由于四层分析表拆分成两张表。余下少部分的数据需要生成到由于四层分析表拆分成两张表。余下少部分的数据需要生成到xxx_1里面。这个字段记录1 2 3 4层结构代表拆分几次
        ///
        /// </summary>
        public int SplitCount
        {
            get
            {
                return _splitCount;
            }
            set
            {
                _splitCount = value;
            }
        }


        /// <summary>
        /// 是否有校验公式  是(1) 否(0)
        /// </summary>
        public string isJY { get; set; }

        public List<Node> Nodes { get; set; }
        /// <summary>
        /// 增加子节点
        /// </summary>
        /// <param name="child">子节点</param>
        public void AddChildNode(Node child)
        {
            // Nodes has a public setter and can be set to null from outside, so the list is
            // created again before the add. Duplicate or null children are stored as given.
            if (Nodes == null)
            {
                Nodes = new List<Node>();
            }
            this.Nodes.Add(child);
        }
    }


    class ErrorModel
    {
        public int Row { get; set; }

        public int Column { get; set; }

        public string DBColName { get; set; }

        public string ErrorType { get; set; }

        public string ErrorMessage { get; set; }

        public Beldevo.Year_2017_Rep.Model.ModelFXBCheck fxbCheck { get; set; }


    }
}
