/*
 * Regenerates a set of analysis tables for one region code. BuildData deletes earlier output, runs
 * preprocessing, and asks FXBTaskWorkBuild for two task lists. It hands each list to an
 * FXBWorkMange whose per-task callback is fxbget. fxbget maps a table key to an FXBBase subclass,
 * configures it from that key's FXBinforlist entry, fetches the data and passes it to the shared
 * DataSaveFXB; BuildData calls finishSave on that saver after each list. The counters NowTaskNum
 * and AllTaskNum feed both the saver's message handler and fxbget, which guards the counters, the
 * saver and the success list with lock(this), while BuildData and DeleteData stop once
 * CanGenerateData turns false.
 */
using System ;
using System . Collections . Generic ;
using System . Data ;
using IxvoLia.Configuration;
using Beldevo . Year_2017_Rep . DataAccess ;
using Beldevo . Year_2017_Rep . DataAccess . Fxbinfor ;
using Beldevo . Year_2017_Rep . View . fxbsc;

namespace Beldevo . Year_2017_Rep . View . buildforms
{
    /// <summary>
    /// 教财表生成
    /// </summary>
    public class FXBDataBuild : DataBuild
    {
        /// <summary>
        /// Settings per table key, looked up by fxbget with the lower-cased key. Each FXBInfor is
        /// built from two numbers, the table name, a last-year table name, null and a flag, and
        /// fxbget forwards its Znum, Znumlastyear, Tablename, Tablenamelastyear, Schooldif and
        /// Fubiao to the table class. Every key in fxbget's switch has an entry added in the
        /// constructor, so those indexer lookups find a value.
        /// </summary>
        protected Dictionary<string, FXBInfor> FXBinforlist ;
        /// <summary>
        /// One saver shared by every task of a run. fxbget hands each table's data to it under
        /// lock(this), and BuildData calls finishSave after each task list, so a false from either
        /// call ends the build.
        /// </summary>
        protected DataSaveFXB dtsave;

        public FXBDataBuild()
        {
            dtsave = new DataSaveFXB ( ) ;
            dtsave . DBOption = UserContext.Instance.DataBaseOption;//存储至cwdatafx
            // Turns the saver's table key into progress text and reports it with the current task
            // ratio. Trace for "f2_1f": it is upper-cased to "F2_1F", the leading F is trimmed to
            // give "2_1F", and the remaining F becomes 附, giving "存储数据到:教财分析2_1附表". A null or
            // empty message becomes "F", which trims to nothing and yields "存储数据到:教财分析表". "_XZHZ"
            // is removed before the letter replacements, so its X never becomes 续.
            dtsave . UpdateMessageHandler += msg => {
                if (string . IsNullOrEmpty ( msg )) msg = "F";
                msg = string.Format("存储数据到:教财分析{0}表", msg.ToUpper().Replace("_XZHZ","").TrimStart( 'F' ).Replace( "X" , "续" ).Replace( "F" , "附" ).Replace("J","简"));
                if (updatepro != null) updatepro(msg, Convert.ToDouble(NowTaskNum) / AllTaskNum, NowTaskNum, AllTaskNum);
            };

            FXBinforlist = new Dictionary<string, FXBInfor>();
            // Keys are lower case because fxbget lower-cases the incoming name before looking it
            // up. Dictionary.Add throws on a duplicate key, so each key may be added only once.
            FXBinforlist . Add ( "f1" , new FXBInfor( 13 , 4 , "f1" , "f1_lastyear" , null , false ) );
            FXBinforlist . Add ( "f1x1" , new FXBInfor ( 18 , 6 , "f1x1" , "f1x1_lastyear" , null , false ) );
            FXBinforlist . Add ( "f1x2" , new FXBInfor ( 18 , 6 , "f1x2" , "f1x2_lastyear" , null , false ) );
          
            FXBinforlist . Add ( "f2_1" , new FXBInfor ( 48 , 16 , "f2_1" , "f2_1_lastyear" , null , false ) );
            // Keys ending in f pass 0 as the second number, an empty last-year table name and true
            // as the last argument. Their main tables pass a nonzero second number, a last-year
            // table named with the key plus "_lastyear", and false.
            FXBinforlist . Add ( "f2_1f" , new FXBInfor ( 16 , 0 , "f2_1f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f2_2" , new FXBInfor ( 48 , 16 , "f2_2" , "f2_2_lastyear" , null , false ) );
            FXBinforlist . Add ( "f2_2f" , new FXBInfor ( 16 , 0 , "f2_2f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f2_3" , new FXBInfor ( 48 , 16 , "f2_3" , "f2_3_lastyear" , null , false ) );
            FXBinforlist . Add ( "f2_3f" , new FXBInfor ( 16 , 0 , "f2_3f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f2_4" , new FXBInfor ( 48 , 16 , "f2_4" , "f2_4_lastyear" , null , false ) );
            FXBinforlist . Add ( "f2_4f" , new FXBInfor ( 16 , 0 , "f2_4f" , string.Empty , null , true ) );
          
            FXBinforlist . Add ( "f3_1" , new FXBInfor ( 108 , 36 , "f3_1" , "f3_1_lastyear" , null , false ) );
            FXBinforlist . Add ( "f3_1f" , new FXBInfor ( 36 , 0 , "f3_1f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f3_2" , new FXBInfor ( 108 , 36 , "f3_2" , "f3_2_lastyear" , null , false ) );
            FXBinforlist . Add ( "f3_2f" , new FXBInfor ( 36 , 0 , "f3_2f" , string.Empty , null , true ) );
          
            FXBinforlist . Add ( "f4" , new FXBInfor ( 18 , 6 , "f4" , "f4_lastyear" , null , false ) );
            FXBinforlist . Add ( "f4f" , new FXBInfor ( 6 , 0 , "f4f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f5" , new FXBInfor ( 48 , 16 , "f5" , "f5_lastyear" , null , false ) );
            FXBinforlist . Add ( "f5f" , new FXBInfor ( 16 , 0 , "f5f" , string.Empty , null , true ) );
           
            FXBinforlist . Add ( "f6_1" , new FXBInfor ( 42 , 14 , "f6_1" , "f6_1_lastyear" , null , false ) );
            FXBinforlist . Add ( "f6_1f" , new FXBInfor ( 14 , 0 , "f6_1f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f6_2" , new FXBInfor ( 42 , 14 , "f6_2" , "f6_2_lastyear" , null , false ) );
            FXBinforlist . Add ( "f6_2f" , new FXBInfor ( 14 , 0 , "f6_2f" , string.Empty , null , true ) );
           
            FXBinforlist . Add ( "f7" , new FXBInfor ( 48 , 16 , "f7" , "f7_lastyear" , null , false ) );
            FXBinforlist . Add ( "f7f" , new FXBInfor ( 16 , 0 , "f7f" , string.Empty , null , true ) );
          
            FXBinforlist . Add ( "f8_1" , new FXBInfor ( 42 , 14 , "f8_1" , "f8_1_lastyear" , null , false ) );
            FXBinforlist . Add ( "f8_1f" , new FXBInfor ( 14 , 0 , "f8_1f" , string.Empty , null , true ) );
            FXBinforlist . Add ( "f8_2" , new FXBInfor ( 42 , 14 , "f8_2" , "f8_2_lastyear" , null , false ) );
            FXBinforlist . Add ( "f8_2f" , new FXBInfor ( 14 , 0 , "f8_2f" , string.Empty , null , true ) );
          
            FXBinforlist . Add ( "f9" , new FXBInfor ( 18 , 6 , "f9" , "f9_lastyear" , null , false ) );
            FXBinforlist . Add ( "f9f" , new FXBInfor ( 6 , 0 , "f9f" , string.Empty , null , true ) );
           
            FXBinforlist . Add ( "f10" , new FXBInfor ( 42 , 14 , "f10" , "f10_lastyear" , null , false ) );
            FXBinforlist . Add ( "f10f" , new FXBInfor ( 14 , 0 , "f10f" , string.Empty , null , true ) );

           
        }

        /// <summary>
        /// Clears earlier output before a build. With a null list, it asks the data layer for the
        /// rows to delete and passes each row's TableName value to DeleteData; with a list, it
        /// deletes each given name in order. An empty list deletes nothing, unlike null. Both loops
        /// stop at the first check where CanGenerateData is false, and the remaining names stay
        /// undeleted.
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
          
                IDALFxb Ida = DALResolver.Instance.Resolve<IDALFxb>();

                if (TableName == null )
                {
                    DataTable dt = Ida.SelectDelete();
                    if (dt != null && dt.Rows.Count != 0)//有需要删除的数据
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (!CanGenerateData)  break;
                            Ida.DeleteData(dt.Rows[i]["TableName"].ToString());//循环删除每条记录中的数据表Tablename中的类别
                        }
                    }
                }
                else
                {
                    foreach(string deletename in TableName   )
                    {
                        if (!CanGenerateData) break;
                        Ida.DeleteData(deletename);
                    }
                   
                    
                }
            
        }


        /// <summary>
        /// Returns false on a null, empty or all-whitespace region code before anything is deleted;
        /// the code is stored untrimmed. Deletion runs before preprocessing, so a false return from
        /// any later step leaves the selected tables already deleted. TableName limits both the
        /// deletion and the work set. Any exception is logged and turned into false.
        /// </summary>
        public  override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                    return false;
                DeleteData(TableName); if (!CanGenerateData)  return false;
                DQDM = Dqdm;
                // The success list and both counters are reset so that results and progress ratios
                // from an earlier run do not carry over.
                buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;

                // 1.先执行数据查询临时表之类的操作，并判断是否已经生成有指标的本省总数
                FXBDataPreProcess dataprocess;
                dataprocess = new FXBDataPreProcess() ;
                // Preprocessing for this region and level must return true before any task list is
                // built.
                if (dataprocess.DataProcess(DQDM, GLlevel, false) == false) 
                    return false;
                if (!CanGenerateData) return false;
                

                FXBTaskWorkBuild taskbuid = new FXBTaskWorkBuild();

                //  2.生成要构建的表
                taskbuid.SetDQDM(DQDM);
                taskbuid.SetWork(TableName);
                if (!taskbuid.BuildWork(GLlevel)) return false;  if (!CanGenerateData) return false;
                // AllTaskNum is the denominator of every progress ratio in fxbget and in the save
                // handler, so it is set before dowork starts any task.
                AllTaskNum = taskbuid.GetTaskNumber();
                // 3.初始化执行表
                WorkManage wm = new FXBWorkMange(); wm.SetWorkstart(fxbget);
                // 3.1 非校舍表
                if (wm.SetTaskWorkList(taskbuid.GetTaskListNotJYB())) { if (!wm.dowork()) return false; if (!CanGenerateData) return false; } if (!CanGenerateData) return false;
                // Each task list is followed by finishSave, so the saver completes the first
                // list's data before the second list starts. finishSave still runs when
                // SetTaskWorkList returned false and dowork was skipped.
                if (!dtsave.finishSave()) return false;
                // 3.2 校舍表
                if (wm.SetTaskWorkList(taskbuid.GetTaskListJYB())) { if (!wm.dowork()) return false; if (!CanGenerateData) return false; } if (!CanGenerateData) return false;
                // The same manager and saver are reused for the second list. A false here fails
                // the build even though the first list has already gone through finishSave.
                if (!dtsave.finishSave()) return false;
                
                return true;
            }
            catch (Exception e)
            {
                log.Error("生成分析表出错", e);
                return false;
            }
        }
        /// <summary>
        /// Per-task callback given to the work manager through SetWorkstart; it returns true once
        /// the table is fetched and saved. dbname is lower-cased so the switch and the FXBinforlist
        /// lookups ignore case. An unknown key returns false without touching progress. Several
        /// tasks may run this at once, so the counter, the saver and the success list are used only
        /// inside lock(this), while GetFXBData runs outside the lock.
        /// </summary>
        private bool fxbget ( string dqdm,  string dqmc,  string dbname,  int levelnum,ConnectionBase conn)
        {
            try
            {
                FXBBase fxb = null;
                dbname = dbname.ToLower () ;
                switch ( dbname)
                {
                    case "f1":
                        fxb = new f1( dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x1":
                        fxb = new f1x1( dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x2":
                        fxb = new f1x2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_1":
                        fxb = new f2_1 ( dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    // Each key ending in f builds the same class as its main key but with its own
                    // FXBinforlist entry, so the two differ only in the settings passed in.
                    case "f2_1f":
                        fxb = new f2_1 ( dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_2":
                        fxb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_2f":
                        fxb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_3":
                    case "f2_3f":
                        fxb = new f2_3(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_4":
                    case "f2_4f":
                        fxb = new f2_4(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_1":
                        fxb = new f3_1 ( dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_1f":
                        fxb = new f3_1 ( dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_2":
                        fxb = new f3_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_2f":
                        fxb = new f3_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4":
                        fxb = new f4(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4f":
                        fxb = new f4(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5":
                        fxb = new f5(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5f":
                        fxb = new f5(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_1":
                        fxb = new f6_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_1f":
                        fxb = new f6_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_2":
                        fxb = new f6_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_2f":
                        fxb = new f6_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7":
                        fxb = new f7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7f":
                        fxb = new f7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_1":
                        fxb = new f8_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_1f":
                        fxb = new f8_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_2":
                        fxb = new f8_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_2f":
                        fxb = new f8_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9":
                        fxb = new f9(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9f":
                        fxb = new f9(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f10":
                        fxb = new f10(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f10f":
                        fxb = new f10(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    default:
                        return false;
                }

                lock (this)
                {
                    // The counter advances only when a progress handler is attached. Because this
                    // runs before GetFXBData, it counts tasks started, not finished.
                    if (updatepro != null)
                    {
                        NowTaskNum++;
                        provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                        // Drops the first character, then maps f to 附 and x to 续. For "f1x2" this
                        // gives "教财分析1续2表", and for "f2_1f" it gives "教财分析2_1附表". The reported
                        // message is "生成_" + region name + "_" + that text.
                        string tablecontent = "教财分析" + dbname.Substring(1, (dbname.Length - 1));
                        tablecontent = tablecontent.Replace('f', '附'); ;
                        tablecontent = tablecontent.Replace('x', '续'); ;
                        tablecontent += "表";
                        procontent = "生成_" + dqmc + "_" + tablecontent;
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }     
                
               
                
                // A failed fetch returns false before anything is saved or recorded as built.
                if (fxb.GetFXBData() == false) return false;
                lock (this)
                {
                    // The save shares its lock with the progress code, so while one task saves,
                    // other tasks' progress updates and saves wait. The key's Znum and 0 are
                    // passed along with the data.
                    if (!dtsave.DataTableSave(fxb.GetSaveData() , FXBinforlist[dbname].Znum, 0 ))  //批量存储
                        return false;
                }
              
                // The Contains check keeps the list free of duplicates when the same table is
                // built more than once in a run; parallel tasks reach it, so it runs under the lock.
                lock (this)
                {
                    if (!buildSuccessTableNames.Contains(dbname))
                    {
                        buildSuccessTableNames.Add(dbname);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("生成分析表出错", e);
                return false;
            }
        }

        
    }
}
