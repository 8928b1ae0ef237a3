/*
 * Shows system and user formula lists on two tabs, loaded with arguments 1 and 2. Choosing an item
 * to edit in either list stores it in EditedItem and closes the window, so the caller reads
 * EditedItem after closing. Switching tabs reloads the list that becomes visible.
 */
using Beldevo.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Formula.View
{

public partial class WinFormulaList : Window
    {

        /// <summary>
        /// Starts at 0 to match the first tab. SelectionChanged events that leave the tab index
        /// unchanged are ignored, such as those bubbling up from controls inside the tabs.
        /// </summary>
        int CurrentSelect = 0;

        public WinFormulaList()
        {
            InitializeComponent();
            if (!Beldevo.Model.CommentConfig.SystemFormulaCanEdite)
            {
                SystemFormula.HideButtons();
            }
            SystemFormula.Load(1);
            SystemFormula.OnEditedItemHandler += new Action<object, ModelFormulaItem>(Formula1_OnEditedItemHandler);

            SelfFormula.Load(2);
            SelfFormula.OnEditedItemHandler += new Action<object, ModelFormulaItem>(Formula1_OnEditedItemHandler);
            tbFormula.SelectionChanged += new SelectionChangedEventHandler(tbFormula_SelectionChanged);
        }

        void tbFormula_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CurrentSelect == tbFormula.SelectedIndex) return;
            CurrentSelect = tbFormula.SelectedIndex;
            // Index 0 reloads the system list; any other index reloads the user list.
            if (tbFormula.SelectedIndex == 0)
            {
                SystemFormula.Load(1);
            } else
            {
                SelfFormula.Load(2);
            }
        }



        public ModelFormulaItem EditedItem { get; set; }

        /// <summary>
        /// Setting a different index raises SelectionChanged, which reloads the chosen tab's list.
        /// </summary>
        public void ShowIndex(int index)
        {
            tbFormula.SelectedIndex = index;
        }

        void Formula1_OnEditedItemHandler(object arg1, ModelFormulaItem arg2)
        {
            EditedItem = arg2;
            this.Close();

        }



    }



}
