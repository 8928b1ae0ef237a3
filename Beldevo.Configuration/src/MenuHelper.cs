/*
 * Builds a two-level WPF menu from config/Menu.config beside the program. Each "menu" element that
 * has child elements and whose authority does not exceed the caller's becomes a top item. Its
 * child elements that pass the same authority test become sub-items. Every item shares one command
 * and passes its module string as the parameter, so the command decides what to open. The file is
 * reread on each call, and items are appended to whatever the menu already holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml.Linq;
using IxvoLia.Unity;

namespace Beldevo.Configuration
{
    public class MenuHelper
    {
        public static void InitMenus(Menu menus, int authority, System.Windows.Input.ICommand command, Style menuItemStyle, string DQDM)
        {
            XElement root = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/Menu.config"));

            //二级Item
            IEnumerable<XElement> ls = root.Descendants("menu").Where((item) => item.HasElements && !((int)item.Attribute("authority") > authority));

            // Top-level candidates can be nested at any depth, because Descendants searches the
            // whole tree. Any "menu" element with children qualifies.
            List<XElement> lsL1 = ls.ToList();

            //三级Item
            List<XElement> lsL2 = null;

            MenuItem L1 = null;
            MenuItem L2 = null;

            for (int i = 0, L = lsL1.Count; i < L; i++)
            {
                L1 = CreateMenuItem(GetAttrbute(lsL1[i], "module"), GetAttrbute(lsL1[i], "name"), command, GetAttrbute(lsL1[i], "smallicon"), GetAttrbute(lsL1[i], "level"), GetAttrbute(lsL1[i], "width"), GetAttrbute(lsL1[i], "height"));
                L1.Style = menuItemStyle;

                // Elements() takes every child whatever its tag. Each child needs an integer
                // authority attribute, since casting a missing attribute to int throws.
                lsL2 = lsL1[i].Elements().Where(item => (int)item.Attribute("authority") <= authority).ToList();

                for (int j = 0, J = lsL2.Count; j < J; j++)
                {
					string name = GetAttrbute(lsL2[j], "name");
					string tabnum = GetAttrbute(lsL2[j], "tabnum");
					
					L2 = CreateMenuItem(GetAttrbute(lsL2[j], "module"), name, command, GetAttrbute(lsL2[j], "smallicon"), GetAttrbute(lsL2[j], "level"), GetAttrbute(lsL2[j], "width"), GetAttrbute(lsL2[j], "height"));
					// GetAttrbute returns an empty string for a missing attribute. So only
					// children with no tabnum, or an empty one, are added. The rest are built and
					// then dropped.
					if (tabnum == "") {
						L2.Style = menuItemStyle;
						// This one named entry is shown only when DQDM is "00". Every other entry
						// is added without that check.
						if (name == "教育部综表录入"){
							if (DQDM == "00")
							{
								L1.Items.Add(L2);
							}
						}
						else {
							L1.Items.Add(L2);
						}
					}
                }


                // A top item is added even when none of its children passed the filters.
                menus.Items.Add(L1);
            }

        }


        /// <summary>
        /// 根据属性名取值
        /// </summary>
        /// <param name="element"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        private static string GetAttrbute(XElement element, string attrName)
        {
            // Returning string.Empty instead of null lets callers compare with "" and pass values
            // to Trim without a null check.
            if (element.Attribute(attrName) != null)
            {
                return (string)element.Attribute(attrName);
            }
            else
            {
                return string.Empty;
            }

        }


        private static MenuItem CreateMenuItem(string module, string name, System.Windows.Input.ICommand cmdModuleCommand, string iconPath, string level, string width, string height)
        {

            // The trimmed module becomes the WPF element Name, so it must be a legal element name
            // once trimmed. The untrimmed text is what the command receives.
            return new MenuItem()
            {
                Name = module.Trim(),
                Command = cmdModuleCommand,
                CommandParameter = module,
                Header = name
            };



        }






    }
}
