/*
 * Builds the application's menu bar from the current year's Menu.config, and defines a small
 * holder of state image paths for a background picture. InitMenus takes the year from
 * UserContext.Instance and keeps only the menu elements the given authority level allows. It turns
 * each kept element into a MenuItem whose command receives the module code as its parameter.
 * GetAttrbute supplies attribute values with empty-string defaults, and CreateMenuItem builds each
 * item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using System.IO;

namespace IxvoLia.Configuration
{
    /// <summary>
    /// 工具栏工具类：工具栏的所有查询和增删改
    /// </summary>
    public class MenuHelper
    {
        /// <summary>
        /// 初始化菜单
        /// </summary>
        /// <param name="menus">菜单栏</param>
        /// <param name="authority">权限级别：  1 2 3 4 5</param>
        /// <param name="command">模块的调用函数</param>
        /// <param name="menuItemStyle">菜单项样式</param>
        /// <param name="DQDM">地区代码</param>
        public static void InitMenus(Menu menus, int authority, ICommand command, Style menuItemStyle, string DQDM)
        {
            var xMenus = System.Xml.Linq.XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config", UserContext.Instance.CurrentYear.ToString()))).Descendants("menu").Where(x => { return x.HasElements && (int)x.Attribute("authority") <= authority; }).ToList();
            List<XElement> xSubMenu = null;
            MenuItem menu = null, item = null;
            for (int i = 0, len = xMenus.Count; i < len; i++)
            {
                menu = CreateMenuItem(GetAttrbute(xMenus[i], "module"), GetAttrbute(xMenus[i], "name"), command, GetAttrbute(xMenus[i], "smallicon"), GetAttrbute(xMenus[i], "level"), GetAttrbute(xMenus[i], "width"), GetAttrbute(xMenus[i], "height"));
                menu.Style = menuItemStyle;
                // Children are taken whatever their element name, and each needs an authority
                // attribute for the same cast. A top menu is still added when none of its children
                // pass.
                xSubMenu = xMenus[i].Elements().Where(x => { return ((int)x.Attribute("authority")) <= authority; }).ToList();
                for (int j = 0, jLen = xSubMenu.Count; j < jLen; j++)
                {
                    string menuName = GetAttrbute(xSubMenu[j], "name");
                    var tabnum = GetAttrbute(xSubMenu[j], "tabnum");
                    item = CreateMenuItem(GetAttrbute(xSubMenu[j], "module"), menuName, command, GetAttrbute(xSubMenu[j], "smallicon"), GetAttrbute(xSubMenu[j], "level"), GetAttrbute(xSubMenu[j], "width"), GetAttrbute(xSubMenu[j], "height"));
                    // Only children without a tabnum are added, and a missing attribute counts as
                    // empty through GetAttrbute. The others are built and then dropped.
                    if (tabnum == "")
                    {
                        item.Style = menuItemStyle;
                        if (menuName == "教育部综表录入")
                        {
                            // This entry appears only for region code "00"; every other allowed
                            // child is added for any region.
                            if (DQDM == "00")
                                menu.Items.Add(item);
                        }
                        else
                            menu.Items.Add(item);
                    }
                }
                menus.Items.Add(menu);
            }
        }

        /// <summary>
        /// 获取item的属性
        /// </summary>
        /// <param name="element"></param>
        /// <param name="attrName"></param>
        /// <returns></returns>
        static string GetAttrbute(XElement element, string attrName)
        {
            // A missing attribute yields string.Empty instead of null, so callers can compare with
            // "" and call Trim without a null check.
            return element.Attribute(attrName) != null ? (string)element.Attribute(attrName) : string.Empty;
        }


        /// <summary>
        /// 新增菜单项
        /// </summary>
        /// <param name="module">模块代码</param>
        /// <param name="name">菜单标题</param>
        /// <param name="cmdModuleCommand">模块的调用函数</param>
        /// <returns></returns>
        static MenuItem CreateMenuItem(string module, string name, ICommand cmdModuleCommand, string iconPath, string level, string width, string height)
        {
            //添加菜单项
            MenuItem menu = new MenuItem();
            // Name gets the trimmed code while CommandParameter keeps it as read, so the command
            // sees any surrounding spaces from the config.
            menu.Name = module.Trim();
            menu.Command = cmdModuleCommand;
            menu.CommandParameter = module;

            //菜单标题
            menu.Header = name;
            return menu;
        }
    }

    class BackgroundImage
    {
        /// <summary>
        /// Inserts _h or _c before every ".png" in the path, e.g. "a.png" gives "a_h.png" and
        /// "a_c.png". A path without ".png" yields the same value for all three states.
        /// </summary>
        public BackgroundImage(string path)
        {
            NormalState = path;
            HoverState = path.Replace(".png", "_h.png");
            CheckedState = path.Replace(".png", "_c.png");
        }
        public string NormalState { get; set; }
        public string HoverState { get; set; }
        public string CheckedState { get; set; }
    }
}
