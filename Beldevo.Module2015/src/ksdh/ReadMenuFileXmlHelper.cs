/*
 * Reads the per-year Menu.config into quick-navigation models and later writes their click counts
 * back. GetIconAndClicknum walks the item elements nested in each top-level menu group. It keeps
 * the items the account may see, judged by account type, Uc_home.Lsgx, the authority number and
 * single characters of the belong attribute, and builds an icon image for each. SaveReadMenuFile
 * matches items to models by module name and changes only their clicknum attributes before saving.
 */
using Beldevo.Configuration;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
namespace Beldevo.Module2015.ksdh
{
    /// <summary>
    /// FileName and FileNameOpen are shared static state. SaveReadMenuFile loads and saves whatever
    /// the last GetIconAndClicknum call set.
    /// </summary>
    public class ReadMenuFileXmlHelper
    {
        public static string FileName = string.Empty;
        public static string FileNameOpen = string.Empty;

        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="KSDHModelData">快速导航传的Model</param>
        /// <returns></returns>
        public static bool GetIconAndClicknum(int authority, ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData)
        {
            XmlDocument document = new XmlDocument();
            // Without a signed-in account nothing is read, false is returned and the static paths
            // keep their previous values. The guard also protects the later read of Account.Type.
            if (UserContext.Instance.Account != null)
            {
                FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config",UserContext.Instance.CurrentYear.ToString()));
            }
            else
            {
                return false;
            }
            // FileNameOpen is the file read here and by SaveReadMenuFile. FileName is where
            // SaveReadMenuFile writes.
            FileNameOpen = FileName;
            if (!File.Exists(FileNameOpen))
            {
                FileNameOpen = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config", UserContext.Instance.CurrentYear.ToString()));
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;//忽略Xml注释文档中的注释
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(FileNameOpen, settings);
            document.Load(reader);
            if (document == null)
            {
                return false;
            }
            reader.Close();
            // The root element must be menulist. Any other root makes SelectSingleNode return
            // null, and this line throws.
            XmlNodeList xmlNodeList = document.SelectSingleNode("menulist").ChildNodes;
            string clicknum = string.Empty;
            string iconpath = string.Empty;
            string imagename = string.Empty;
            // Account.Type chooses which characters of belong gate an item: type 0 uses the fourth
            // character, other types the third, plus the second when Uc_home.Lsgx is 0.
            int type = UserContext.Instance.Account.Type;
            int tabnum = 0;
            int imagenum = 0;
            // Only menu children of the root are groups, and their children are the items.
            // Anything nested deeper is not visited.
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                if (xmlNode.Name == "menu")
                {                    
                    XmlNodeList node2 = xmlNode.ChildNodes;
                    foreach (XmlNode node3 in node2)
                    {
                        if (type == 0)
                        {
                            // Attributes is null for non-element children such as text, so those
                            // are passed over. For type 0 an item passes only when the fourth
                            // character of belong is 0. Example: belong 1000 passes and 1001 does
                            // not.
                            if (node3.Attributes!=null&&int.Parse(node3.Attributes["belong"].Value.ToString().Substring(3, 1)) == 0)
                            {
                                // With Uc_home.Lsgx at 0 only authority is checked. Otherwise the
                                // first character of belong must equal Uc_home.Lsgx, so belong
                                // 2000 shows only when Lsgx is 2.
                                if (Uc_home.Lsgx == 0)
                                {
                                    // Items without clicknum are skipped. An item's authority must
                                    // not exceed the caller's: authority 3 shows items rated 0 to
                                    // 3. Where authority, clicknum and module are read or parsed
                                    // they must be present and numeric as needed, or this step
                                    // throws.
                                    if (node3.Name == "menu" && node3.Attributes["clicknum"] != null && authority >= int.Parse(node3.Attributes["authority"].Value.ToString()))
                                    {
                                        clicknum = node3.Attributes["clicknum"].Value.ToString();
                                        // Empty when bigicon is missing or empty. Otherwise it
                                        // must be an absolute URI, because the Uri constructor
                                        // below throws on a relative one.
                                        iconpath = string.IsNullOrEmpty(node3.Attributes["bigicon"] == null ? "" : node3.Attributes["bigicon"].Value.ToString()) ? "" : node3.Attributes["bigicon"].Value.ToString();
                                        imagename = node3.Attributes["module"].Value.ToString();
                                        tabnum = null == node3.Attributes["tabnum"] ? 0 : Convert.ToInt32(node3.Attributes["tabnum"].Value);

                                        // An entry without an icon still gets an Image, but its
                                        // bitmap is never initialised, so nothing is drawn.
                                        Image image = new Image();
                                        System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                                        if (!string.IsNullOrEmpty(iconpath))
                                        {
                                            bitmap.BeginInit();
                                            bitmap.UriSource = new Uri(iconpath, UriKind.Absolute);
                                            bitmap.EndInit();
                                        }
                                        image.Source = bitmap;
                                        // ImageNum counts the models added by this call from 0 in
                                        // file order, whatever KSDHModelData held before.
                                        ModelKuaiSuDaoHang model = new ModelKuaiSuDaoHang { ClickNum = int.Parse(clicknum), ImageSourcedata = image, ImageNum = imagenum, ImageName = imagename, IconPath = iconpath, TabNum = tabnum };
                                        KSDHModelData.Add(model);
                                        imagenum++;
                                    }
                                }
                                else
                                {
                                    if (node3.Name == "menu" && node3.Attributes["clicknum"] != null && authority >= int.Parse(node3.Attributes["authority"].Value.ToString()) 
                                        && int.Parse(node3.Attributes["belong"].Value.ToString().Substring(0, 1))==Uc_home.Lsgx)
                                    {
                                        clicknum = node3.Attributes["clicknum"].Value.ToString();
                                        iconpath = string.IsNullOrEmpty(node3.Attributes["bigicon"] == null ? "" : node3.Attributes["bigicon"].Value.ToString()) ? "" : node3.Attributes["bigicon"].Value.ToString();
                                        imagename = node3.Attributes["module"].Value.ToString();
                                        tabnum = null == node3.Attributes["tabnum"] ? 0 : Convert.ToInt32(node3.Attributes["tabnum"].Value);

                                        Image image = new Image();
                                        System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                                        if (!string.IsNullOrEmpty(iconpath))
                                        {
                                            bitmap.BeginInit();
                                            bitmap.UriSource = new Uri(iconpath, UriKind.Absolute);
                                            bitmap.EndInit();
                                        }
                                        image.Source = bitmap;
                                        ModelKuaiSuDaoHang model = new ModelKuaiSuDaoHang { ClickNum = int.Parse(clicknum), ImageSourcedata = image, ImageNum = imagenum, ImageName = imagename, IconPath = iconpath, TabNum = tabnum };
                                        KSDHModelData.Add(model);
                                        imagenum++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For other account types the third character of belong must be 0.
                            // Items without a belong attribute are skipped here.
                            if (node3.Attributes!=null&&node3.Attributes["belong"]!=null&&int.Parse(node3.Attributes["belong"].Value.ToString().Substring(2, 1)) == 0)
                            {
                                if (Uc_home.Lsgx == 0)
                                {                                    
                                    // With Uc_home.Lsgx at 0 the second character must also be 0.
                                    // Example: belong 1000 passes and 1100 does not.
                                    if (node3.Name == "menu" && node3.Attributes["clicknum"] != null && authority >= int.Parse(node3.Attributes["authority"].Value.ToString()) && int.Parse(node3.Attributes["belong"].Value.ToString().Substring(1, 1)) == 0)
                                    {
                                        clicknum = node3.Attributes["clicknum"].Value.ToString();
                                        iconpath = string.IsNullOrEmpty(node3.Attributes["bigicon"] == null ? "" : node3.Attributes["bigicon"].Value.ToString()) ? "" : node3.Attributes["bigicon"].Value.ToString();
                                        imagename = node3.Attributes["module"].Value.ToString();
                                        tabnum = null == node3.Attributes["tabnum"] ? 0 : Convert.ToInt32(node3.Attributes["tabnum"].Value);

                                        Image image = new Image();
                                        System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                                        if (!string.IsNullOrEmpty(iconpath))
                                        {
                                            bitmap.BeginInit();
                                            bitmap.UriSource = new Uri(iconpath, UriKind.Absolute);
                                            bitmap.EndInit();
                                        }
                                        image.Source = bitmap;
                                        ModelKuaiSuDaoHang model = new ModelKuaiSuDaoHang { ClickNum = int.Parse(clicknum), ImageSourcedata = image, ImageNum = imagenum, ImageName = imagename, IconPath = iconpath, TabNum = tabnum };
                                        KSDHModelData.Add(model);
                                        imagenum++;
                                    }
                                }
                                else
                                {
                                    // Otherwise the first character must equal Uc_home.Lsgx, and
                                    // the second is not checked.
                                    if (node3.Name == "menu" && node3.Attributes["clicknum"] != null && authority >= int.Parse(node3.Attributes["authority"].Value.ToString()) && int.Parse(node3.Attributes["belong"].Value.ToString().Substring(0, 1)) == Uc_home.Lsgx)
                                    {
                                        clicknum = node3.Attributes["clicknum"].Value.ToString();
                                        iconpath = string.IsNullOrEmpty(node3.Attributes["bigicon"] == null ? "" : node3.Attributes["bigicon"].Value.ToString()) ? "" : node3.Attributes["bigicon"].Value.ToString();
                                        imagename = node3.Attributes["module"].Value.ToString();
                                        tabnum = null == node3.Attributes["tabnum"] ? 0 : Convert.ToInt32(node3.Attributes["tabnum"].Value);

                                        Image image = new Image();
                                        System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                                        if (!string.IsNullOrEmpty(iconpath))
                                        {
                                            bitmap.BeginInit();
                                            bitmap.UriSource = new Uri(iconpath, UriKind.Absolute);
                                            bitmap.EndInit();
                                        }
                                        image.Source = bitmap;
                                        ModelKuaiSuDaoHang model = new ModelKuaiSuDaoHang { ClickNum = int.Parse(clicknum), ImageSourcedata = image, ImageNum = imagenum, ImageName = imagename, IconPath = iconpath, TabNum = tabnum };
                                        KSDHModelData.Add(model);
                                        imagenum++;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            
            // True only means the file was read. The collection can still be empty when no item
            // passes the filters.
            return true;
        }
        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="KSDHModelData"></param>
        /// <returns></returns>
        public static bool SaveReadMenuFile(int authority, ObservableCollection<ModelKuaiSuDaoHang> KSDHModelData)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(FileNameOpen);          
            if (document == null)
            {
                return false;
            }
            XmlNodeList xmlNodeList = document.SelectSingleNode("menulist").ChildNodes;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                if (xmlNode.Name == "menu")
                {                    
                    XmlNodeList node2 = xmlNode.ChildNodes;
                    foreach (XmlNode node3 in node2)
                    {
                        // Only authority is checked here, not type, Lsgx or belong. An item is
                        // therefore changed exactly when some model carries its module name.
                        if (node3.Name == "menu" && node3.Attributes["clicknum"] != null && authority >= int.Parse(node3.Attributes["authority"].Value.ToString()))
                        {
                            string imagename = node3.Attributes["module"].Value.ToString();
                            // Every model with a matching ImageName writes its count, so when
                            // several match, the last one in the collection wins.
                            for (int i = 0; i < KSDHModelData.Count; i++)
                            {
                                if (KSDHModelData[i].ImageName == imagename)
                                {
                                    node3.Attributes["clicknum"].Value = string.Format("{0}", KSDHModelData[i].ClickNum);
                                }
                            }                          
                        }
                    }
                }
            }
            // Written to FileName. The whole document is saved, with only the matching clicknum
            // values changed.
            document.Save(FileName);
            return true;
        }
    }
}
