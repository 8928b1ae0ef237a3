/*
 * Declares an empty view model with only a parameterless constructor and no fields, properties or
 * commands.
 */
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    public class CodeChangedDialogViewModel
    {
        public CodeChangedDialogViewModel()
        {
        }
    }

}
