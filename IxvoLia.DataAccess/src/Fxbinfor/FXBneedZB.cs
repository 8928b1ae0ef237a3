/*
 * Holds two string lists and two strings, with no behavior of its own.
 */
using System;
using System.Collections.Generic;


namespace IxvoLia.DataAccess.Fxbinfor
{
    public class FXBneedZB
    {
        /// <summary>
        /// Starts null, because the constructor assigns nothing, so callers must set it before use.
        /// </summary>
        public List<String> Xuhao;
        public List<String> Zname;
        public string ZBTableName = string.Empty;
        public string lsgxdm = string.Empty;
        public FXBneedZB()
        { }
    }
}
