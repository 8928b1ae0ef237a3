/*
 * Reads and writes the XML menu configuration behind quick navigation. GetIconAndClicknum resolves
 * the menu file for the current year, filters nested menu entries by account type, the caller's
 * authority and the selected home tab, and appends one model per entry. SaveReadMenuFile later
 * writes the models' click counts back into the same structure. The two static path fields carry
 * the file location from the read to the save, so a save must follow a successful read.
 * GetNodeList loads a separate MenuFile.config from the application folder and also overwrites
 * those fields.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.View.ksdh.viewmodel;
using System.Xml;
using System.Windows.Media.Imaging;

namespace IxvoLia.View.ksdh
{
    /// <summary>
    /// Holds no state apart from the two static path fields below, which every method shares.
    /// </summary>
    public class ReadMenuFileXmlHelper
    {
        /// <summary>
        /// Path the save writes to; set by GetNodeList and GetIconAndClicknum once an account is
        /// present.
        /// </summary>
        public static string FileName = string.Empty;
        /// <summary>
        /// Path actually loaded; it starts equal to FileName and is the one SaveReadMenuFile reads
        /// back.
        /// </summary>
        public static string FileNameOpen = string.Empty;

        /// <summary>
        /// 获取配置表的节点集合
        /// </summary>
        /// <returns></returns>
        public static XmlNodeList GetNodeList()
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, the document does not fetch external resources such as DTDs
            // referenced by the file.
            xmldoc.XmlResolver = null;
            // Without a signed-in account nothing is loaded and null is returned.
            if (UserContext.Instance.Account != null)
            {
                FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MenuFile.config");
            }
            else
            {
                return null;
            }

            FileNameOpen = FileName;
            if (!File.Exists(FileNameOpen))
            {
                FileNameOpen = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MenuFile.config");
            }

            xmldoc.Load(FileNameOpen);
            if (xmldoc == null)
            {
                return null;
            }
            else
            {
                // Returns the children of the root menulist element; a root with another name
                // makes SelectSingleNode return null and this line throw.
                return xmldoc.SelectSingleNode("menulist").ChildNodes;
            }
        }
        /// <summary>
        /// 读取菜单配置，加载当前tab页可显示的图标及点击次数
        /// </summary>
        /// <param name="authority"></param>
        /// <param name="KSDHModelData"></param>
        /// <returns></returns>
        public static bool GetIconAndClicknum(int authority, ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData)
        {
            XmlDocument xmldoc = new XmlDocument();
            if (UserContext.Instance.Account != null)
            {
                // The path depends on the current year from UserContext, so each year has its own
                // menu file.
                FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config", UserContext.Instance.CurrentYear.ToString()));
            }
            else
            {
                // Returning false makes the view model show a load-failure message.
                return false;
            }

            FileNameOpen = FileName;
            if (!File.Exists(FileNameOpen))
            {
                FileNameOpen = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config", UserContext.Instance.CurrentYear.ToString()));
            }

            XmlReaderSettings set = new XmlReaderSettings();
            // Skipping comments keeps comment nodes out of the child lists walked below.
            set.IgnoreComments = true;//忽略文档里面的注释
            XmlReader reader = XmlReader.Create(FileNameOpen, set);
            xmldoc.Load(reader);
            if (xmldoc == null)
            {
                return false;
            }
            reader.Close();
            // Only top-level menu elements under menulist are examined, and within them only child
            // elements named menu become entries.
            XmlNodeList xnList = xmldoc.SelectSingleNode("menulist").ChildNodes;

            string clicknum = string.Empty, IconPath = string.Empty, ModuleName = string.Empty;
            // Account type chooses which character of the belong attribute decides eligibility:
            // the fourth for school accounts, the third otherwise.
            int type = UserContext.Instance.Account.Type;
            int tabNum = 0;
            // ImageNum numbers the added entries from zero in insertion order, so each entry's
            // ImageNum equals its index in KSDHModelData; the view model relies on this when an
            // icon is clicked.
            int ImageNum = 0;
            // Both loops walk the document in file order, so the collection keeps that order until
            // the view model sorts it.
            foreach (XmlNode node in xnList)
            {
                if (node.Name == "menu")//节点是menu时
                {
                    foreach (XmlNode chNode in node.ChildNodes)//tab页
                    {
                        if (type == (int)IxvoLia.Model.Enums.AccountTypeOptions.School)
                        {
                            // For school accounts an entry is eligible only when the fourth
                            // character of belong is 0; belong is read as a string of digits, and
                            // Substring throws if it has fewer than four characters.
                            if (null != chNode.Attributes && int.Parse(chNode.Attributes["belong"].Value.ToString().Substring(3, 1)) == 0)
                            {
                                // On the first home tab every eligible entry the authority allows
                                // is shown, whatever tab its first belong character names.
                                if (Uc_home.CurrentTabIndex == 0)
                                {
                                    // An entry needs a clicknum attribute and an authority value
                                    // no greater than the caller's, so authority 2 admits entries
                                    // with authority 0, 1 or 2.
                                    if (chNode.Name == "menu" && null != chNode.Attributes["clicknum"] && authority >= int.Parse(chNode.Attributes["authority"].Value.ToString()))
                                    {
                                        clicknum = chNode.Attributes["clicknum"].Value.ToString();
                                        // A missing bigicon gives an empty path, and tabnum
                                        // defaults to 0 when absent.
                                        IconPath = null == chNode.Attributes["bigicon"] ? "" : chNode.Attributes["bigicon"].Value.ToString();
                                        ModuleName = chNode.Attributes["module"].Value.ToString();
                                        tabNum = null == chNode.Attributes["tabnum"] ? 0 : Convert.ToInt32(chNode.Attributes["tabnum"].Value);

                                        Image image = new Image();
                                        BitmapImage bi3 = new BitmapImage();
                                        // The bitmap is initialized only for a non-empty path,
                                        // which must be an absolute URI or the Uri constructor
                                        // throws; otherwise the Image gets an empty BitmapImage.
                                        if (!string.IsNullOrEmpty(IconPath))
                                        {
                                            bi3.BeginInit();
                                            bi3.UriSource = new Uri(IconPath, UriKind.Absolute);
                                            bi3.EndInit();
                                        }
                                        image.Source = bi3;

                                        // ClickNum is parsed from the clicknum attribute, so a
                                        // non-numeric value throws FormatException.
                                        ModelKuaiSuDaoHang ksdhModel = new ModelKuaiSuDaoHang()
                                        {
                                            ClickNum = int.Parse(clicknum),
                                            ImageSourcedata = image,
                                            ImageNum = ImageNum,
                                            ImageName = ModuleName,
                                            IconPath = IconPath, TabNum = tabNum
                                        };

                                        // Each Add on the ObservableCollection raises its own
                                        // change notification.
                                        KSDHModelData.Add(ksdhModel);
                                        ImageNum++;
                                    }
                                }
                                else
                                {
                                    // On other tabs the first character of belong must equal the
                                    // selected tab index, so belong "2000" shows on tab 2 for a
                                    // school account.
                                    if (chNode.Name == "menu" && null != chNode.Attributes["clicknum"] &&
                                        authority >= int.Parse(chNode.Attributes["authority"].Value.ToString()) &&
                                        int.Parse(chNode.Attributes["belong"].Value.ToString().Substring(0, 1)) == Uc_home.CurrentTabIndex)
                                    {
 
                                        clicknum = chNode.Attributes["clicknum"].Value.ToString();
                                        IconPath = null == chNode.Attributes["bigicon"] ? "" : chNode.Attributes["bigicon"].Value.ToString();
                                        ModuleName = chNode.Attributes["module"].Value.ToString();
                                        tabNum = null == chNode.Attributes["tabnum"] ? 0 : Convert.ToInt32(chNode.Attributes["tabnum"].Value);

                                        Image image = new Image();
                                        BitmapImage bi3 = new BitmapImage();
                                        if (!string.IsNullOrEmpty(IconPath))
                                        {
                                            bi3.BeginInit();
                                            bi3.UriSource = new Uri(IconPath, UriKind.Absolute);
                                            bi3.EndInit();
                                        }
                                        image.Source = bi3;

                                        ModelKuaiSuDaoHang ksdhModel = new ModelKuaiSuDaoHang()
                                        {
                                            ClickNum = int.Parse(clicknum),
                                            ImageSourcedata = image,
                                            ImageNum = ImageNum,
                                            ImageName = ModuleName,
                                            IconPath = IconPath,
                                            TabNum = tabNum
                                        };

                                        KSDHModelData.Add(ksdhModel);
                                        ImageNum++;
                                    }
                                }
                                
                            }
                        }
                        else if (chNode.Attributes != null && chNode.Attributes["belong"] != null && int.Parse(chNode.Attributes["belong"].Value.ToString().Substring(2, 1)) == 0)
                        {
                            if (Uc_home.CurrentTabIndex == 0)
                            {
                                // On the first tab, non-school accounts also require the second
                                // character of belong to be 0, so "1000" passes and "1100" does
                                // not.
                                if (chNode.Name == "menu" && null != chNode.Attributes["clicknum"] && authority >= int.Parse(chNode.Attributes["authority"].Value.ToString()) && int.Parse(chNode.Attributes["belong"].Value.ToString().Substring(1, 1)) == 0)
                                {
                                    clicknum = chNode.Attributes["clicknum"].Value.ToString();
                                    IconPath = null == chNode.Attributes["bigicon"] ? "" : chNode.Attributes["bigicon"].Value.ToString();
                                    ModuleName = chNode.Attributes["module"].Value.ToString();
                                    tabNum = null == chNode.Attributes["tabnum"] ? 0 : Convert.ToInt32(chNode.Attributes["tabnum"].Value);
                                    Image image = new Image();
                                    BitmapImage bi3 = new BitmapImage();
                                    if (!string.IsNullOrEmpty(IconPath))
                                    {
                                        bi3.BeginInit();
                                        bi3.UriSource = new Uri(IconPath, UriKind.Absolute);
                                        bi3.EndInit();
                                    }
                                    image.Source = bi3;

                                    ModelKuaiSuDaoHang ksdhModel = new ModelKuaiSuDaoHang()
                                    {
                                        ClickNum = int.Parse(clicknum),
                                        ImageSourcedata = image,
                                        ImageNum = ImageNum,
                                        ImageName = ModuleName,
                                        IconPath = IconPath,
                                        TabNum = tabNum
                                    };

                                    KSDHModelData.Add(ksdhModel);
                                    ImageNum++;
                                }
                            }
                            else
                            {
                                // Other tabs use the same first-character match as the school
                                // branch.
                                if (chNode.Name == "menu" && null != chNode.Attributes["clicknum"] && authority >= int.Parse(chNode.Attributes["authority"].Value.ToString()) && int.Parse(chNode.Attributes["belong"].Value.ToString().Substring(0, 1)) == Uc_home.CurrentTabIndex)
                                {
                                    clicknum = chNode.Attributes["clicknum"].Value.ToString();
                                    IconPath = null == chNode.Attributes["bigicon"] ? "" : chNode.Attributes["bigicon"].Value.ToString();
                                    ModuleName = chNode.Attributes["module"].Value.ToString();
                                    tabNum = null == chNode.Attributes["tabnum"] ? 0 : Convert.ToInt32(chNode.Attributes["tabnum"].Value);

                                    Image image = new Image();
                                    BitmapImage bi3 = new BitmapImage();
                                    if (!string.IsNullOrEmpty(IconPath))
                                    {
                                        bi3.BeginInit();
                                        bi3.UriSource = new Uri(IconPath, UriKind.Absolute);
                                        bi3.EndInit();
                                    }
                                    image.Source = bi3;

                                    ModelKuaiSuDaoHang ksdhModel = new ModelKuaiSuDaoHang()
                                    {
                                        ClickNum = int.Parse(clicknum),
                                        ImageSourcedata = image,
                                        ImageNum = ImageNum,
                                        ImageName = ModuleName,
                                        IconPath = IconPath,
                                        TabNum = tabNum
                                    };

                                    KSDHModelData.Add(ksdhModel);
                                    ImageNum++;
                                }
                            }
                            
                        }
                    }
                }
            }
            
            // True means the file was read, even if no entry matched and the collection stays
            // empty.
            return true;
        }

        /// <summary>
        /// 将点击数量保存到配置文件中
        /// </summary>
        /// <param name="authority"></param>
        /// <param name="KSDHModelData"></param>
        /// <returns></returns>
        public static bool SaveReadMenuFile(int authority, ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            // FileNameOpen must already be set by a prior read; while it is still empty, Load
            // throws.
            xmldoc.Load(FileNameOpen);
            if (xmldoc == null)
            {
                return false;
            }

            XmlNodeList xnList = xmldoc.SelectSingleNode("menulist").ChildNodes;

            foreach (XmlNode node in xnList)
            {
                if (node.Name == "menu")//节点是menu时
                {
                    foreach (XmlNode chNode in node.ChildNodes)//tab页
                    {
                        // Unlike the read, no belong or tab filter applies here: every nested menu
                        // with a clicknum attribute that the authority admits is matched by module
                        // name.
                        if (chNode.Name == "menu" && null != chNode.Attributes["clicknum"] && authority >= int.Parse(chNode.Attributes["authority"].Value.ToString()))
                        {
                            string moduleName = chNode.Attributes["module"].Value.ToString();

                            // Each entry is compared with the whole collection; if two models
                            // share a module name the later one's count wins, and modules absent
                            // from the collection keep their stored count.
                            for (int i = 0; i < KSDHModelData.Count; i++)
                            {
                                if (KSDHModelData[i].ImageName == moduleName)
                                {
                                    chNode.Attributes["clicknum"].Value = string.Format("{0}",KSDHModelData[i].ClickNum);
                                }

                            }
                        }
                    }              
                }
            }

            // Saving overwrites the file at FileName; attributes other than clicknum keep their
            // loaded values, and comments are kept because this load does not skip them.
            xmldoc.Save(FileName);
            return true;
        }
        
    }
}
