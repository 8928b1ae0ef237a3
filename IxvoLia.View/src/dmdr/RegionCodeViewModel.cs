/*
 * View model that holds a selected region code and name for binding. Each setter raises a change
 * notification and rebuilds a matching tooltip. It also exposes a string-argument command that
 * forwards its parameter to subscribers of an event.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;

namespace IxvoLia.View.dmdr
{
   public class RegionCodeViewModel : ViewModelBase
   {
       private string _DQDM;
       private string _DQMC;
       public string ExistingDQDMS
       { get; set; }
       public string ExistingDQMCS
       { get; set; }

       #region 属性

       public string RegionCode
       {
           get { return _DQDM; }
           // Setting the code also rewrites RegionCodeToolTip, so two change notifications are
           // raised, the code first and then the tooltip.
           set
           {
               _DQDM = value;
               RaisePropertyChanged("RegionCode");
               RegionCodeToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDM;
           }
       }

       public string RegionName
       {
           get { return _DQMC; }
           set
           {
               _DQMC = value;
               RaisePropertyChanged("RegionName");
               // The name tooltip starts empty and only gains text once RegionName is set.
               DQMCToolTip = "当前选择的地区名称：" + _DQMC;
           }
       }

       public string RegionCodeToolTip
       {
           get { return _DQDMToolTip; }
           set
           {
               _DQDMToolTip = value;
               RaisePropertyChanged("RegionCodeToolTip");
           }
       }

       public string DQMCToolTip
       {
           get { return _DQMCToolTip; }
           set
           {
               _DQMCToolTip = value;
               RaisePropertyChanged("DQMCToolTip");
           }
       }

       /// <summary>
       /// Default hint shown until RegionCode is first set; the setter then appends the current
       /// code to this same hint text.
       /// </summary>
       private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
       private string _DQMCToolTip = string.Empty;

       #endregion 属性



       public event Action<string> StringArgCommandHandler;
       private RelayCommand<string> _StringArgCommand;
       public RelayCommand<string> StringArgCommand
       {
           get { return _StringArgCommand; }
           set { _StringArgCommand = value; }
       }

       public RegionCodeViewModel()
       {
           StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
       }

       private void StringArgCommandExecute(string args)
       {
           // With no subscriber attached, executing the command does nothing.
           if (StringArgCommandHandler != null)
           {
               StringArgCommandHandler.Invoke(args);
           }
       }
   }
}
