/*
 * View model for a list of ModelZBInfo items with a selected item, a loading indicator and its
 * message, and a command whose work is done by a delegate set from outside. PresentExcelCmd is
 * built in the constructor and calls PresentExcelCmdHandler, doing nothing while that delegate is
 * unset.
 */
using Beldevo.Model._2015;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
namespace Beldevo.Module2015.ReportQuery
{
	public class ZongBiaoTableListViewModel : ViewModelBaseWithCommand
	{
		private string _LoadingWaitContent = "正在处理...";
		private bool _IsLoadingVisible;
		public Action PresentExcelCmdHandler;
		private RelayCommand<object> _PresentExcelCmd;
		private ObservableCollection<ModelZBInfo> _ZBSource;
		private ModelZBInfo _SelectedZBinfor;
		public bool IsLoadingVisible
		{
			get
			{
				return this._IsLoadingVisible;
			}
			set
			{
				this._IsLoadingVisible = value;
				base.RaisePropertyChanged("IsLoadingVisible");
				// Showing the indicator resets the message to its default text; hiding it leaves
				// the message as it is.
				if (value)
				{
					this.LoadingWaitContent = "正在处理...";
				}
			}
		}
		public string LoadingWaitContent
		{
			get
			{
				return this._LoadingWaitContent;
			}
			set
			{
				this._LoadingWaitContent = value;
				base.RaisePropertyChanged("LoadingWaitContent");
			}
		}
		/// <summary>
		/// The setter raises no change notification; the command is assigned once, in the
		/// constructor.
		/// </summary>
		public RelayCommand<object> PresentExcelCmd
		{
			get
			{
				return this._PresentExcelCmd;
			}
			set
			{
				this._PresentExcelCmd = value;
			}
		}
		public ObservableCollection<ModelZBInfo> ZBSource
		{
			get
			{
				return this._ZBSource;
			}
			set
			{
				this._ZBSource = value;
				base.RaisePropertyChanged("ZBSource");
			}
		}
		public ModelZBInfo SelectedZBinfor
		{
			get
			{
				return this._SelectedZBinfor;
			}
			set
			{
				this._SelectedZBinfor = value;
				base.RaisePropertyChanged("SelectedZBinfor");
			}
		}
		public ZongBiaoTableListViewModel()
		{
			this.PresentExcelCmd = new RelayCommand<object>(new Action<object>(this.PresentExcelCmdExecute));
		}
		private void PresentExcelCmdExecute(object ob)
		{
			if (this.PresentExcelCmdHandler != null)
			{
				this.PresentExcelCmdHandler();
			}
		}
	}
}
