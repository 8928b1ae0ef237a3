/*
 * Holds one unit of work for WorkManage. Its fields are passed as-is to the work delegates, and a
 * null or empty DWDM selects workstart rather than workzbstart.
 */
namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class TaskWork
    {
        public string DQDM;

        public string DQMC;

        public string DBName;

        public int LevelNum;

        public string DWDM;

        public TaskWork(string dqdm, string dqmc, string dbname, int levelnum, string dwdm = null)
        {
            DQDM = dqdm;
            DQMC = dqmc;
            DBName = dbname;
            LevelNum = levelnum;
            DWDM = dwdm;
        }
    }
}
