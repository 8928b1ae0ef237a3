/*
 * Picks a data-access implementation for each interface according to which database is in use,
 * through one shared Ninject kernel. The only instance is created on first access of Instance, and
 * its private constructor registers every binding once. Each binding is named with the string form
 * of a DataBaseOptions value, such as "MySql", so several implementations of one interface can sit
 * side by side. Resolve<T>() looks up the binding whose name matches the stored option, which
 * stays MySql until SetDataBaseOption changes it; the overload that takes an option ignores the
 * stored one.
 */
using Ninject;
using IxvoLia.Model.Enums;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.Account;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess.Xxlbdm;
using Beldevo.DataAccess.GlbInfo;
using Beldevo.DataAccess.Faxx;
using Beldevo.DataAccess.sjcs;
using Beldevo.DataAccess.Ksxx;
using Beldevo.DataAccess.ValidTip;
using Beldevo.DataAccess.Cxfldm;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.Jblrzt;
using Beldevo.DataAccess.Code;
using Beldevo.DataAccess.DataHelper;
using Beldevo.DataAccess.Controller;


namespace Beldevo.DataAccess
{
    /// <summary>
    /// Callers reach the resolver only through Instance, because the constructor is private.
    /// </summary>
    public class DALResolver
    {
        /// <summary>
        /// Stays null until Instance is first read, so the kernel and all its bindings are built on
        /// first use rather than at type load.
        /// </summary>
        private static DALResolver _Instance;

        public static DALResolver Instance
        {
            get
            {
                // Only the first read constructs the resolver; later reads return the same object
                // and the same kernel.
                if (_Instance == null)
                {
                    _Instance = new DALResolver();
                }
                return DALResolver._Instance;
            }
        }

        /// <summary>
        /// Starts as MySql, so Resolve&lt;T&gt;() picks MySql bindings until SetDataBaseOption is
        /// called.
        /// </summary>
        private DataBaseOptions _DataBaseOption = DataBaseOptions.MySql;

        /// <summary>
        /// The setter is private, so SetDataBaseOption is the only outside way to change the
        /// option.
        /// </summary>
        public DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set { _DataBaseOption = value; }
        }

        /// <summary>
        /// The change affects only later Resolve&lt;T&gt;() calls; objects already resolved keep
        /// the backend they were created for.
        /// </summary>
        public void SetDataBaseOption(DataBaseOptions DataBaseOption)
        {
            this.DataBaseOption = DataBaseOption;
        }

        /// <summary>
        /// Holds every binding registered in the constructor and serves both Resolve overloads.
        /// </summary>
        private IKernel ninjectKernel;
        /// <summary>
        /// Bindings are added here once per process, because this constructor runs only through
        /// Instance.
        /// </summary>
        private DALResolver()
        {
            //初始化IOC容器
            this.ninjectKernel = new StandardKernel();
            //注入
            #region 数据库连接帮助类

            ninjectKernel.Bind<IDataBaseHelper>().To<MySqlHelper>()
               .Named(DataBaseOptions.MySql.ToString());
            // Names come from DataBaseOptions.ToString(), so the names used here must match the
            // names Resolve builds from the same enum values.
            ninjectKernel.Bind<IDataBaseHelper>().To<SQLServerHepler>()
              .Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDataBaseHelper>().To<SqliteHelper>()
              .Named(DataBaseOptions.Sqlite.ToString());

            #endregion

            #region 基础信息类
            #region 考试信息

            //账户
            ninjectKernel.Bind<IAccountDAL>()
             .To<MySqlDALAccount>()
             .Named(DataBaseOptions.MySql.ToString());
            // IAccountDAL has MySql and SqlServer bindings only, so resolving it while the option
            // is Sqlite finds no binding with that name.
            ninjectKernel.Bind<IAccountDAL>()
             .To<SqlServerDALAccount>()
             .Named(DataBaseOptions.SqlServer.ToString());
            //账户地市
            ninjectKernel.Bind<IAccountdbsDAL>()
               .To<MySqlDALAccountdbs>()
               .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IAccountdbsDAL>()
               .To<SqlServerDALAccountdbs>()
               .Named(DataBaseOptions.SqlServer.ToString());
            //行政区域
            ninjectKernel.Bind<IDALRegion>()
                .To<MySqlDALRegion>()
                .Named(DataBaseOptions.MySql.ToString());
            // Region, school, project, series and upper-level file access each have all three
            // backends, so they resolve under any option.
            ninjectKernel.Bind<IDALRegion>()
                .To<SqliteDALRegion>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALRegion>()
                .To<SqlServerDALRegion>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //考场
            ninjectKernel.Bind<IDALSchool>()
                .To<MySqlDALSchool>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALSchool>()
                .To<SqliteDALSchool>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALSchool>()
                .To<SqlServerDALSchool>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //组别代码
            ninjectKernel.Bind<IDALZb>()
                .To<MySqlDALZb>()
                .Named(DataBaseOptions.MySql.ToString());
            //分队编码
            ninjectKernel.Bind<IDALFxb>()
                .To<MySqlDalFxb>()
                .Named(DataBaseOptions.MySql.ToString());
            // The IDALZb binding above exists for MySql only, while IDALFxb also has a SqlServer
            // version.
            ninjectKernel.Bind<IDALFxb>()
                .To<SqlServerDalFxb>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //项目编码
            ninjectKernel.Bind<IDALLsgxdm>()
                .To<MySqlDALLsgxdm>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALLsgxdm>()
                .To<SqliteDALLsgxdm>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALLsgxdm>()
                .To<SqlServerDALLsgxdm>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //系列编码
            ninjectKernel.Bind<IDALXxlbdm>()
                .To<MySqlDALXxlbdm>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALXxlbdm>()
                .To<SqliteDALXxlbdm>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALXxlbdm>()
                .To<SqlServerDALXxlbdm>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //GLB_INFO
            ninjectKernel.Bind<IDALGlbInfo>()
                 .To<MySqlDALGlbInfo>()
                 .Named(DataBaseOptions.MySql.ToString());
            // Like accounts, GLB_INFO, fax files, candidates, codes and controller settings are
            // bound for MySql and SqlServer only.
            ninjectKernel.Bind<IDALGlbInfo>()
                 .To<SqlServerDALGlbInfo>()
                 .Named(DataBaseOptions.SqlServer.ToString());
            //fax文件
            ninjectKernel.Bind<IDALFaxx>()
                .To<MySqlDALFaxx>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALFaxx>()
               .To<SqlServerDALFaxx>()
               .Named(DataBaseOptions.SqlServer.ToString());
            //上级传送文件
            ninjectKernel.Bind<IDALsjcs>()
               .To<MySqlDALsjcs>()
               .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALsjcs>()
               .To<SqliteDALsjcs>()
               .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALsjcs>()
               .To<SqlServerDALsjcs>()
               .Named(DataBaseOptions.SqlServer.ToString());
            //考生
            ninjectKernel.Bind<IDALKsxx>()
                .To<MySqlDALKsxx>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALKsxx>()
               .To<SqlServerDALKsxx>()
               .Named(DataBaseOptions.SqlServer.ToString());
            //联动提醒
            ninjectKernel.Bind<IDALValidTip>()
                .To<MySqlDALValidTip>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALValidTip>()
                .To<SqlServerDALValidTip>()
                .Named(DataBaseOptions.SqlServer.ToString());
            // The Sqlite class for IDALValidTip is spelled SqlliteDALValidTip, but it is
            // registered under the Sqlite name like the others.
            ninjectKernel.Bind<IDALValidTip>()
              .To<SqlliteDALValidTip>()
              .Named(DataBaseOptions.Sqlite.ToString());
            //报考信息预检信息
            ninjectKernel.Bind<IDALCxfldm>()
                .To<SqliteDALCxfldm>()
                .Named(DataBaseOptions.Sqlite.ToString());
            //json状态
            ninjectKernel.Bind<IDALJTableDataState>()
               .To<MySqlDALJTableDataState>()
               .Named(DataBaseOptions.MySql.ToString());
            // The IDALCxfldm binding above is registered only under the Sqlite name. Under the
            // default MySql option Resolve<IDALCxfldm>() finds nothing, so callers need
            // Resolve<IDALCxfldm>(DataBaseOptions.Sqlite).
            ninjectKernel.Bind<IDALJTableDataState>()
                .To<SqliteDALJTableDataState>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTableDataState>()
                .To<SqlServerDALJTableDataState>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //json文件状态
            ninjectKernel.Bind<IDALJTable>()
                .To<MySqlDALJTable>()
                .Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJTable>()
                .To<SqliteDALJTable>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTable>()
                .To<SqlServerDALJTable>()
                .Named(DataBaseOptions.SqlServer.ToString());
            //接收考务包实时状态
            ninjectKernel.Bind<IDALJblrzt>()
                .To<MySqlDALJbluzt>()
                .Named(DataBaseOptions.MySql.ToString());
            // The MySql class for IDALJblrzt is spelled MySqlDALJbluzt, but it serves the same
            // interface.
            ninjectKernel.Bind<IDALJblrzt>()
                .To<SqliteDALJblrzt>()
                .Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJblrzt>()
                 .To<SqlServerDALJblrzt>()
                 .Named(DataBaseOptions.SqlServer.ToString());

            //GK部队编码
            ninjectKernel.Bind<IDALCode>()
                 .To<MySqlDALCode>()
                .Named(DataBaseOptions.MySql.ToString());
            // Only MySql and SqlServer are bound for codes and, below, for controller settings.
            ninjectKernel.Bind<IDALCode>()
                .To<SqlServerDALCode>()
                .Named(DataBaseOptions.SqlServer.ToString());

            //GK 考区全部控制参数配置信息
            ninjectKernel.Bind<IDALController>()
                .To<MySqlDALController>()
                .Named(DataBaseOptions.MySql.ToString());
            // The last registration; any interface not bound in this constructor cannot be
            // resolved by either overload.
            ninjectKernel.Bind<IDALController>()
               .To<SqlServerDALController>()
               .Named(DataBaseOptions.SqlServer.ToString());
            #endregion

            #endregion
        }
        /// <summary>
        /// 泛型处理方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T Resolve<T>() where T : class
        {
            // The kernel is queried again on every call, so each call gets whatever Ninject's
            // binding scope yields, which is a new instance under its default transient scope. For
            // example, after SetDataBaseOption(DataBaseOptions.SqlServer), Resolve<IDALSchool>()
            // asks for the name "SqlServer" and receives a SqlServerDALSchool.
            return ninjectKernel.Get<T>(DataBaseOption.ToString());
        }

        public T Resolve<T>(DataBaseOptions DataBaseOption) where T : class
        {
            // The parameter shadows the DataBaseOption property, so this overload uses only the
            // option passed in and leaves the stored option unchanged.
            // Resolve<IDALRegion>(DataBaseOptions.Sqlite) therefore yields SqliteDALRegion even
            // while MySql is the stored option.
            return ninjectKernel.Get<T>(DataBaseOption.ToString());
        }
    }
}
