/*
 * Backs a batch-edit dialog. The view binds Title and NullDesc, and sends "Ok" or "Cancel" through
 * StringArgCommand. The view model passes that choice on to whichever handler the owner
 * subscribed: OkHandler receives the current NullDesc text, while CloseHandler receives nothing.
 * The constructor runs Init, so the title and command exist before any binding reads them.
 */
using GalaSoft.MvvmLight;
using System;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Year_2017_Rep.View.BasicTableEntry
{
    /// <summary>
    /// 批量修改
    /// </summary>
    public class BatchNullsViewModel_2015 : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// 标题
        /// </summary>
        string _title;
        /// <summary>
        /// 描述
        /// </summary>
        string _nullDesc;
        #endregion

        #region 属性

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            // The change is raised by name so bound controls refresh, and it is raised on every
            // set, even when the value is unchanged.
            set { _title = value; this.RaisePropertyChanged("Title"); }
        }

        public string NullDesc
        {
            get { return _nullDesc; }
            set { _nullDesc = value; this.RaisePropertyChanged("NullDesc"); }
        }

        #endregion

        #region 构造

        public BatchNullsViewModel_2015()
        {
            Init();
        }

        #endregion

        #region "回调"

        public event Action<string> OkHandler;
        public event Action CloseHandler;

        #endregion

        #region "命令集合 "
        /// <summary>
        /// 确定/取消命令
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set; }


        #endregion

        #region "命令方法集合"
        private void StringArgCommandExecute(string pType)
        {
            switch (pType)
            {
                // Only the exact strings "Ok" and "Cancel" act; any other parameter, including
                // null, falls to default and does nothing, as does either case when no handler is
                // subscribed.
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


        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            Title = "批量修改";
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }

        public void Unload()
        {

        }
        #endregion
    }

}
