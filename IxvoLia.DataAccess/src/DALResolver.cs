/*
 * Maps each data-access interface to one implementation per database engine through a Ninject
 * kernel, and hands out the implementation for the engine chosen at runtime. Each binding is keyed
 * by the name of a DataBaseOptions member. The single instance creates every binding in its
 * private constructor. SetDataBaseOption changes the engine used by later parameterless Resolve
 * calls, starting from MySql. Callers either resolve against that shared choice or pass an engine
 * explicitly, and SqlHelper gets its database helper from here on first use.
 */
using Ninject;

namespace IxvoLia.DataAccess
{
    using global::IxvoLia.DataAccess.Account;
    using global::IxvoLia.DataAccess.Controller;
    using global::IxvoLia.DataAccess.Code;
    using global::IxvoLia.DataAccess.Cxfldm;
    using global::IxvoLia.DataAccess.DataHelper;
    using global::IxvoLia.DataAccess.Faxx;
    using global::IxvoLia.DataAccess.Fxbinfor;
    using global::IxvoLia.DataAccess.GlbInfo;
    using global::IxvoLia.DataAccess.JTable;
    using global::IxvoLia.DataAccess.JTableDataState;
    using global::IxvoLia.DataAccess.Jblrzt;
    using global::IxvoLia.DataAccess.Ksxx;
    using global::IxvoLia.DataAccess.Lsgxdm;
    using global::IxvoLia.DataAccess.Region;
    using global::IxvoLia.DataAccess.School;
    using global::IxvoLia.DataAccess.sjcs;
    using global::IxvoLia.DataAccess.ValidTip;
    using global::IxvoLia.DataAccess.Xxlbdm;
    using global::IxvoLia.DataAccess.Zbinfor;
    using global::IxvoLia.Model.Enums;

    public class DALResolver
    {

        #region Singleton
        /// <summary>
        /// Created on the first read of Instance, which also runs the constructor, so all bindings
        /// exist before any Resolve can be called.
        /// </summary>
        private static DALResolver _Instance = null;
        public static DALResolver Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new DALResolver();
                return _Instance;
            }
        }       
        /// <summary>
        /// Engine name used by Resolve&lt;T&gt;(). Changing it does not affect objects already
        /// resolved, such as the helper SqlHelper caches on its first read, so it must be set
        /// before that first read to take effect there.
        /// </summary>
        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set { _DataBaseOption = value; }
        }
        public void SetDataBaseOption(DataBaseOptions DataBaseOption)
        {
            this.DataBaseOption= DataBaseOption;
        }

        /// <summary>
        /// Starts as MySql, so without a SetDataBaseOption call every parameterless Resolve asks
        /// for the MySql-named binding.
        /// </summary>
        private DataBaseOptions _DataBaseOption = DataBaseOptions.MySql;

        #endregion

        #region Ninject Kernel             

        /// <summary>
        /// Filled only in the constructor; Resolve reads from it but no other code adds or removes
        /// bindings.
        /// </summary>
        IKernel ninjectKernel;
        private DALResolver()
        {
            //注入绑定子项
             ninjectKernel = new StandardKernel();

            // Each binding's name is the enum member's ToString() text, such as "MySql", and both
            // Resolve overloads look up by the same text, so the two stay in step if a member is
            // renamed.
            ninjectKernel.Bind<IDataBaseHelper>().To<MySqlHelper>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDataBaseHelper>().To<SQLServerHepler>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDataBaseHelper>().To<SqliteHelper>().Named(DataBaseOptions.Sqlite.ToString());

            // Not every interface has all three engines: IAccountDAL, IAccountdbsDAL, IDALZb,
            // IDALFxb, IDALGlbInfo, IDALFaxx, IDALKsxx, IDALCode and IDALController have no Sqlite
            // binding, and IDALCxfldm is bound only for Sqlite. Ninject fails when asked for a
            // name with no binding and does not fall back to another engine.
            ninjectKernel.Bind<IAccountDAL>().To<MySqlDALAccount>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IAccountDAL>().To<SqlServerDALAccount>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IAccountdbsDAL>().To<MySqlDALAccountdbs>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IAccountdbsDAL>().To<SqlServerDALAccountdbs>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALRegion>().To<MySqlDALRegion>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALRegion>().To<SqliteDALRegion>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALRegion>().To<SqlServerDALRegion>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALSchool>().To<MySqlDALSchool>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALSchool>().To<SqliteDALSchool>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALSchool>().To<SqlServerDALSchool>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALZb>().To<MySqlDALZb>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALZb>().To<SqlServerDALZb>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALFxb>().To<MySqlDalFxb>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALFxb>().To<SqlServerDalFxb>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALLsgxdm>().To<MySqlDALLsgxdm>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALLsgxdm>().To<SqliteDALLsgxdm>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALLsgxdm>().To<SqlServerDALLsgxdm>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALXxlbdm>().To<MySqlDALXxlbdm>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALXxlbdm>().To<SqliteDALXxlbdm>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALXxlbdm>().To<SqlServerDALXxlbdm>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALGlbInfo>().To<MySqlDALGlbInfo>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALGlbInfo>().To<SqlServerDALGlbInfo>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALFaxx>().To<MySqlDALFaxx>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALFaxx>().To<SqlServerDALFaxx>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALsjcs>().To<MySqlDALsjcs>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALsjcs>().To<SqliteDALsjcs>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALsjcs>().To<SqlServerDALsjcs>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALKsxx>().To<MySqlDALKsxx>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALKsxx>().To<SqlServerDALKsxx>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALValidTip>().To<MySqlDALValidTip>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALValidTip>().To<SqlServerDALValidTip>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALValidTip>().To<SqlliteDALValidTip>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALCxfldm>().To<SqliteDALCxfldm>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTableDataState>().To<MySqlDALJTableDataState>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJTableDataState>().To<SqliteDALJTableDataState>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTableDataState>().To<SqlServerDALJTableDataState>().Named(DataBaseOptions.SqlServer.ToString());

            ninjectKernel.Bind<IDALJTable>().To<MySqlDALJTable>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJTable>().To<SqliteDALJTable>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTable>().To<SqlServerDALJTable>().Named(DataBaseOptions.SqlServer.ToString());          

            ninjectKernel.Bind<IDALJblrzt>().To<MySqlDALJbluzt>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJblrzt>().To<SqliteDALJblrzt>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJblrzt>().To<SqlServerDALJblrzt>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALCode>().To<MySqlDALCode>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALCode>().To<SqlServerDALCode>().Named(DataBaseOptions.SqlServer.ToString());

            ninjectKernel.Bind<IDALController>().To<MySqlDALController>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALController>().To<SqlServerDALController>().Named(DataBaseOptions.SqlServer.ToString());
        }

        #endregion

        #region 服务解析

        /// <summary>
        /// Asks the kernel for T under the current DataBaseOption name. No binding sets a scope, so
        /// Ninject's default transient scope builds a new instance on each call.
        /// </summary>
        public T Resolve<T>() where T : class
        {
            return ninjectKernel.Get<T>(DataBaseOption.ToString());
        }

        /// <summary>
        /// Resolves for the engine passed in and neither reads nor changes the shared
        /// DataBaseOption; the parameter hides the property of the same name.
        /// </summary>
        public T Resolve<T>(DataBaseOptions DataBaseOption) where T : class
        {
            return ninjectKernel.Get<T>(DataBaseOption.ToString());
        }

        #endregion

    }

}
