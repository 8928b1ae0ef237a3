using Beldevo.Year_2017_Rep.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.Ksxx
{
    /// <summary>
    /// Data access for this table, as its engine classes implement it (DALResolver binds one per engine).
    /// </summary>
    public interface IDALKsxx
    {
        DataTable SelectFeiXueXiao(string tableName, string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs);
    }
}
