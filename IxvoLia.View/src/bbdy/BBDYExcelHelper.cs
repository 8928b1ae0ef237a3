/*
 * Keeps the 2015 print view model passed to its constructor, and declares no other member, so
 * storing that reference is all the class does.
 */
using IxvoLia.Configuration;
using IxvoLia.Unity;
using IxvoLia.Common;
using System.Security.AccessControl;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using System.Windows;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Formula;
using IxvoLia.FormulaService;

namespace IxvoLia.View.bbdy
{
    public class BBDYExcelHelper
    {
        BbdyViewModel_2015 viewModel;
        public BBDYExcelHelper(BbdyViewModel_2015 viewModel)
        {
            this.viewModel = viewModel;
        }
    }
}
