/*
 * Keeps a Ninject kernel that binds each data-access interface to one implementation per database
 * kind, with the enum value's name as the binding name, and hands out instances for either the
 * stored database kind or one passed in. The kernel and all its bindings are built once, in the
 * private constructor, which runs only through the lazily created Instance property. Every caller
 * therefore shares one set of bindings and one stored database kind. That kind starts as MySql and
 * changes only through SetDataBaseOption, so changing it affects every later parameterless Resolve
 * call from anywhere in the program.
 */
using Ninject;
using Beldevo.Year_2017_Rep.DataAccess.DataHelper;
using Beldevo.Year_2017_Rep.DataAccess.Account;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Lsgxdm;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.DataAccess.Faxx;
using Beldevo.Year_2017_Rep.DataAccess.sjcs;
using Beldevo.Year_2017_Rep.DataAccess.Ksxx;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using Beldevo.Year_2017_Rep.DataAccess.Cxfldm;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.Jblrzt;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.Controller;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.DataAccess.sjdb;
using Beldevo.Year_2017_Rep.DataAccess.Jbyytj;
using Beldevo.Year_2017_Rep.DataAccess.changedqdm;
using Beldevo.Year_2017_Rep.DataAccess.Fxbg;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.IDAL;
namespace Beldevo.Year_2017_Rep.DataAccess
{
    /// <summary>
    /// 提供BLL获取DAL实例的类
    /// 在此决定系统采用何种数据库
    /// </summary>
    public class DALResolver
    {
        /// <summary>
        /// Created in the constructor and never replaced, so the bindings stay fixed for the life
        /// of the shared resolver.
        /// </summary>
        private IKernel ninjectKernel;
        /// <summary>
        /// 单例模式类对象变量
        /// </summary>
        private static DALResolver _Instance;
        /// <summary>
        /// 单类模式新
        /// </summary>
        public static DALResolver Instance
        {
            get
            {
                // The resolver is built on the first read and the same object is returned
                // afterwards, so its kernel and stored database kind are shared by all callers.
                if (_Instance == null)
                    _Instance = new DALResolver();
                return _Instance;
            }
        }
        /// <summary>
        /// 数据库类型
        /// </summary>
        public DataBaseOptions DataBaseOption
        {
            // Read by the parameterless Resolve on every call, so the current value, not the value
            // at startup, decides which implementation is returned.
            get{return _DataBaseOption;}
            // Private so the stored kind can only be changed through SetDataBaseOption.
            private set{ _DataBaseOption=value;}
        }
        /// <summary>
        /// 设置数据库类型
        /// </summary>
        /// <param name="DataBaseOption">数据库类型</param>
        public void SetDataBaseOption(DataBaseOptions DataBaseOption)
        {
            // This changes the stored kind for every caller of the shared instance. Objects
            // resolved earlier keep their concrete types; only later parameterless Resolve calls
            // see the new kind.
            this.DataBaseOption = DataBaseOption;
        }
        /// <summary>
        /// MySql stays the selected kind until SetDataBaseOption is called, so Resolve&lt;T&gt;()
        /// with no argument asks for MySql bindings by default.
        /// </summary>
        private DataBaseOptions _DataBaseOption = DataBaseOptions.MySql;
        /// <summary>
        /// 默认调用构造方法初始化DataBaseOption为mysql
        /// </summary>
        private DALResolver()
        {
            // A fresh kernel with no bindings; everything it can resolve is registered by the Bind
            // calls below.
            ninjectKernel = new StandardKernel();
            //绑定数据库数据访问层
           ninjectKernel.Bind<IDataBaseHelper>().To<MySqlHelper>().Named(DataBaseOptions.MySql.ToString());
            // The three helper bindings share IDataBaseHelper and differ only by name, so the name
            // passed at resolve time picks MySqlHelper, SQLServerHepler or SqliteHelper.
            ninjectKernel.Bind<IDataBaseHelper>().To<SQLServerHepler>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDataBaseHelper>().To<SqliteHelper>().Named(DataBaseOptions.Sqlite.ToString());

            //绑定mysql数据库
            ninjectKernel.Bind<IAccountDAL>().To<MySqlDALAccount>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IAccountdbsDAL>().To<MySqlDALAccountdbs>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALRegion>().To<MySqlDALRegion>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALSchool>().To<MySqlDALSchool>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALZb>().To<MySqlDALZb>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALFxb>().To<MySqlDalFxb>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALLsgxdm>().To<MySqlDALLsgxdm>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALXxlbdm>().To<MySqlDALXxlbdm>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALGlbInfo>().To<MySqlDALGlbInfo>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALFaxx>().To<MySqlDALFaxx>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALsjcs>().To<MySqlDALsjcs>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALKsxx>().To<MySqlDALKsxx>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALValidTip>().To<MySqlDALValidTip>().Named(DataBaseOptions.MySql.ToString());
            // Although it sits among the MySql bindings, this one is named for Sqlite. Only the
            // name decides which database a binding serves, so the order of the Bind calls has no
            // effect.
            ninjectKernel.Bind<IDALCxfldm>().To<SqliteDALCxfldm>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALCxfldm>().To<MySqlDALCxfldm>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJTableDataState>().To<MySqlDALJTableDataState>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJTable>().To<MySqlDALJTable>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJblrzt>().To<MySqlDALJbluzt>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALCode>().To<MySqlDALCode>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALController>().To<MySqlDALController>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALFxbjy>().To<MySqlDalFxbjy>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALSjdb>().To<MySqlDALSjdb>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<Ijblrdbvalidtip>().To<MySqlDALjblrdbvalidtip>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALJbyytj>().To<MySqlDALJbyytj>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDALchangedqdm>().To<MySqlDALchangedqdm>().Named(DataBaseOptions.MySql.ToString());
            ninjectKernel.Bind<IDalFxbg>().To<MysqlDalFxbg>().Named(DataBaseOptions.MySql.ToString());
            // Each interface and name pair is bound once, so a named request matches a single
            // binding. A second binding with the same pair would make the request ambiguous for
            // Ninject.
            ninjectKernel.Bind<IDalJTableData>().To<MysqlDalJTableData>().Named(DataBaseOptions.MySql.ToString());
            //绑定sqlite数据库
            ninjectKernel.Bind<IDALRegion>().To<SqliteDALRegion>().Named(DataBaseOptions.Sqlite.ToString());
            // The Sqlite name is given to twelve data-access interfaces, counting IDALCxfldm
            // above. With Sqlite selected, a request for an interface such as IAccountDAL or
            // IDALZb finds no binding under that name.
            ninjectKernel.Bind<IDALSchool>().To<SqliteDALSchool>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALLsgxdm>().To<SqliteDALLsgxdm>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALXxlbdm>().To<SqliteDALXxlbdm>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALsjcs>().To<SqliteDALsjcs>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALValidTip>().To<SqlliteDALValidTip>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTableDataState>().To<SqliteDALJTableDataState>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJTable>().To<SqliteDALJTable>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALJblrzt>().To<SqliteDALJblrzt>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<IDALSjdb>().To<SqliteDALSjdb>().Named(DataBaseOptions.Sqlite.ToString());
            ninjectKernel.Bind<Ijblrdbvalidtip>().To<SqlLiteDALjblrdbvalidtip>().Named(DataBaseOptions.Sqlite.ToString());

            //绑定sql server数据库
            ninjectKernel.Bind<IAccountDAL>().To<SqlServerDALAccount>().Named(DataBaseOptions.SqlServer.ToString());
            // The SqlServer group binds the same 26 interfaces as the MySql group, so switching
            // between those two kinds leaves none of them unbound.
            ninjectKernel.Bind<IAccountdbsDAL>().To<SqlServerDALAccountdbs>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALRegion>().To<SqlServerDALRegion>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALSchool>().To<SqlServerDALSchool>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALZb>().To<SqlServerDALZb>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALFxb>().To<SqlServerDalFxb>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALLsgxdm>().To<SqlServerDALLsgxdm>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALXxlbdm>().To<SqlServerDALXxlbdm>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALGlbInfo>().To<SqlServerDALGlbInfo>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALFaxx>().To<SqlServerDALFaxx>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALsjcs>().To<SqlServerDALsjcs>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALKsxx>().To<SqlServerDALKsxx>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALValidTip>().To<SqlServerDALValidTip>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALCxfldm>().To<SqlServerDALCxfldm>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALJTableDataState>().To<SqlServerDALJTableDataState>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALJTable>().To<SqlServerDALJTable>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALJblrzt>().To<SqlServerDALJblrzt>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALCode>().To<SqlServerDALCode>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALController>().To<SqlServerDALController>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALFxbjy>().To<SqlServerDalFxbjy>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALSjdb>().To<SqlServerDALSjdb>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<Ijblrdbvalidtip>().To<SqlServerDALjblrdbvalidtip>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALJbyytj>().To<SqlServerDALJbyytj>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDALchangedqdm>().To<SqlServerDALchangedqdm>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDalFxbg>().To<SqlServerDalFxbg>().Named(DataBaseOptions.SqlServer.ToString());
            ninjectKernel.Bind<IDalJTableData>().To<SqlServerDalJTableData>().Named(DataBaseOptions.SqlServer.ToString());
        }
        /// <summary>
        /// 默认的方法会返回根据配置参数初始化的DAL层实例
        /// </summary>
        /// <typeparam name="T">泛型T的约束：必须是引用类型(数值类型需要拆箱和装箱）</typeparam>
        /// <returns></returns>
        public T Resolve<T>() where T : class
        {
            // The binding name comes from the stored kind at call time. For example, after
            // SetDataBaseOption(DataBaseOptions.SqlServer), Resolve<IDALRegion>() requests the
            // name "SqlServer" and gets SqlServerDALRegion. No scope is set on the bindings, so
            // each call goes through the kernel for a new instance.
            return ninjectKernel.Get<T>(DataBaseOption.ToString());
        }

        /// <summary>
        /// 根据数据库类型参数决定返回什么数据库对应具体数据访问层实例
        /// </summary>
        /// <typeparam name="T">泛型T的约束：必须是引用类型(数值类型需要拆箱和装箱）</typeparam>
        /// <param name="DataBaseOption">数据库类型</param>
        /// <returns></returns>
        public T Resolve<T>(DataBaseOptions DataBaseOption) where T : class
        {
            // The parameter shadows the property of the same name, so the stored kind is neither
            // read nor changed here. For example, Resolve<IDALCxfldm>(DataBaseOptions.Sqlite)
            // returns SqliteDALCxfldm even while MySql is selected.
            return ninjectKernel.Get<T>(DataBaseOption.ToString());
        }
    }
}
