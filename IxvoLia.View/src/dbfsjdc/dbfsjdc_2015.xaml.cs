/*
 * Exports education-finance statistics tables from the database to dBase (.dbf) files. The window
 * shows five tabs of checkable rows: JB, ZB, FXB, GLB and DMB. The constructor fills each tab's
 * grid, either from fixed lists or from data-access queries, and the view model supplies the
 * region code that every export filters by. An export click creates a fresh
 * CancellationTokenSource and calls the Export method for the selected tab, which collects the
 * checked rows and passes them to a matching ...DBF method. That method runs a background task
 * that fetches one DataTable per file, writes it through WriteDBFfile, reports progress through
 * Dispatcher.Invoke, and shows a count of succeeded, failed and skipped files at the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using WPF.MDI;
using System.Windows.Media;
using System.Windows.Input;
using System.Data;

using IxvoLia.Common;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.Configuration;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.View.dqdm;
using log4net;
using IxvoLia.View.dbsc;
using System.Windows.Controls.Primitives;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.CustomControl;
using IxvoLia.FtpService;

namespace IxvoLia.View.dbfsjdc
{
  /// <summary>
  /// Interaction logic for dbfsjdc_2015.xaml
  /// </summary>
  public partial class dbfsjdc_2015 : MdiChild
  {
    /// <summary>
    /// Static, so it is shared by all instances of the window. It is named after the view model
    /// type rather than this window, so its entries appear under that logger.
    /// </summary>
    protected static readonly ILog log = LogManager.GetLogger(typeof(DbfsjdcViewModel_2015));

    List<string> lstStrTableNames;

    private const string strSourceField = "IColumnSource";
    private const string strDBFField = "DBFColumnName";

    /// <summary>
    /// _ZBTableName and the fields below hold the checked names, output names and totals of the
    /// most recent export of a tab. ExportZB, ExportFXB and ExportGLB set them just before they
    /// start their tasks.
    /// </summary>
    private List<string> _ZBTableName;
    private List<string> ZBlstDBFTableNames;
    private int ZBTotal;
    private List<string> _FXBTableName;
    private List<string> FXBlstDBFTableNames;
    private int FXBTotal;
    private List<string> _GLBTableName;
    private List<string> GLBlstDBFTableNames;
    private int GLBTotal;
    private List<string> _GLBLevel;
    private List<string> _DMBTableName;
    private List<string> DMBlstDBFTableNames;
    private int DMBTotal;
    private List<string> _DMBTableNo;
    #region Contructor

    /// <summary>
    /// Created once with the window and set as the DataContext in Init. Its DQDM is the region code
    /// the exports hand to the data layer, and its CommandOnSelectDQDMHandler event drives the
    /// region dialog.
    /// </summary>
    DbfsjdcViewModel_2015 _DbfsjdcViewModel_2015 = new DbfsjdcViewModel_2015();
    public dbfsjdc_2015()
    {
      InitializeComponent();
      Init();
    }

    /// <summary>
    /// The DBF folder under the application base directory, created in Init if absent. The export
    /// methods write to the folder typed in txtSavePath, not to this one.
    /// </summary>
    readonly string m_DBFBaseDirectory = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DBF");
    /// <summary>
    /// Replaced by a new source on every export click. The worker loops poll it before each table,
    /// and the cancel handlers call Cancel on whichever source is current.
    /// </summary>
    CancellationTokenSource cts;
    /// <summary>
    /// Bound command that cancels the running export through RaiseCancelAsyncTask.
    /// </summary>
    public ICommand OnCancelAsyncTaskCmd { get; set; }
    #endregion
    #region Private Methods

    /// <summary>
    /// Must run after InitializeComponent, because it touches txtSavePath and the grids. The last
    /// used save folder is read back from defaultpath_dcdbf.ini in the base directory, the same
    /// file btnSavePath_Click writes. Every grid starts unchecked, which matches the isAllChecked
    /// flags starting at true.
    /// </summary>
    private void Init()
    {
      this.DataContext = _DbfsjdcViewModel_2015;
      this.Loaded += MdiChild_Loaded;
      this.Unloaded += MdiChild_Unloaded;
      OnCancelAsyncTaskCmd = new RelayCommand<Object>(RaiseCancelAsyncTask);

      // CreateDirectory does nothing when the folder already exists, so the check only skips a
      // redundant call.
      if (!Directory.Exists(m_DBFBaseDirectory))
      {
        Directory.CreateDirectory(m_DBFBaseDirectory);
      }

      //加载默认文件保存目录
      string baselineDir = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
      // Shown as the export target. Each export creates this folder if it is missing before its
      // task starts.
      this.txtSavePath.Text = FileHelper.GetTxtFileContent(baselineDir);

      lstStrTableNames = new List<string>();

      // The ZB, FXB and GLB fills query the database, so constructing the window waits on those
      // three queries.
      FillInJBGrid(false);
      FillInZBGrid(false);
      FillInFXBGrid(false);
      FillInDMBGrid(false);
      FillInGLBGrid(false);
    }

    /// <summary>
    /// Signals the source of the export started last. The worker stops before its next table, not
    /// in the middle of writing a file.
    /// </summary>
    private void RaiseCancelAsyncTask(object obj)
    {
      cts.Cancel();
    }

    private void MdiChild_Loaded(object sender, RoutedEventArgs e)
    {
      // Removing before adding keeps a single subscription when Loaded fires again for the same
      // window, which WPF does each time the element re-enters a visual tree.
      this._DbfsjdcViewModel_2015.CommandOnSelectDQDMHandler -= OnCommandOnSelectDQDMHandler;
      this._DbfsjdcViewModel_2015.CommandOnSelectDQDMHandler += OnCommandOnSelectDQDMHandler;
      // Any earlier region choice held by the view model is overwritten each time the window
      // loads.
      this._DbfsjdcViewModel_2015.DQDM = UserContext.Instance.Account.DQDM;//默认为当前用户的地区代码。
      this.Title = "DBF数据导出";
    }

    /// <summary>
    /// Dispatches the view model's command strings. "Cancel" closes the window, "SelectDQDM" opens
    /// the region picker, and "Input" or any other value does nothing. Exceptions raised while
    /// building the dialog are shown in a message box rather than thrown.
    /// </summary>
    private void OnCommandOnSelectDQDMHandler(String args)
    {
      try
      {

        switch (args)
        {
          case "Cancel":
            this.Close();
            break;
          case "SelectDQDM":
            // The picker is hosted in this window's MDI container as a modal 1000 by 600 child and
            // answers through OnOKHandler. Its list is loaded for the logged-in account's region,
            // not for the DQDM currently chosen in the view model.
            MutiSelectDqdm_2015 dlg = new MutiSelectDqdm_2015();
            dlg.IsModal = true;
            dlg.Width = 1000;
            dlg.Height = 600;
            string strRegin = UserContext.Instance.Account.DQDM.ToString(); //获取当前用户地区代码
            //根据当前用户地区代码与年份，加载地区列表
            dlg.LoadData(strRegin, false);

            dlg.OnOKHandler -= OnOKSelectMultiDQDMHandler;
            dlg.OnOKHandler += OnOKSelectMultiDQDMHandler;
            this.Container.Children.Add(dlg);
            // Copies the current code and name into the Existing properties while the dialog is
            // open. OnOKSelectMultiDQDMHandler clears ExistingDQDMS again when the user confirms.
            _DbfsjdcViewModel_2015.ExistingDQDMS = _DbfsjdcViewModel_2015.DQDM;
            _DbfsjdcViewModel_2015.ExistingDQMCS = _DbfsjdcViewModel_2015.DQMC;
            break;
          case "Input":
            break;
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("获取地区代码时窗体时出错，错误提示为" + e, "警告", MessageBoxButton.OK);
      }
    }

    /// <summary>
    /// Receives the picker's chosen items. ExistingDQDMS is cleared first, so even a null or empty
    /// selection drops the saved code. Each item is cast with as to ModelRegionInfo, so items of
    /// another type become null entries, and the list is handed to txtRegionDM.
    /// </summary>
    private void OnOKSelectMultiDQDMHandler(object obj, System.Collections.IList arg2)
    {
      _DbfsjdcViewModel_2015.ExistingDQDMS = string.Empty;
      if (arg2 == null || arg2.Count == 0)
      {
        return;
      }
      List<ModelRegionInfo> lstmri = new List<ModelRegionInfo>();
      foreach (Object item in arg2)
      {
        lstmri.Add(item as ModelRegionInfo);
      }
      this.txtRegionDM.SetInfos(lstmri);
    }

    private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
    {
    }
    #endregion

    /// <summary>
    /// Lets the user pick the export folder with the WinForms folder dialog, preselecting the
    /// stored folder when the ini file yields non-empty text. A confirmed choice goes into
    /// txtSavePath and back into the file, so Init restores it next time. Cancelling the dialog
    /// leaves both unchanged.
    /// </summary>
    private void btnSavePath_Click(object sender, RoutedEventArgs e)
    {
      string baselineDir = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
      System.Windows.Forms.FolderBrowserDialog dirDlg = new System.Windows.Forms.FolderBrowserDialog();
      string strPath = FileHelper.GetTxtFileContent(baselineDir);
      if (strPath.Length > 0)
      {
        dirDlg.SelectedPath = strPath;
      }

      if (dirDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        this.txtSavePath.Text = dirDlg.SelectedPath;
        FileHelper.SetTxtFileContent(baselineDir, dirDlg.SelectedPath);
      }
    }


    /// <summary>
    /// Rebuilds the JB grid from six fixed rows, with every IsChecked set to isChecked;
    /// CheckAll_Click reuses this to check or clear all rows. JBDM is the key ExportJB expands into
    /// table names, so "j1" becomes eight tables.
    /// </summary>
    private void FillInJBGrid(bool isChecked)
    {
      ObservableCollection<JBClass> ls = new ObservableCollection<JBClass>();
      ls.Add(new JBClass() { IsChecked = isChecked, JBBH = "教财基1表", JBDM = "j1", JBMC = "高等学校教育经费统计报表基表" });
      ls.Add(new JBClass() { IsChecked = isChecked, JBBH = "教财基2表", JBDM = "j2", JBMC = "教育经费统计报表基表（高校以外）" });
      ls.Add(new JBClass() { IsChecked = isChecked, JBBH = "教财基3表", JBDM = "j3", JBMC = "县（市、区、旗）基本情况表" });
      ls.Add(new JBClass() { IsChecked = isChecked, JBBH = "教财基4表", JBDM = "j4", JBMC = "地（市、州、盟）基本情况表" });
      ls.Add(new JBClass() { IsChecked = isChecked, JBBH = "教财基5表", JBDM = "j5", JBMC = "省（自治区、直辖市）基本情况表" });
      ls.Add(new JBClass() { IsChecked = isChecked, JBBH = "教财基补1表", JBDM = "jb", JBMC = "公共财政预算安排的其他属于教育性支出情况表" });
      dgJB.ItemsSource = ls;
    }

    /// <summary>
    /// Builds ZB rows from GetTableZBInfo, copying ZBBH, TableName and biaoti1 as text through
    /// GetString. When the query returns null or no rows, the grid keeps its previous ItemsSource.
    /// Errors appear in a message box instead of propagating, so construction and check-all still
    /// complete.
    /// </summary>
    private void FillInZBGrid(bool isChecked)
    {
      try
      {
        ObservableCollection<ZBClass> ls = new ObservableCollection<ZBClass>();
        IDALZb dalIO = DALResolver.Instance.Resolve<IDALZb>();
        DataTable dt = null;
        dt = GetTableZBInfo();
        if (dt != null && dt.Rows.Count > 0)
        {
          for (int i = 0, l = dt.Rows.Count; i < l; i++)
          {
            ls.Add(new ZBClass()
            {
              IsChecked = isChecked,
              ZBBH = GetString(dt.Rows[i]["ZBBH"]),
              TableName = GetString(dt.Rows[i]["TableName"]),
              biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
            });
          }
          dgZB.ItemsSource = ls;
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("加载宗表信息时出错，错误提示为：" + e, "警告", MessageBoxButton.OK);
      }
    }

    /// <summary>
    /// Builds GLB rows from GetTableGLBInfo. The row's TableName comes from column TableNameG, and
    /// TableNameEx comes from column TableName. Rows whose TableName is already listed are dropped,
    /// so the first row per name wins: source rows with TableNameG values A, A and B give two grid
    /// rows.
    /// </summary>
    private void FillInGLBGrid(bool isChecked)
    {
      try
      {
        ObservableCollection<GLBClass> ls = new ObservableCollection<GLBClass>();
        DataTable dt = null;
        dt = GetTableGLBInfo();
        if (dt != null && dt.Rows.Count > 0)
        {
          for (int i = 0, l = dt.Rows.Count; i < l; i++)
          {
            GLBClass newGLB = new GLBClass()
            {
              IsChecked = isChecked,
              ZBBH = GetString(dt.Rows[i]["ZBBH"]),
              TableName = GetString(dt.Rows[i]["TableNameG"]),
              TableNameEx = GetString(dt.Rows[i]["TableName"]),
              biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
              biaoti2 = GetString(dt.Rows[i]["biaoti2"]),
              biaoti2ex = GetString(dt.Rows[i]["biaoti2ex"]),
              lsjbdm = GetString(dt.Rows[i]["LSJBDM"])
            };
            if (!ls.Any(e => e.TableName == newGLB.TableName))
              ls.Add(newGLB);

          }
          dgGLB.ItemsSource = ls;
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("加载宗表信息时出错，错误提示为：" + e, "警告", MessageBoxButton.OK);
      }
    }

    /// <summary>
    /// Builds FXB rows and keeps TableNameEx next to TableName. ExportFXBDBF uses TableName to
    /// generate the data and TableNameEx as the file and DBF table name.
    /// </summary>
    private void FillInFXBGrid(bool isChecked)
    {
      try
      {
        ObservableCollection<FXBClass> ls = new ObservableCollection<FXBClass>();
        DataTable dt = null;
        dt = GetTableFXBInfo();
        if (dt != null && dt.Rows.Count > 0)
        {
          for (int i = 0, l = dt.Rows.Count; i < l; i++)
          {
            ls.Add(new FXBClass()
            {
              IsChecked = isChecked,
              FXBBH = GetString(dt.Rows[i]["FXBBH"]),
              TableName = GetString(dt.Rows[i]["TableName"]),
              biaoti1 = GetString(dt.Rows[i]["biaoti1"]),
              biaoti2 = GetString(dt.Rows[i]["biaoti2"]),
              TableNameEx = GetString(dt.Rows[i]["TableNameEx"]),
            });
          }
          dgFXB.ItemsSource = ls;
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("加载分析表信息时出错，错误提示为：" + e, "警告", MessageBoxButton.OK);
      }
    }

    /// <summary>
    /// Fixed list of five code tables. BH is the code passed to IDALCode.GetCodeTable, and MC, the
    /// display name, becomes the file name in ExportDMBDBF.
    /// </summary>
    private void FillInDMBGrid(bool isChecked)
    {
      ObservableCollection<DMBClass> ls = new ObservableCollection<DMBClass>();
      ls.Add(new DMBClass() { IsChecked = isChecked, BH = "XXDM", MC = "学校代码表" });
      ls.Add(new DMBClass() { IsChecked = isChecked, BH = "DQDM", MC = "地区代码表" });
      ls.Add(new DMBClass() { IsChecked = isChecked, BH = "LSGXDM", MC = "隶属关系代码表" });
      ls.Add(new DMBClass() { IsChecked = isChecked, BH = "XXLBDM", MC = "学校类别代码表" });
      ls.Add(new DMBClass() { IsChecked = isChecked, BH = "DMPPGXB", MC = "代码匹配关系表" });
      dgDMB.ItemsSource = ls;
    }

    /// <summary>
    /// DBNull.Value is not null, and its ToString is empty, so database nulls also come back as an
    /// empty string here.
    /// </summary>
    private string GetString(object obj)
    {
      if (obj != null)
      {
        return obj.ToString();
      }
      else
      {
        return "";
      }
    }

    private DataTable GetDataTableJB(string strSql)
    {
      IDALJTable dal = DALResolver.Instance.Resolve<IDALJTable>();
      return dal.SelectTableInfo(strSql); ;
    }

    /// <summary>
    /// These helpers resolve their data-access interface through DALResolver on every call and
    /// return the table as-is. The Fill methods check the result for null or no rows.
    /// </summary>
    private DataTable GetTableFXBInfo()
    {
      IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
      return dal.GetTableFXBInfo();
    }

    private DataTable GetTableZBInfo()
    {
      IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();
      return dal.GetTableZBInfo();
    }

    private DataTable GetTableGLBInfo()
    {
      IDALGlbInfo dal = DALResolver.Instance.Resolve<IDALGlbInfo>();
      return dal.GetTableGLBInfo();
    }

    /// <summary>
    /// Writes dt as a dBase file. It first measures each column's width, then writes the 32-byte
    /// header, one 32-byte descriptor per column, the terminator byte and fixed-width records.
    /// columnNames must list dt's columns in index order, because index i addresses both
    /// dt.Rows[j][i] and columnNames[i]; GetDataTableColumnNames produces exactly that. tableName
    /// matters only for its first letter, which selects width rules, and whatever nametype the
    /// caller passes is replaced by types derived from dt.
    /// </summary>
    private bool WriteDBFfile(string filepath, DataTable dt, List<String> columnNames, string tableName, Dictionary<string, char> nametype = null)
    {
      nametype = ConvertColumnType(dt, tableName);

      FileStream fs = null;
      BinaryWriter bw = null;

      try
      {
        int rows = dt.Rows.Count;
        int cols = dt.Columns.Count;

        fs = new FileStream(filepath, FileMode.Create, FileAccess.Write);
        bw = new BinaryWriter(fs);

        int columnLength = 0;


        int[] len = new int[cols];
        string tempString = null;

        byte[] tempByteArray = null;
        int tempInt = 0;

        object tempObj = null;


        #region 初始化各列长度

        // A column's width is its longest value in characters, doubled to leave room for two-byte
        // GB2312 characters, then held between 13 and 255: a longest value of 4 gives 13, 10 gives
        // 20, and 200 gives 255. Numeric columns use a fixed base instead: 8 (width 16) in tables
        // starting with F and for Decimal columns in tables starting with j, otherwise 1 (width
        // 13). Date columns are always 8 wide, the length of yyyyMMdd.
        for (int i = 0; i < cols; i++)
        {
          columnLength = 0;
          for (int j = 0; j < rows; j++)
          {
            // Database nulls arrive as DBNull, whose text is empty, so they never widen a column.
            // A column holding only empty values keeps length 0 and ends up 13 wide.
            if (dt.Rows[j][i].ToString() != null && dt.Rows[j][i].ToString() != "" && dt.Rows[j][i].ToString().Length > columnLength)
            {
              columnLength = dt.Rows[j][i].ToString().Length;
            }
          }
          char nType = 'C';
          if (nametype.ContainsKey(columnNames[i].ToLower()))
          {
            nType = nametype[columnNames[i].ToLower()];
          }
          if (tableName.StartsWith("F") && nType == 'N')
          {
            columnLength = 8;
          }
          else if (tableName.StartsWith("j") && (dt.Columns[columnNames[i]].DataType.Name == "Decimal"))
          {
            columnLength = 8;
          }
          else
          {
            if (nType == 'N')
              columnLength = 1;
          }
          len[i] = (columnLength * 2) < 13 ? 13 : Math.Min(columnLength * 2, 255);
          if (nType == 'D')
          {
            len[i] = 8;
          }

        }

        #endregion

        //写数据文件头，共32个字节

        //1--文件格式
        tempInt = 3;
        // The format byte at offset 0. The three date bytes, record count, header length and
        // record length follow in that order.
        bw.Write((byte)tempInt);


        //2--系统当前年月日
        tempByteArray = new byte[3];
        // Three bytes taken from the local clock when the file is written: years since 1900, then
        // month, then day.
        tempInt = DateTime.Now.Year - 1900;
        tempByteArray[0] = Convert.ToByte(tempInt);
        tempByteArray[1] = Convert.ToByte(DateTime.Now.Month);
        tempByteArray[2] = (byte)DateTime.Now.Day;
        bw.Write(tempByteArray);


        //3--记录数
        bw.Write(rows);



        //4--数据部分开始的位置
        tempInt = 33 + cols * 32;
        // The record count was just written as a four-byte little-endian int. The header length
        // follows as two bytes: 32 header bytes, 32 per descriptor and one terminator byte. For 3
        // columns that is 33 + 96 = 129, the offset where the first record starts.
        bw.Write((short)tempInt);


        //5--一条记录的长度
        tempInt = 0;
        tempInt = tempInt + 1;

        for (int i = 0; i < cols; i++)
        {
          tempInt = tempInt + len[i];
        }
        // The record length is one flag byte plus every column width, so widths 13, 16 and 8 give
        // 38.
        bw.Write((short)tempInt);


        //6--保留位(20个保留字节，默认为0)
        tempByteArray = new byte[20];
        // These 20 zero bytes complete the 32-byte header: 1 + 3 + 4 + 2 + 2 + 20.
        bw.Write(tempByteArray);


        #region 7--字段描述
        for (int j = 0; j < cols; j++)
        {
          // Each descriptor is 32 bytes: an 11-byte name, a 1-byte type, 4 reserved bytes, a
          // 1-byte width and 15 further bytes. Padding is off for names, so they are cut or
          // zero-filled to exactly 11 bytes.
          tempString = columnNames[j];

          //7.1--字段名
          tempByteArray = ConvertStringToBytes(tempString, 11, false);
          bw.Write(tempByteArray);

          //7.2--字段类型
          char nType = 'C';
          // Types are looked up by lowercased name, matching the keys ConvertColumnType builds. A
          // name that is not found is written as type C.
          if (nametype.ContainsKey(tempString.ToLower()))
          {
            nType = nametype[tempString.ToLower()];
          }
          tempInt = (int)nType;
          bw.Write((byte)tempInt);

          //7.3--4个字节的保留位
          tempByteArray = new byte[4];
          bw.Write(tempByteArray);

          //7.4--字段长度
          tempInt = len[j];
          // The width is stored in one byte, which is why widths are capped at 255 when they are
          // measured.
          bw.Write((byte)tempInt);

          //7.5--15个保留位(15个保留字节，默认为0)
          tempByteArray = new byte[15];
          // The first of the 15 bytes is the dBase decimal-count position. Two decimals are set
          // for numeric columns whose name starts with z in tables starting with F, and for
          // Decimal columns in tables starting with j; both kinds of column were given width 16
          // above.
          if (tableName.StartsWith("F") && nType == 'N' && tempString.StartsWith("z"))
          {
            tempByteArray[0] = 2;
          }
          if (tableName.StartsWith("j") && (dt.Columns[tempString].DataType.Name == "Decimal"))
          {
            tempByteArray[0] = 2;
          }
          bw.Write(tempByteArray);
        }
        #endregion

        //写入头部结束符
        tempInt = 13;
        // Byte 13 ends the descriptor array. With the descriptors it fills exactly the header
        // length written earlier.
        bw.Write((byte)tempInt);


        #region 写入数据部分
        for (int i = 0; i < rows; i++)
        {
          //每行数据开始的地方是字符32
          tempInt = 32;
          // In dBase files a leading space marks the record as not deleted.
          bw.Write((byte)tempInt);

          for (int j = 0; j < cols; j++)
          {
            // Cells are written in column order, each space-padded or cut to its len[j] bytes, so
            // every record is exactly the record length written in the header.
            tempObj = dt.Rows[i][j];
            if (tempObj != null)
            {
              double tempDouble = 0;
              // Any value whose text parses as the number -999999 is written as an all-space
              // field, whatever the column type.
              if (double.TryParse(tempObj.ToString(), out tempDouble) && tempDouble == -999999)
              {
                tempObj = "";
              }
              // DateTime cells become eight invariant-culture digits in yyyyMMdd order, matching
              // the width 8 used for D columns.
              if (tempObj is DateTime)
              {
                tempObj = ((DateTime)tempObj).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
              }
              tempByteArray = ConvertStringToBytes(tempObj.ToString(), len[j], true);
              bw.Write(tempByteArray);
            }
            else
            {
              tempByteArray = ConvertStringToBytes("", len[j], true);
              bw.Write(tempByteArray);
            }
          }
        }
        #endregion
      }
      catch (Exception ee)
      {
        MessageBox.Show(ee.Message);
      }
      finally
      {
        //释放资源
        if (bw != null)
        {
          // The writer and stream are released in the finally block, so the file handle is closed
          // even when writing throws and before File.Exists is checked.
          bw.Close();
          bw.Dispose();
        }
        if (fs != null)
        {
          fs.Close();
          fs.Dispose();
        }

        nametype.Clear();
      }
      return File.Exists(filepath);
    }

    private Dictionary<string, char> ConvertColumnType(string tableName)
    {
      return null;
    }

    /// <summary>
    /// Encodes tempStr as GB2312 and fits it to exactly limitLength bytes. Longer text is cut after
    /// limitLength bytes; shorter text is copied, and the rest is padded with spaces when
    /// needAppendWhiteSpace is set or left as zero bytes otherwise. "dwmc" in an 11-byte name slot
    /// becomes 4 letters and 7 zero bytes, and "abc" in a 13-byte field becomes abc and 10 spaces.
    /// Encoding errors show a message box and return null.
    /// </summary>
    private byte[] ConvertStringToBytes(string tempStr, int limitLength, bool needAppendWhiteSpace = false)
    {
      try
      {
        // Each of the three names is 12 characters, one more than the 11-byte field-name slot, and
        // each short form fits. The match is exact and case-sensitive, and it applies to any
        // string passed in, cell text included.
        switch (tempStr)
        {
          case "originaldqdm":
            tempStr = "org_dqdm";
            break;
          case "sourcelsgxmc":
            tempStr = "src_lsgxmc";
            break;
          case "sourcelsgxdm":
            tempStr = "src_lsgxdm";
            break;
          default:
            break;
        }
        // Byte counts, not character counts, decide the cutting and padding that follow, so a
        // Chinese character counts as two.
        byte[] tempResultBytes = Encoding.GetEncoding("gb2312").GetBytes(tempStr);

        byte[] tempByteArray = null;

        if (tempResultBytes.Length == limitLength)
        {
          tempByteArray = tempResultBytes;
        }
        else if (tempResultBytes.Length > limitLength)
        {
          tempByteArray = new byte[limitLength];
          for (int k = 0; k < limitLength; k++)
          {
            tempByteArray[k] = tempResultBytes[k];
          }
        }
        else if (tempResultBytes.Length < limitLength)
        {
          tempByteArray = new byte[limitLength];
          for (int k = 0; k < tempResultBytes.Length; k++)
          {
            tempByteArray[k] = tempResultBytes[k];
          }
          if (needAppendWhiteSpace)
          {
            for (int k = tempResultBytes.Length; k < limitLength; k++)
            {
              tempByteArray[k] = 32;
            }
          }
        }
        return tempByteArray;
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message);
        return null;
      }
    }

    /// <summary>
    /// Maps each column's CLR type to a dBase type letter. Integer, floating-point and decimal
    /// types map to N, except Int16, which maps to C. DateTime maps to D, and String and every
    /// other type map to C. Keys are lowercased column names, so when two columns differ only by
    /// case, the first one's type is kept.
    /// </summary>
    private Dictionary<string, char> ConvertColumnType(DataTable dt, string tableName)
    {
      Dictionary<string, char> dictColumnType = new Dictionary<string, char>();

      foreach (DataColumn dc in dt.Columns)
      {
        //英文字段名称
        string filedNameEng = dc.ColumnName;
        string csTypeName = dc.DataType.ToString();
        char dbfType = 'C';

        switch (csTypeName)
        {
          case "System.Int32":
          case "System.Int64":
          case "System.Double":
          case "System.Decimal":
          case "System.UInt16":
          case "System.UInt32":
          case "System.UInt64":
          case "System.Byte":
          case "System.SByte":
            dbfType = 'N';
            break;
          case "System.DateTime":
            dbfType = 'D';
            break;
          case "System.Int16":
          case "System.String":
            dbfType = 'C';
            break;
          default:
            dbfType = 'C';
            break;
        }
        if (!dictColumnType.ContainsKey(filedNameEng.ToLower()))
        {
          dictColumnType.Add(filedNameEng.ToLower(), dbfType);
        }
      }
      return dictColumnType;
    }

    /// <summary>
    /// Dispatcher.Invoke is synchronous. The worker waits until the UI thread has run act, so
    /// progress text is applied before the worker moves on, and an exception in act is raised back
    /// on the worker.
    /// </summary>
    private void InvokeTask(Action act)
    {
      this.Dispatcher.Invoke(act);
    }

    private void ShowMsgDlg(string msg)
    {
      MessageBox.Show(msg, "提示");
    }

    /// <summary>
    /// Names come back in column index order, which WriteDBFfile relies on. A null table or one
    /// without columns gives an empty list.
    /// </summary>
    private List<string> GetDataTableColumnNames(DataTable dt)
    {
      List<string> ccolumnNames = new List<string>();
      if (dt != null && dt.Columns.Count > 0)
      {
        for (int i = 0, l = dt.Columns.Count; i < l; i++)
        {
          ccolumnNames.Add(dt.Columns[i].ColumnName);
        }
      }
      return ccolumnNames;
    }

    /// <summary>
    /// Expands each checked JBDM into the report tables it covers: j1 into eight, j2 into six, and
    /// j3, j4, j5 and jb into themselves. Checking j2 and j4 yields j2_1, j2_2, j2_2f, j2_3, j2_3f,
    /// j2_4 and j4, seven tables; the file count can be higher, since one table may map to several
    /// DBF outputs.
    /// </summary>
    private Task ExportJB()
    {
      List<string> lsTablesMultiDB = dgJB.Items.Cast<JBClass>().Where(t => t.IsChecked).Select(t => t.JBDM).ToList();

      List<String> lstSelectTableNames = new List<string>();

      for (int i = 0; i < lsTablesMultiDB.Count; i++)
      {
        switch (lsTablesMultiDB[i])
        {
          case "j1":
            lstSelectTableNames.Add("j1_1");
            lstSelectTableNames.Add("j1_2");
            lstSelectTableNames.Add("j1_2f1");
            lstSelectTableNames.Add("j1_2f2");
            lstSelectTableNames.Add("j1_3");
            lstSelectTableNames.Add("j1_3f1");
            lstSelectTableNames.Add("j1_3f2");
            lstSelectTableNames.Add("j1_4");
            break;
          case "j2":
            lstSelectTableNames.Add("j2_1");
            lstSelectTableNames.Add("j2_2");
            lstSelectTableNames.Add("j2_2f");
            lstSelectTableNames.Add("j2_3");
            lstSelectTableNames.Add("j2_3f");
            lstSelectTableNames.Add("j2_4");
            break;
          case "j3":
          case "j4":
          case "j5":
          case "jb":
            lstSelectTableNames.Add(lsTablesMultiDB[i]);
            break;
          default:
            break;
        }
      }

      // The region code is read once here on the UI thread, and the worker uses this copy.
      string dqdm = _DbfsjdcViewModel_2015.DQDM;

      return this.ExportJBDBF(dqdm, lstSelectTableNames, null);
    }

    /// <summary>
    /// Builds one SELECT per DBF output for each table and puts the output names into
    /// lstDBFTableNames in the same order. If a table has no mapping for the current year, it
    /// returns null at once, leaving in lstDBFTableNames the names gathered for earlier tables.
    /// </summary>
    List<string> GetJBSelectString_2015(List<string> tablename, string dqdm, out List<String> lstDBFTableNames)
    {

      List<string> sqls = new List<string>();
      List<String> dbfTNs = new List<string>();
      for (int i = 0; i < tablename.Count; i++)
      {
        ModelJTableMapping mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tablename[i].ToString());
        if (mapping == null)
        {
          lstDBFTableNames = dbfTNs;
          return null;
        }
        var tmpSqlList = CreateDBFSelectSql(dqdm, mapping);
        foreach (var kvPair in tmpSqlList)
        {
          dbfTNs.Add(kvPair.Key1);
          sqls.Add(kvPair.Key2);
        }
      }
      lstDBFTableNames = dbfTNs;
      return sqls;
    }

    /// <summary>
    /// Builds SELECT statements for one mapped report table, keyed by output name. Each statement
    /// selects the unit name as dwmc plus the mapped columns and keeps rows whose dqdm starts with
    /// the region code. It joins schoolinfo on the school code for signs starting with j1 or j2,
    /// and regioninfo on the region code otherwise. Column expressions carry a {0} placeholder for
    /// the table alias, which the final String.Format fills with the output name.
    /// </summary>
    public static List<GenericKV<string, string>> CreateDBFSelectSql(String dqdm, ModelJTableMapping mapping)
    {
      // Doubling single quotes keeps a quote in the region code inside the SQL literal. The code
      // then acts as a LIKE prefix, so 11 matches every dqdm beginning with 11.
      dqdm = dqdm == null ? null : dqdm.Replace("'", "''");
      List<ModelJTableMappingItem> items = mapping.Items;
      List<GenericKV<string, string>> strResults = new List<GenericKV<string, string>>();
      // Holds the distinct output names in the order they first appear in the mapping, and each
      // one gets its own list of column expressions.
      string[] dbs = items.Select(itor => itor.DBFDB).Distinct().ToArray();

      Dictionary<string, List<string>> dictDBItemStatements = new Dictionary<string, List<string>>();


      for (int i = 0; i < dbs.Length; i++)
      {
        dictDBItemStatements.Add(dbs[i], new List<string>());
      }

      for (int i = 0; i < items.Count; i++)
      {
        ModelJTableMappingItem item = items[i];
        switch (item.DataOption)
        {
          case (ReadWriteOptions.ReadOrUpdate):
          case (ReadWriteOptions.ReadOrWriteFromSum):
          case ReadWriteOptions.ReadWrite:
            // Columns without an underscore, or that FenColumnConfigHelper reports as fen columns,
            // are copied unchanged. Every other column is divided by 100 in floating point, so a
            // stored 12345 is exported as 123.45.
            if (!item.DataColumnName.Contains('_') || FenColumnConfigHelper.IsFenColumn(item.DataColumnName, mapping.DataTableName))
            {
              // The third format argument inserts a literal {0}, producing text like " {0}.c1 as
              // f1 " whose alias is filled in later.
              dictDBItemStatements[item.DBFDB].Add(String.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn, "{0}"));
            }
            else
            {
              dictDBItemStatements[item.DBFDB].Add(String.Format(" {2}.{0}*1.0/100.0 as {1} ", item.DataColumnName, item.DBFColumn, "{0}"));
            }
            break;
          case (ReadWriteOptions.WriteConstant):
            // WriteConstant items export a literal 0 under their DBF column name. No alias is
            // needed, since no table column is read.
            dictDBItemStatements[item.DBFDB].Add(String.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
            break;
          default:
            break;
        }
      }


      // With a single output, one statement covers every column and is keyed by that output's
      // name.
      if (dbs.Length == 1)
      {
        if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
        {
          string tmpDBName = dbs[0];
          List<string> items1 = dictDBItemStatements[tmpDBName];
          StringBuilder sb = new StringBuilder();
          sb.Append("select s.xxmc as dwmc,");
          sb.Append(String.Join(",", items1));
          sb.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, tmpDBName, dqdm);
          strResults.Add(new GenericKV<string, string>(tmpDBName, String.Format(sb.ToString(), tmpDBName)));
        }
        else
        {
          string tmpDBName = dbs[0];
          List<string> items1 = dictDBItemStatements[tmpDBName];
          StringBuilder sb = new StringBuilder();
          sb.Append("select s.dqmc as dwmc,");
          sb.Append(String.Join(",", items1));
          sb.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, tmpDBName, dqdm);
          strResults.Add(new GenericKV<string, string>(tmpDBName, String.Format(sb.ToString(), tmpDBName)));
        }
      }
      else
      {
        // With several outputs, the names not ending in _a to _f form the shared part, and the
        // first of them supplies the columns repeated in every statement; at least one such name
        // must exist. Each suffixed output then gets its own statement: the shared columns plus
        // its own, aliased by the suffixed name. Outputs t, t_a and t_b give two statements keyed
        // t_a and t_b, and none for t alone.
        string[] tableNames = Array.FindAll<String>(dbs, itor => !itor.EndsWith("_a") && !itor.EndsWith("_b") && !itor.EndsWith("_c") && !itor.EndsWith("_d") && !itor.EndsWith("_e") && !itor.EndsWith("_f"));
        List<string> items1 = dictDBItemStatements[tableNames[0]];
        string[] fenItemDbs = Array.FindAll<string>(dbs, itor => itor.EndsWith("_a") || itor.EndsWith("_b") || itor.EndsWith("_c") || itor.EndsWith("_d") || itor.EndsWith("_e") || itor.EndsWith("_f"));
        if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
        {
          for (int i = 0; i < fenItemDbs.Length; i++)
          {
            List<string> itemfen = dictDBItemStatements[fenItemDbs[i]];
            StringBuilder sb = new StringBuilder();
            sb.Append("select s.xxmc as dwmc,");
            sb.Append(String.Join(",", items1));
            sb.Append(" , ");
            sb.Append(String.Join(",", itemfen));
            sb.AppendFormat(" from {0} as {1}  join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, fenItemDbs[i], dqdm);
            strResults.Add(new GenericKV<string, string>(fenItemDbs[i], String.Format(sb.ToString(), fenItemDbs[i])));
          }
        }
        else
        {
          for (int i = 0; i < fenItemDbs.Length; i++)
          {
            List<string> itemfen = dictDBItemStatements[fenItemDbs[i]];
            StringBuilder sb = new StringBuilder();
            sb.Append("select s.dqmc as dwmc,");
            sb.Append(String.Join(",", items1));
            sb.Append(" , ");
            sb.Append(String.Join(",", itemfen));
            sb.AppendFormat(" from {0} as {1}  join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, fenItemDbs[i], dqdm);
            strResults.Add(new GenericKV<string, string>(fenItemDbs[i], String.Format(sb.ToString(), fenItemDbs[i])));
          }
        }
      }
      return strResults;
    }

    /// <summary>
    /// Creates the target folder on the calling UI thread, then exports on a background task. For
    /// each table it reads the current year's mapping, fetches one DataTable per output through
    /// IDALJTable.GetDBFTable, and writes it under the renamed output name. When ctsExportCompleted
    /// is given, it replaces the UI reset and summary at the end.
    /// </summary>
    private Task ExportJBDBF(string dqdm, List<string> jtableNames, Action ctsExportCompleted = null)
    {
      string strFolderPath = this.txtSavePath.Text.Trim();
      if (!Directory.Exists(strFolderPath))
      {
        Directory.CreateDirectory(strFolderPath);
      }

      //获取数据

      return Task.Factory.StartNew(() =>
      {
        // Disables export and shows the progress panel on the UI thread before the first table is
        // read.
        InvokeTask(() =>
        {
          this.btnDaoChu.IsEnabled = false;
          ctsLoading.Visibility = System.Windows.Visibility.Visible;
        });
        int total = 0;
        int cntFaild = 0;
        int cntSuccess = 0;
        for (int j = 0; j < jtableNames.Count; j++)
        {
          // Checked once per table, not per output file, so after a cancel the current table still
          // finishes all of its outputs.
          if (cts.IsCancellationRequested)
          {
            break;
          }
          string tableName = jtableNames[j];
          IDALJTable dal = DALResolver.Instance.Resolve<IDALJTable>();
          ModelJTableMapping jtablemapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, tableName);

          // When the mapping has several outputs, the one named exactly like the table is dropped.
          // This matches CreateDBFSelectSql, where that shared output only contributes columns to
          // the suffixed ones. With a single output, that output is kept even when it is named
          // like the table.
          List<string> lsDB = jtablemapping.Items.Select(e => e.DBFDB).Distinct().ToList();
          if (lsDB.Count > 1)
          {
            lsDB.Remove(tableName);
          }
          foreach (string dbname in lsDB)
          {
            DataTable dt = dal.GetDBFTable(dqdm, dbname, jtablemapping);
            // Turns a suffix of _a to _f into _1 to _6 for both the file name and the DBF table
            // name.
            dt.TableName = ChangeDBFTableName(dbname);
            InvokeTask(() =>
            {
              ctsLoading.TipContent = String.Format("开始导出文件：{0}", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
            });
            // The renamed output name is passed as tableName, so its first letter decides the
            // width rules in WriteDBFfile. A name starting with j, for example, gives Decimal
            // columns width 16 and two decimals.
            bool exportSuccess = this.WriteDBFfile(Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
            if (!exportSuccess)
            {
              log.Error(string.Format("->导出表{0}失败！", dt.TableName));
              cntFaild++;
            }
            else
            {
              cntSuccess++;
            }
            total++;
            InvokeTask(() =>
            {
              ctsLoading.TipContent = String.Format("导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
            });

            //清空内存
            dt.Clear();
            // Disposes the table, then forces a full collection followed by one of generations 0
            // and 1, before the next output is fetched.
            dt.Dispose();
            GC.Collect();
            GC.Collect(1);
          }

        }
        // Runs on the UI thread after the loop ends, whether the loop finished or stopped on a
        // cancel.
        InvokeTask(() =>
        {
          if (ctsExportCompleted != null)
          {
            ctsExportCompleted();
            return;
          }
          this.btnDaoChu.IsEnabled = true;
          ctsLoading.Visibility = System.Windows.Visibility.Collapsed;

          if (total > cntSuccess + cntFaild)
          {
            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。",
                        total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
            this.btnDaoChu.IsEnabled = true;
          }
          else
          {
            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
            this.btnDaoChu.IsEnabled = true;
          }
        });
      }, cts.Token);
    }

    /// <summary>
    /// Maps a trailing _a to _f onto _1 to _6 and leaves other names alone, so t_b becomes t_2 and
    /// t stays t. The name needs at least two characters, because the last two are taken with
    /// Substring.
    /// </summary>
    string ChangeDBFTableName(string dbfName)
    {
      string endadd = dbfName.Substring(dbfName.Length - 2, 2);
      string endadd1 = null;
      switch (endadd)
      {
        case "_a":
          endadd1 = "_1";
          break;
        case "_b":
          endadd1 = "_2";
          break;
        case "_c":
          endadd1 = "_3";
          break;
        case "_d":
          endadd1 = "_4";
          break;
        case "_e":
          endadd1 = "_5";
          break;
        case "_f":
          endadd1 = "_6";
          break;
      }
      if (endadd1 != null)
      {
        return dbfName.Substring(0, dbfName.Length - 2) + endadd1;
      }
      return dbfName;
    }

    #region zb端
    /// <summary>
    /// Collects the checked ZB table names. The same list serves as both source names and output
    /// names, so each file is named after its table. Region code and selection are captured on the
    /// UI thread before the worker starts.
    /// </summary>
    private Task ExportZB()
    {
      List<string> ZBTableName = dgZB.Items.Cast<ZBClass>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();

      List<String> lstDBFTableNames = null;

      lstDBFTableNames = ZBTableName;

      string[] selectedZB = ZBTableName.ToArray();
      // lstDBFTableNames is ZBTableName itself, so every entry is counted: three checked rows give
      // a total of 3.
      int total = lstDBFTableNames.Where(t => selectedZB.Contains(t)).Count();

      string DQDM = _DbfsjdcViewModel_2015.DQDM;

      _ZBTableName = ZBTableName;
      ZBlstDBFTableNames = lstDBFTableNames;
      ZBTotal = total;
      return ExportZBDBF(ZBTableName, DQDM, lstDBFTableNames, total);

    }

    /// <summary>
    /// Generates each table with ZongBiaoTableGenerateHelper from the region code and the table
    /// name, then writes it as &lt;folder&gt;/&lt;name&gt;.dbf. ZBTableName and lstDBFTableNames
    /// are indexed together. A cancel leaves fewer files counted than total, and the summary
    /// reports the difference as not run: five checked and cancelled after two successes shows 5
    /// total, 2 succeeded, 0 failed, 3 not run.
    /// </summary>
    private Task ExportZBDBF(List<string> ZBTableName, string DQDM, List<String> lstDBFTableNames, int total, Action ctsExportCompleted = null)
    {
      string strFolderPath = this.txtSavePath.Text.Trim();
      if (!Directory.Exists(strFolderPath))
      {
        Directory.CreateDirectory(strFolderPath);
      }

      //获取数据

      return Task.Factory.StartNew(() =>
      {
        InvokeTask(() =>
        {
          this.btnDaoChu.IsEnabled = false;
          ctsLoading.Visibility = System.Windows.Visibility.Visible;
        });
        int cntFaild = 0;
        int cntSuccess = 0;

        // The loop runs on the worker thread. The nested InvokeTask calls update the progress text
        // on the UI thread, and the final reset and message are sent there too.
          for (int i = 0; i < lstDBFTableNames.Count; i++)
          {
            // Checked before each table, so the file being written when cancel is pressed still
            // completes.
            if (cts.IsCancellationRequested)
            {
              break;
            }
            DataTable dt = ZongBiaoTableGenerateHelper.GenerateZongBiaoDataTable(DQDM, ZBTableName[i]);
            dt.TableName = lstDBFTableNames[i];
            InvokeTask(() =>
            {
              ctsLoading.TipContent = String.Format("开始导出文件：{0}", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
            });
            bool exportSuccess = this.WriteDBFfile(Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
            if (!exportSuccess)
            {
              log.Error(string.Format("->导出表{0}失败！", dt.TableName));
              cntFaild++;
            }
            else
            {
              cntSuccess++;
            }
            //清空内存
            dt.Clear();
            dt.Dispose();

            InvokeTask(() =>
            {
              ctsLoading.TipContent = String.Format("导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
            });


            GC.Collect();
            GC.Collect(1);
          }
          InvokeTask(() =>
          {
          if (ctsExportCompleted != null)
          {
            ctsExportCompleted();
            return;
          }
          this.btnDaoChu.IsEnabled = true;
          ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
          if (total > cntSuccess + cntFaild)
          {
            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。",
                           total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
          }
          else
          {
            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
          }
          });
      }, cts.Token);
    }

    #endregion

    #region 分析表

    /// <summary>
    /// TableName and TableNameEx are projected with the same filter over the same items, so index i
    /// refers to the same row in both lists.
    /// </summary>
    private Task ExportFXB()
    {
      List<string> FXBTableName = dgFXB.Items.Cast<FXBClass>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();
      List<string> TableNameEx = dgFXB.Items.Cast<FXBClass>().Where(t => t.IsChecked).Select(t => t.TableNameEx).ToList();

      List<String> lstDBFTableNames = null;
      lstDBFTableNames = FXBTableName;

      string[] selectedFXB = FXBTableName.ToArray();
      int total = lstDBFTableNames.Where(t => selectedFXB.Contains(t)).Count();

      string DQDM = _DbfsjdcViewModel_2015.DQDM;

      _FXBTableName = FXBTableName;
      FXBlstDBFTableNames = lstDBFTableNames;
      FXBTotal = total;
      return ExportFXBDBF(FXBTableName, DQDM, lstDBFTableNames, total, TableNameEx);

    }

    /// <summary>
    /// Works like the ZB export, except that each table is generated from TableName plus
    /// TableNameEx, and TableNameEx names the file and DBF table, so its first letter sets the
    /// width rules. A null table ends the whole run: the token is cancelled, the progress panel
    /// hidden and the button re-enabled, and no summary appears. The try block only covers starting
    /// the task, so failures inside the task reach the continuation in btnDaoChu_Click.
    /// </summary>
    private Task ExportFXBDBF(List<string> FXBTableName, string DQDM, List<String> lstDBFTableNames, int total, List<string> TableNameEx, Action ctsExportCompleted = null)
    {
      try
      {
        string strFolderPath = this.txtSavePath.Text.Trim();
        if (!Directory.Exists(strFolderPath))
        {
          Directory.CreateDirectory(strFolderPath);
        }

        //获取数据
        return Task.Factory.StartNew(() =>
        {
          InvokeTask(() =>
          {
            this.btnDaoChu.IsEnabled = false;
            ctsLoading.Visibility = System.Windows.Visibility.Visible;
          });
          int cntFaild = 0;
          int cntSuccess = 0;

            for (int i = 0; i < lstDBFTableNames.Count; i++)
            {
              if (cts.IsCancellationRequested)
              {
                break;
              }

              DataTable dt = FenXiBiaoTableGenerateHelper.GenerateFenXiBiaoDataTable(DQDM, FXBTableName[i], TableNameEx[i]);
              if (dt == null)
              {
                // After this cancel, the source stays cancelled until the next export click
                // replaces it.
                cts.Cancel();
                InvokeTask(() =>
                {
                ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
                this.btnDaoChu.IsEnabled = true;
                });
                return;
              }
              dt.TableName = TableNameEx[i];
              InvokeTask(() =>
              {
                ctsLoading.TipContent = String.Format("开始导出文件：{0}", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
              });
              bool exportSuccess = this.WriteDBFfile(Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
              if (!exportSuccess)
              {
                log.Error(string.Format("->导出表{0}失败！", dt.TableName));
                cntFaild++;
              }
              else
              {
                cntSuccess++;
              }
              //清空内存
              dt.Clear();
              dt.Dispose();

              InvokeTask(() =>
              {
                ctsLoading.TipContent = String.Format("导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
              });
              GC.Collect();
              GC.Collect(1);
            }
            InvokeTask(() =>
            {
            if (ctsExportCompleted != null)
            {
              ctsExportCompleted();
              return;
            }
            this.btnDaoChu.IsEnabled = true;
            ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
            if (total > cntSuccess + cntFaild)
            {
              ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
            }
            else
            {
              ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
            }
            });

        }, cts.Token);

      }
      catch (Exception e)
      {
        MessageBox.Show("导出分析表失败！错误提示为：" + e, "警告", MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
        return null;
      }
      finally
      {
        this.btnDaoChu.IsEnabled = true;
      }
    }
    #endregion

    #region 国拨导出

    /// <summary>
    /// Projects four parallel lists from the checked GLB rows, all in row order. TableName names
    /// the output, TableNameEx goes to the data layer, lsjbdm is recorded in _GLBLevel, and
    /// biaoti2ex is appended to the file name.
    /// </summary>
    private Task ExportGLB()
    {
      List<string> GLBTableName = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.TableName).ToList();
      List<string> GLBTableNameEx = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.TableNameEx).ToList();
      List<string> GLBLevel = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.lsjbdm).ToList();

      List<string> GLBLsjbmc = dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Select(t => t.biaoti2ex).ToList();

      List<String> lstDBFTableNames = null;
      lstDBFTableNames = GLBTableName;

      string[] selectedGLB = GLBTableName.ToArray();
      int total = lstDBFTableNames.Where(t => selectedGLB.Contains(t)).Count();

      string DQDM = _DbfsjdcViewModel_2015.DQDM;

      _GLBTableName = GLBTableName;
      GLBlstDBFTableNames = lstDBFTableNames;
      GLBTotal = total;
      _GLBLevel = GLBLevel;
      return ExportGLBDBF(GLBTableName, GLBTableNameEx, GLBLevel, DQDM, lstDBFTableNames, total, GLBLsjbmc);

    }

    /// <summary>
    /// Fetches each table through IDALGlbInfo.SelectDataTableForDBF, using TableNameEx and the
    /// region code. Each table is written to a file named after TableName, trimmed, plus that row's
    /// biaoti2ex: name G1 with biaoti2ex X gives G1X.dbf. That combined name is also the tableName
    /// WriteDBFfile sees. A missing table warns, logs, cancels and ends the run without a summary.
    /// </summary>
    private Task ExportGLBDBF(List<string> GLBTableName, List<string> GLBTableNameEx, List<string> GLBLevel, string DQDM, List<String> lstDBFTableNames, int total, List<string> GLBLsjbmc, Action ctsExportCompleted = null)
    {
      string strFolderPath = this.txtSavePath.Text.Trim();
      if (!Directory.Exists(strFolderPath))
      {
        Directory.CreateDirectory(strFolderPath);
      }
      try
      {
        return Task.Factory.StartNew(() =>
        {

          InvokeTask(() =>
          {
            this.btnDaoChu.IsEnabled = false;
            ctsLoading.Visibility = System.Windows.Visibility.Visible;
          });
          int cntFaild = 0;
          int cntSuccess = 0;

            for (int i = 0; i < lstDBFTableNames.Count; i++)
            {
              if (cts.IsCancellationRequested)
              {
                break;
              }
              if (GLBTableName.Any(t => t.Substring(0, 2) == lstDBFTableNames[i].Substring(0, 2)) || GLBTableName.Any(t => t == lstDBFTableNames[i]))
              {
                IDALGlbInfo dal = DALResolver.Instance.Resolve<IDALGlbInfo>();
                DataTable dt = dal.SelectDataTableForDBF(GLBTableNameEx[i], DQDM);
                if (dt == null)
                {
                  InvokeTask(() =>
                  {
                  // The lambda reads lstDBFTableNames[i], but Invoke runs it before the loop
                  // variable changes, so it shows the current name.
                  MessageBox.Show("导出表" + lstDBFTableNames[i] + "不存在！", "警告", MessageBoxButton.OK);
                  this.btnDaoChu.IsEnabled = true;
                  });

                  log.Error(string.Format("->导出表{0}不存在！", lstDBFTableNames[i]));
                  cts.Cancel();
                  InvokeTask(() => ctsLoading.Visibility = System.Windows.Visibility.Collapsed);
                  return;
                }
                dt.TableName = lstDBFTableNames[i];
                InvokeTask(() =>
                {
                  ctsLoading.TipContent = String.Format("开始导出文件：{0}", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
                });
                bool exportSuccess = this.WriteDBFfile(Path.Combine(strFolderPath, dt.TableName.Trim() + GLBLsjbmc[i].ToString() + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName.Trim() + GLBLsjbmc[i].ToString());
                if (!exportSuccess)
                {
                  log.Error(string.Format("->导出表{0}失败！", dt.TableName));
                  cntFaild++;
                }
                else
                {
                  cntSuccess++;
                }
                //清空内存
                dt.Clear();
                dt.Dispose();

                InvokeTask(() =>
                {
                  ctsLoading.TipContent = String.Format("导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
                });
                GC.Collect();
                GC.Collect(1);
              }
            }
            InvokeTask(() =>
            {
            if (ctsExportCompleted != null)
            {
              ctsExportCompleted();
              return;
            }
            this.btnDaoChu.IsEnabled = true;
            ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
            if (total > cntSuccess + cntFaild)
            {
              ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
            }
            else
            {
              ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
            }
            });

        }, cts.Token);
      }
      catch (Exception e)
      {
        MessageBox.Show("ddddf");
        cts.Cancel();
        this.ctsLoading.Visibility = System.Windows.Visibility.Collapsed;

        throw;
      }
    }

    private DataTable GetTableInfo(string tablename, string DQDM, string lsjbdm)
    {
      IDALGlbInfo dal = DALResolver.Instance.Resolve<IDALGlbInfo>();
      return null;
    }
    #endregion

    #region 代码表导出
    /// <summary>
    /// Uses MC, the display name, as the output file name and BH as the code passed to the data
    /// layer, both in row order.
    /// </summary>
    private Task ExportDMB()
    {
      List<string> DMBTableName = dgDMB.Items.Cast<DMBClass>().Where(t => t.IsChecked).Select(t => t.MC).ToList();
      List<string> DMBTableNo = dgDMB.Items.Cast<DMBClass>().Where(t => t.IsChecked).Select(t => t.BH).ToList();

      List<String> lstDBFTableNames = null;
      lstDBFTableNames = DMBTableName;

      string[] selectDMB = DMBTableName.ToArray();
      int total = lstDBFTableNames.Where(t => selectDMB.Any()).Count();

      string DQDM = _DbfsjdcViewModel_2015.DQDM;
      return ExportDMBDBF(DMBTableName, DMBTableNo, DQDM, lstDBFTableNames, total);

    }

    /// <summary>
    /// Fetches each code table through IDALCode.GetCodeTable with its BH code and writes it under
    /// its display name; the region code is read from the view model when each table is fetched.
    /// DMBTableNo and lstDBFTableNames come from the same rows and are indexed together.
    /// </summary>
    private Task ExportDMBDBF(List<string> DMBTableName, List<string> DMBTableNo, string DQDM, List<String> lstDBFTableNames, int total, Action ctsExportCompleted = null)
    {
      string strFolderPath = this.txtSavePath.Text.Trim();
      if (!Directory.Exists(strFolderPath))
      {
        Directory.CreateDirectory(strFolderPath);
      }

      //获取数据

      return Task.Factory.StartNew(() =>
      {
        InvokeTask(() =>
        {
          this.btnDaoChu.IsEnabled = false;
          ctsLoading.Visibility = System.Windows.Visibility.Visible;
        });
        int cntFaild = 0;
        int cntSuccess = 0;

          for (int i = 0; i < lstDBFTableNames.Count; i++)
          {
            if (cts.IsCancellationRequested)
            {
              break;
            }
            IDALCode dal = DALResolver.Instance.Resolve<IDALCode>();
            DataTable dt = dal.GetCodeTable(DMBTableNo[i], this._DbfsjdcViewModel_2015.DQDM);
            dt.TableName = lstDBFTableNames[i];
            InvokeTask(() =>
            {
              ctsLoading.TipContent = String.Format("开始导出文件：{0}", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
            });
            bool exportSuccess = this.WriteDBFfile(Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, GetDataTableColumnNames(dt), dt.TableName);
            if (!exportSuccess)
            {
              log.Error(string.Format("->导出表{0}失败！", dt.TableName));
              cntFaild++;
            }
            else
            {
              cntSuccess++;
            }
            //清空内存
            dt.Clear();
            dt.Dispose();

            InvokeTask(() =>
            {
              ctsLoading.TipContent = String.Format("导出文件{0}：{1}", exportSuccess ? "成功" : "失败", Path.Combine(strFolderPath, dt.TableName + ".dbf"));
            });
            GC.Collect();
            GC.Collect(1);
          }
          InvokeTask(() =>
          {
          if (ctsExportCompleted != null)
          {
            ctsExportCompleted();
            return;
          }
          this.btnDaoChu.IsEnabled = true;
          ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
          if (total > cntSuccess + cntFaild)
          {
            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。",
                                    total, cntSuccess, cntFaild, total - cntSuccess - cntFaild));
          }
          else
          {
            ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, cntSuccess, cntFaild));
          }
          });

      }, cts.Token);
    }
    #endregion

    /// <summary>
    /// Starts the export for the selected tab: 0 is JB, 1 ZB, 2 FXB, 3 GLB and 4 DMB. The new
    /// CancellationTokenSource is created before anything else, so the Export methods and cancel
    /// handlers all use this run's source. An empty save path stops with a prompt. If the task
    /// faults, the continuation resets the button and progress panel on the UI thread and shows the
    /// innermost exception.
    /// </summary>
    private void btnDaoChu_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.btnDaoChu.IsEnabled = false;
        cts = new CancellationTokenSource();
        if (this.txtSavePath.Text.Trim().Length == 0)
        {
          MessageBox.Show("请选择【存储路径】。", "提示");
          return;
        }
        Task task = null;
        switch (tabDBF.SelectedIndex)
        {
          case 0:
            task = this.ExportJB();
            break;

          case 1:
            task = this.ExportZB();
            break;

          case 2:
            task = this.ExportFXB();
            break;

          case 3:
            task = this.ExportGLB();
            break;
          //代码表
          case 4:
            task = this.ExportDMB();
            break;

        }
        if (task != null)
        {
          // OnlyOnFaulted means this continuation is skipped both for a run that completes and for
          // a task cancelled before it started.
          task.ContinueWith(t =>
          {
            InvokeTask(() =>
            {
              btnDaoChu.IsEnabled = true;
              ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
              MessageBox.Show("导出时出错，错误提示为：" + t.Exception.GetBaseException(), "警告", MessageBoxButton.OK);
            });
          }, TaskContinuationOptions.OnlyOnFaulted);
        }
      }
      catch (Exception ex)
      {
        cts.Cancel();
        ctsLoading.Visibility = System.Windows.Visibility.Collapsed;
        MessageBox.Show("导出时出错，错误提示为：" + ex, "警告", MessageBoxButton.OK);
      }
      finally
      {
        // Runs on the UI thread as soon as the task has been started. The task's first dispatched
        // action disables the button again while files are written, because Invoke from the worker
        // waits for this handler to return.
        this.btnDaoChu.IsEnabled = true;
      }
    }

    /// <summary>
    /// Signals any running export before closing, and the worker sees it at its next per-table
    /// check.
    /// </summary>
    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      if (cts != null)
      {
        cts.Cancel();
      }
      this.Close();
    }

    private void tbdqdm_KeyUp(object sender, KeyEventArgs e)
    {

    }

    //界面全选操作标志
    bool isAllCheckedJB = true;
    /// <summary>
    /// Each flag is true when the next header click on its tab checks every row and false when that
    /// click clears them. CheckAll_Click flips the flag, and IsCheckAll_Click resets it from the
    /// actual row states.
    /// </summary>
    bool isAllCheckedZB = true;
    bool isAllCheckedFXB = true;
    bool isAllCheckedGLB = true;
    bool isAllCheckedDMB = true;

    /// <summary>
    /// Header check-box handler. It rebuilds the current tab's grid with every row checked or
    /// unchecked according to that tab's flag, then flips the flag. For ZB, FXB and GLB this reruns
    /// the database query, so the rows reflect current data and earlier single checks are replaced.
    /// </summary>
    private void CheckAll_Click(object sender, RoutedEventArgs e)
    {
      switch (tabDBF.SelectedIndex)
      {
        case 0:
          if (isAllCheckedJB)
          {
            this.FillInJBGrid(true);
            isAllCheckedJB = false;
          }
          else
          {
            this.FillInJBGrid(false);
            isAllCheckedJB = true;
          }
          break;

        case 1:
          if (isAllCheckedZB)
          {
            this.FillInZBGrid(true);
            isAllCheckedZB = false;
          }
          else
          {
            this.FillInZBGrid(false);
            isAllCheckedZB = true;
          }
          break;

        case 2:
          if (isAllCheckedFXB)
          {
            this.FillInFXBGrid(true);
            isAllCheckedFXB = false;
          }
          else
          {
            this.FillInFXBGrid(false);
            isAllCheckedFXB = true;
          }
          break;
        case 3:
          if (isAllCheckedGLB)
          {
            this.FillInGLBGrid(true);
            isAllCheckedGLB = false;
          }
          else
          {
            this.FillInGLBGrid(false);
            isAllCheckedGLB = true;
          }
          break;
        case 4:
          if (isAllCheckedDMB)
          {
            this.FillInDMBGrid(true);
            isAllCheckedDMB = false;
          }
          else
          {
            this.FillInDMBGrid(false);
            isAllCheckedDMB = true;
          }
          break;
      }
    }

    /// <summary>
    /// Stops the running export after its current table. cts is the source created by the latest
    /// export click.
    /// </summary>
    private void btnCancelExport_Click(object sender, RoutedEventArgs e)
    {
      cts.Cancel();
    }


    /// <summary>
    /// Row check-box handler that keeps the current tab's header CheckAll box in line with the
    /// rows. With all six JB rows checked, the header is ticked and the flag set so the next header
    /// click clears them; with five of six, it is unticked and the next click checks all.
    /// </summary>
    private void IsCheckAll_Click(object sender, System.Windows.RoutedEventArgs e)
    {

      int i = tabDBF.SelectedIndex;
      switch (i)
      {
        case 0:
          // Finds the header check box by its Name in the grid's visual tree, so the grid must
          // already be rendered for the search to succeed.
          CheckBox all0 = FindChild<CheckBox>(dgJB, "CheckAll"); ;
          int cntIschecked0 = this.dgJB.Items.Cast<JBClass>().Where(t => t.IsChecked).Count();
          int tol0 = this.dgJB.Items.Count;
          if (cntIschecked0 == tol0)
          {
            all0.IsChecked = true;
            isAllCheckedJB = false;
          }
          else
          {
            all0.IsChecked = false;
            isAllCheckedJB = true;
          }
          break;

        case 1:
          CheckBox all1 = FindChild<CheckBox>(dgZB, "CheckAll"); ;
          int cntIschecked1 = this.dgZB.Items.Cast<ZBClass>().Where(t => t.IsChecked).Count();
          int tol1 = this.dgZB.Items.Count;
          if (cntIschecked1 == tol1)
          {
            all1.IsChecked = true;
            isAllCheckedZB = false;
          }
          else
          {
            all1.IsChecked = false;
            isAllCheckedZB = true;
          }
          break;

        case 2:
          CheckBox all2 = FindChild<CheckBox>(dgFXB, "CheckAll"); ;
          int cntIschecked2 = this.dgFXB.Items.Cast<FXBClass>().Where(t => t.IsChecked).Count();
          int tol2 = this.dgFXB.Items.Count;
          if (cntIschecked2 == tol2)
          {
            all2.IsChecked = true;
            isAllCheckedFXB = false;
          }
          else
          {
            all2.IsChecked = false;
            isAllCheckedFXB = true;
          }
          break;
        case 3:
          CheckBox all3 = FindChild<CheckBox>(dgGLB, "CheckAll"); ;
          int cntIschecked3 = this.dgGLB.Items.Cast<GLBClass>().Where(t => t.IsChecked).Count();
          int tol3 = this.dgGLB.Items.Count;
          if (cntIschecked3 == tol3)
          {
            all3.IsChecked = true;
            isAllCheckedGLB = false;
          }
          else
          {
            all3.IsChecked = false;
            isAllCheckedGLB = true;
          }
          break;
        case 4:
          CheckBox all4 = FindChild<CheckBox>(dgDMB, "CheckAll"); ;
          int cntIschecked4 = this.dgDMB.Items.Cast<DMBClass>().Where(t => t.IsChecked).Count();
          int tol4 = this.dgDMB.Items.Count;
          if (cntIschecked4 == tol4)
          {
            all4.IsChecked = true;
            isAllCheckedDMB = false;
          }
          else
          {
            all4.IsChecked = false;
            isAllCheckedDMB = true;
          }
          break;

      }
    }

    /// <summary>
    /// Depth-first search of the visual tree for the first element of type T named name. It tests
    /// each child and, when the child does not match, searches that child's whole subtree before
    /// the next sibling. A T that is not a FrameworkElement has no Name to compare and matches
    /// anyway. Returns null for a null root or when nothing matches.
    /// </summary>
    public static T FindChild<T>(DependencyObject root, string name) where T : DependencyObject
    {
      if (root == null)
      {
        return null;
      }
      T findResult = null;

      for (int i = 0, count = VisualTreeHelper.GetChildrenCount(root); i < count; i++)
      {
        DependencyObject child = VisualTreeHelper.GetChild(root, i);

        T childTyped = child as T;
        if (childTyped == null || (child is FrameworkElement && (child as FrameworkElement).Name != name))
        {
          findResult = FindChild<T>(child, name);
          if (findResult != null) break;
        }
        else
        {
          findResult = childTyped;
          break;
        }
      }
      return findResult;
    }

    #region 分界线
    /// <summary>
    /// Row model for the JB grid. IsChecked raises PropertyChanged so that a programmatic change,
    /// such as a grid rebuild, shows in the bound check box. The text properties are set once and
    /// raise nothing.
    /// </summary>
    public class JBClass : ViewModelBase
    {
      private bool _isChecked;
      public bool IsChecked
      {
        get { return _isChecked; }
        set
        {
          _isChecked = value;
          this.RaisePropertyChanged("IsChecked");
        }
      }
      public string JBDM { get; set; }
      public string JBMC { get; set; }
      public string JBBH { get; set; }
    }
    /// <summary>
    /// Row model for the ZB grid. FillInZBGrid sets ZBBH, TableName and biaoti1, and ExportZB reads
    /// IsChecked and TableName.
    /// </summary>
    public class ZBClass : ViewModelBase
    {
      private bool _isChecked;
      public bool IsChecked
      {
        get { return _isChecked; }
        set
        {
          _isChecked = value;
          this.RaisePropertyChanged("IsChecked");
        }
      }
      public string ZBBH { get; set; }
      public string TableName { get; set; }
      public string TableNameEx { get; set; }
      public string biaoti1 { get; set; }
      public string biaoti2 { get; set; }
    }
    /// <summary>
    /// Row model for the FXB grid. ExportFXB reads TableName as the generation key and TableNameEx
    /// as the output name.
    /// </summary>
    public class FXBClass : ViewModelBase
    {
      private bool _isChecked;
      public bool IsChecked
      {
        get { return _isChecked; }
        set
        {
          _isChecked = value;
          this.RaisePropertyChanged("IsChecked");
        }
      }
      public string FXBBH { get; set; }
      public string TableName { get; set; }
      public string TableNameEx { get; set; }
      public string biaoti1 { get; set; }
      public string biaoti2 { get; set; }
    }
    /// <summary>
    /// BH is the code-table key passed to the data layer, and MC is the display name used as the
    /// file name.
    /// </summary>
    public class DMBClass : ViewModelBase
    {
      private bool _isChecked;
      public bool IsChecked
      {
        get { return _isChecked; }
        set
        {
          _isChecked = value;
          this.RaisePropertyChanged("IsChecked");
        }
      }
      public string BH { get; set; }
      public string MC { get; set; }
    }
    /// <summary>
    /// TableName holds the TableNameG column and TableNameEx holds the TableName column, as filled
    /// in FillInGLBGrid. lsjbdm and biaoti2ex feed the export's level list and file-name suffix.
    /// </summary>
    public class GLBClass : ViewModelBase
    {
      private bool _isChecked;
      public bool IsChecked
      {
        get { return _isChecked; }
        set
        {
          _isChecked = value;
          this.RaisePropertyChanged("IsChecked");
        }
      }
      public string ZBBH { get; set; }
      public string TableName { get; set; }
      public string TableNameEx { get; set; }
      public string biaoti1 { get; set; }
      public string biaoti2 { get; set; }
      public string biaoti2ex { get; set; }
      public string lsjbdm { get; set; }
    }
    #endregion
  } // end of class dbfsjdc_2015
} // end of namespace IxvoLia.View.dbfsjdc
