/*
 * View model for a batch "set to empty" dialog that holds a title and a reason text. Its single
 * string command reports the user's choice to the owner through events, passing the reason on
 * confirm.
 */
using System;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.jblrzt
{
    /// <summary>
    /// 批量修改为空窗体的ViewModel
    /// </summary>
    public class BatchNullsViewModel_2015 : ViewModelBase
    {
        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        private string _nullDesc;
        /// <summary>
        /// 空原因
        /// </summary>
        public string NullDesc
        {
            get { return _nullDesc; }
            set
            {
                _nullDesc = value;
                RaisePropertyChanged("NullDesc");
            }
        }

        /// <summary>
        /// 确认处理
        /// </summary>
        public event Action<string> OkHandler;

        /// <summary>
        /// 关闭处理
        /// </summary>
        public event Action CloseHandler;

        /// <summary>
        /// 传值的命令
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set; }

        public BatchNullsViewModel_2015()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Init runs from the constructor, so the title and the command exist before the view
            // binds to them.
            Title = "批量修改";

            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        private void StringArgCommandExecute(string pType)
        {
            // "Ok" passes the current NullDesc to OkHandler; it is null if the text was never
            // edited. "Cancel" raises CloseHandler. Any other argument, including null, does
            // nothing, and the names are case-sensitive. Nothing is raised when an event has no
            // subscribers.
            switch (pType)
            {
                case "Ok":
                    if (OkHandler != null)
                    {
                        OkHandler(NullDesc);
                    }
                    break;
                case "Cancel":
                    if (CloseHandler != null)
                    {
                        CloseHandler();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 卸载
        /// </summary>
        public void Unload()
        {
        }
    }
}
