/*
 * Holds a detail table's name, level code and build flag, plus either a relation code or extra
 * table names, depending on the constructor used.
 */
using System.Collections.Generic;

namespace Beldevo.Module2015.Indicators
{
    public class ZBInfodetial
    {
        public string Tablenamedetial;
        public string LevelCode;       //历史级别代码
        public string RelationCode;       //历史隶属
        public bool Buildway;       //构建方式：directly/stepbystep  直接生成/分步生成（语句太长的不能直接构建）
        public List<string> Addtablename;

        /// <summary>
        /// Addtablename stays null on this path.
        /// </summary>
        public ZBInfodetial(string tablenamedetial, string lsjbdm, string lsgxdm, bool buildway)
        {
            Tablenamedetial = tablenamedetial;
            LevelCode = lsjbdm;
            RelationCode = lsgxdm;
            Buildway = buildway;
        }

        public ZBInfodetial(string tablenamedetial, string lsjbdm, List<string> addTablename, bool buildway)
        {
            Tablenamedetial = tablenamedetial;
            LevelCode = lsjbdm;
            Buildway = buildway;
            // Copies the list, so later caller edits don't reach it; RelationCode stays null here.
            Addtablename = new List<string>(addTablename);
        }
    }
}
