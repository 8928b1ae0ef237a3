/*
 * Switches the running program to another year's edition. The lazily created single instance reads
 * a list of year entries from ConfigFiles\AssemblyInfos.xml. Each entry names a startup window
 * type and the assemblies that hold it. Switch resolves that type, loading the assemblies if
 * needed, and creates the new window. It then closes the current main window and shows the new one
 * only if that close goes through. CurrentYear is updated only after a completed switch.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    public class nfqh  {
        public static readonly string AssemblyFolder = "Assemblies";// 程序集文件夹
        public static readonly string SettingFilePath = Path.Combine("ConfigFiles", "AssemblyInfos.xml");

        private static nfqh _instance = null;

        /// <summary>
        /// 当前年份
        /// </summary>
       private int currentYear;
       /// <summary>
       /// 存储所有年份对应的程序信息
       /// </summary>
        private Dictionary<int, AssemblyInfo> YearToInfo;
        private Dictionary<int, Type> entryPointType = new Dictionary<int, Type>();
        /// <summary>
        /// A missing file or a malformed file is logged and leaves YearToInfo empty, so YearList is
        /// empty and every Switch call throws.
        /// </summary>
        private nfqh()
        {
            string settingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingFilePath);
            YearToInfo = new Dictionary<int, AssemblyInfo>();
            try
            {
                using (FileStream fs = new FileStream(settingFile, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xmlSer = new XmlSerializer(typeof(List<AssemblyInfo>));
                    List<AssemblyInfo> list = (List<AssemblyInfo>)xmlSer.Deserialize(fs);
                    foreach (AssemblyInfo item in list)
                    {
                        // Add throws on a repeated Year. That exception is not one of the two
                        // caught below, so the constructor fails with it.
                        YearToInfo.Add(item.Year, item);
                    }
                } 
            }
            catch (IOException ex)
            {
                var log = LogManager.GetLogger(typeof(nfqh));
                log.Error("创建nfqh实例出错，无法读取配置文件: " + ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                var log = LogManager.GetLogger(typeof(nfqh));
                log.Error("创建nfqh实例出错，解析配置文件出错: " + ex.Message);
            }
        }

        /// <summary>
        /// The instance is created on first access, which also reads the settings file.
        /// </summary>
        public static nfqh Instance
        {
            get 
            {
                
                if (_instance == null)// 创建
                {
                    _instance = new nfqh();
                }
                return _instance; 
            }
        }

        public int CurrentYear
        {
            get { return currentYear; }
            set { currentYear = value; }
        }

        /// <summary>
        /// 支持的年份列表
        /// </summary>
        public List<int> YearList
        {
            get { return YearToInfo.Keys.ToList(); }
        }

        public void Switch(int year)
        {
            if(!YearToInfo.ContainsKey(year))
            {
                var log = LogManager.GetLogger(typeof(nfqh));
                log.Error("没有存储2017的年份数据");
                throw new ArgumentException(string.Format("未找到{0}年程序信息",year));
            }
            Type type = GetType(year);
            if (type != null)
            {
                Window window;
                try
                {
                    // A constructor that throws surfaces here as TargetInvocationException.
                    window = (Window)Activator.CreateInstance(type);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    // Every window except the current main window is closed before the error is
                    // rethrown. The copy into a list keeps the Windows collection from changing
                    // during the loop.
                    IList<Window> windows = new List<Window>();
                    foreach (Window w in Application.Current.Windows)
                    {
                        if (w != Application.Current.MainWindow)
                        {
                            windows.Add(w);
                        }
                    }
                    foreach (Window w in windows)
                    {
                        w.Close();
                    }
                    throw new AggregateException(string.Format("创建{0}年程序实例时出现错误", year), ex);
                }
                Application app = Application.Current;
                Window mainWindow = app.MainWindow;
                // The new window becomes the main window before the old one closes.
                app.MainWindow = window;
                PropertyInfo prop = mainWindow.GetType().GetProperty("IsSwitchYear");
                if (prop != null && prop.CanWrite)
                {
                    // The old main window is told that its close is a year switch, when it has a
                    // writable IsSwitchYear property.
                    prop.SetValue(mainWindow, true, null);
                }
                // Stays true unless the old window's Closed event runs the handler below.
                bool canceled = true;
                EventHandler handler = delegate(object sender, EventArgs args)
                {
                    canceled = false;
                    window.Show();
                    this.CurrentYear = year;
                };
                mainWindow.Closed += handler;
                // If a Closing handler cancels this close, Closed is not raised and the new window
                // is never shown.
                mainWindow.Close();
                if (canceled)
                {
                    // On cancel, the old window is restored as main window, the handler is removed
                    // and the unshown new window is closed.
                    app.MainWindow = mainWindow;
                    mainWindow.Closed -= handler;
                    window.Close();
                }
            }
            else
            {
                throw new ArgumentException(string.Format("加载{0}年程序集失败", year));
            }
        }
        /// <summary>
        /// Returns null when the type cannot be found even after the assemblies are loaded. Switch
        /// then throws ArgumentException.
        /// </summary>
        private Type GetType(int year)
        {
            // Returns the type from the entryPointType cache when that dictionary has an entry for
            // this year.
            if (entryPointType.ContainsKey(year))
            {
                return entryPointType[year];
            }
            string typeName = YearToInfo[year].StartupTypeName;
            ILog log = LogManager.GetLogger(typeof(nfqh));
            try
            {
                // The type is looked up first without loading anything extra.
                Type t = Type.GetType(typeName);
                if (t == null)
                {
                    log.Info(string.Format("开始加载{0}年程序集", year));
                    foreach (var item in YearToInfo[year].Assemblies)
                    {
                        // Assembly.Load throws on a missing or invalid file. Those errors are
                        // caught below as IOException or BadImageFormatException and rethrown as
                        // AggregateException.
                        Assembly assembly = Assembly.Load(item);
                        if (assembly != null)
                        {
                            log.Info("加载" + assembly.FullName);
                        }
                        else
                        {
                            log.Error(string.Format("无法加载程序集: {0}", item));
                        }
                    }
                    
                    // After the listed assemblies are loaded, the lookup is tried once more.
                    t = Type.GetType(typeName);
                }
              
                if (t != null)
                {
                    return t;
                }
                log.Error(string.Format("未能成功加载包含{0}年入口的程序集",year));
            }
            catch (IOException ex)
            {
                string errorMsg = string.Format("无法加载程序集, \n文件读取错误: {0}", ex.Message);
                log.Error(errorMsg);
                throw new AggregateException(errorMsg, ex);
            }
            catch (BadImageFormatException ex)
            {
                string errorMsg = string.Format("无法加载程序集, \n映像错误: {0}", ex.Message);
                log.Error(errorMsg);
                throw new AggregateException(errorMsg, ex);
            }
            return null;
        }
       
    }
  
}
