/*
 * Switches the running program between year editions, each of which has its own startup window
 * type. The first use of Instance makes the constructor read ConfigFiles/AssemblyInfos.xml from
 * the base directory into a map from year to AssemblyInfo. Switch(year) gets the year's startup
 * type from GetType, which loads the year's listed assemblies if the type cannot yet be found.
 * Switch then creates a window of that type and makes it the main window in place of the old one.
 * CurrentYear changes only after the new window is shown.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;

namespace IxvoLia.Module.nfsjbgl
{
    public class nfqh
    {
        public static readonly string AssemblyFolder = "Assemblies";
        public static readonly string SettingFilePath = Path.Combine("ConfigFiles", "AssemblyInfos.xml");

        private static nfqh _instance = null;

        private int currentYear;
        /// <summary>
        /// Filled once, in the constructor. Its keys are the years that Switch accepts and that
        /// YearList returns.
        /// </summary>
        private Dictionary<int, AssemblyInfo> YearToInfo;
        private Dictionary<int, Type> entryPointType = new Dictionary<int, Type>();

        private nfqh()
        {
            string settingFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingFilePath);
            YearToInfo = new Dictionary<int, AssemblyInfo>();

            try {
                List<AssemblyInfo> assemblyInfos;
                using (var file = new FileStream(settingFilePath, FileMode.Open, FileAccess.Read)) {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<AssemblyInfo>));
                    assemblyInfos = (List<AssemblyInfo>)serializer.Deserialize(file);
                }
                foreach (var info in assemblyInfos) {
                    // Dictionary.Add throws ArgumentException on a duplicate year. That exception
                    // is not one of the two caught below, so it escapes the constructor.
                    YearToInfo.Add(info.Year, info);
                }
            } catch (IOException ex) {
                // Read and parse errors are logged but not rethrown. The instance then has no
                // years, so every Switch call throws "not found".
                LogManager.GetLogger(typeof(nfqh)).Error("创建nfqh实例出错，无法读取配置文件: " + ex.Message);
            } catch (InvalidOperationException ex) {
                LogManager.GetLogger(typeof(nfqh)).Error("创建nfqh实例出错，解析配置文件出错: " + ex.Message);
            }
        }

        public static nfqh Instance
        {
            get {
                // Created on first access and reused after that; this check holds no lock.
                if (_instance == null) {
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
        /// The years listed in the config file.
        /// </summary>
        public List<int> YearList
        {
            // Returns a new list on each call, so callers can change it without touching the map.
            // The order follows the dictionary's keys.
            get { return new List<int>(YearToInfo.Keys); }
        }

        public void Switch(int year)
        {
            // An unknown year fails before any assembly is loaded; Nfsjbgl shows this message in a
            // message box.
            if (!YearToInfo.ContainsKey(year)) {
                throw new ArgumentException(string.Format("未找到{0}年程序信息", year));
            }

            var type = GetType(year);
            if (type != null) {
                // Read before the new window is made: the first window made becomes MainWindow
                // itself, so at the program's start there is no old window to close.
                var oldMainWindow = Application.Current.MainWindow;
                Window window;
                try {
                    // An exception inside the window's constructor arrives wrapped in
                    // TargetInvocationException. Every window other than the main one is then
                    // gathered into a list and closed.
                    window = (Window)Activator.CreateInstance(type);
                } catch (System.Reflection.TargetInvocationException ex) {
                    var windows = new List<Window>();
                    foreach (Window win in Application.Current.Windows) {
                        if (win != Application.Current.MainWindow) {
                                windows.Add(win);
                        }
                    }
                    foreach (var win in windows) {
                        win.Close();
                    }
                    // Thrown as AggregateException, which Nfsjbgl's switch handler catches.
                    throw new AggregateException(string.Format("创建{0}年程序实例时出现错误", year), ex);
                }
                var application = Application.Current;
                if (oldMainWindow == null) {
                    window.Show();
                    this.CurrentYear = year;
                    return;
                }
                // MainWindow is moved to the new window before the old one closes, so the window
                // being closed is no longer the main window.
                application.MainWindow = window;

                // Looked up by reflection because the old window's type changes from year to year.
                // A window without a writable IsSwitchYear is simply closed.
                var isSwitchProperty = oldMainWindow.GetType().GetProperty("IsSwitchYear");
                if (isSwitchProperty != null && isSwitchProperty.CanWrite) {
                    isSwitchProperty.SetValue(oldMainWindow, true, null);
                }


                // canceled stays true unless Closed fires. Close raises Closing first, and if a
                // Closing handler cancels, Closed never runs.
                bool canceled = true;
                EventHandler eventHandler = (sender, args) =>
                    {
                        canceled = false;
                        window.Show();
                        this.CurrentYear = year;
                    };

                oldMainWindow.Closed += eventHandler;
                oldMainWindow.Close();

                // When the close was cancelled, MainWindow goes back to the old window. The
                // handler is removed so a later close will not show the new window. The unused new
                // window is then closed, and CurrentYear keeps its value.
                if (canceled) {
                    application.MainWindow = oldMainWindow;
                    oldMainWindow.Closed -= eventHandler;
                    window.Close();
                }
            } else {
                // GetType returns null when the type still cannot be found after the assemblies
                // are loaded.
                throw new ArgumentException(string.Format("加载{0}年程序集失败", year));
            }
        }

        private Type GetType(int year)
        {
            if (entryPointType.ContainsKey(year)) {
                return entryPointType[year];
            }

            var infoType = YearToInfo[year].StartupTypeName;
            ILog logger = LogManager.GetLogger(typeof(nfqh));

            try {
                // The first lookup runs without loading anything. A null result loads every
                // assembly listed for the year and then looks the type up again.
                Type type = Type.GetType(infoType);
                if (type == null) {
                    logger.Info(string.Format("开始加载{0}年程序集", year));
                    foreach (string assemblyName in YearToInfo[year].Assemblies) {
                        // Load failures arrive as exceptions. FileNotFoundException and
                        // FileLoadException derive from IOException, and they, like
                        // BadImageFormatException, are logged and thrown again as
                        // AggregateException.
                        Assembly assembly = Assembly.Load(assemblyName);
                        if (assembly != null) { 
                            logger.Info("加载" + assembly.FullName);
                        } else {
                            logger.Error(string.Format("无法加载程序集: {0}", assemblyName));
                        }
                    }
                    type = Type.GetType(infoType);
                }
                if (type != null) {
                    return type;
                } else {
                    logger.Error(string.Format("未能成功加载包含{0}年入口的程序集", year));
                    // A null result makes Switch throw ArgumentException.
                    return null;
                }
            } catch (IOException ex) {
                var msg = string.Format("无法加载程序集, \n文件读取错误: {0}", ex.Message);
                logger.Error(msg);
                throw new AggregateException(msg, ex);
            } catch (BadImageFormatException ex) {
                var msg = string.Format("无法加载程序集, \n映像错误: {0}", ex.Message);
                logger.Error(msg);
                throw new AggregateException(msg, ex);
            }
        }
    }
}
