/*
 * Holds a detail table name, two code strings, a build flag and, optionally, extra table names,
 * set by either constructor.
 */
using System.Collections.Generic;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public class ZBInfodetial
    {
        public string Tablenamedetial;
        public string Lsjbdm;
        public string Lsgxdm;
        public bool Buildway;
        public List<string> Addtablename;
        /// <summary>
        /// Leaves Addtablename null; buildway is true when omitted.
        /// </summary>
        public ZBInfodetial(string tablenamedetial,string lsjbdm,string lsgxdm,bool buildway = true)
        {
            this.Tablenamedetial = tablenamedetial;
            this.Lsjbdm = lsjbdm;
            this.Lsgxdm = lsgxdm;
            this.Buildway = buildway;
        }

        public ZBInfodetial(string tablenamedetial, string lsjbdm, List<string>addTablename, bool buildway)
        {
            this.Tablenamedetial = tablenamedetial;
            this.Lsjbdm = lsjbdm;
            this.Buildway = buildway;
            // Copies the list, so later changes to the caller's list don't show here; a null
            // argument throws. Lsgxdm stays null on this path.
            Addtablename = new List<string>(addTablename);
        }
    }
}
