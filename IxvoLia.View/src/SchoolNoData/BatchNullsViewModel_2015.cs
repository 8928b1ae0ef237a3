/*
 * Holds the text entered in a small batch-edit dialog and turns the dialog's one string-argument
 * command into one of two events. "Ok" raises OkHandler with the current NullDesc, and "Cancel"
 * raises CloseHandler. Any other argument does nothing. The owner subscribes to these events to
 * receive the text and close the dialog.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model;


namespace IxvoLia.View.SchoolNoData
{
    public class BatchNullsViewModel_2015 : ViewModelBase
    {
        #region 属性
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }
        /// <summary>
        /// Filled through its setter, for example by binding. It stays null if it is never set.
        /// </summary>
        private string _nullDesc;
        public string NullDesc
        {
            get { return _nullDesc; }
            set
            {
                _nullDesc = value;
                RaisePropertyChanged("NullDesc");
            }
        }

        public event Action<String> OkHandler = null;
        public event Action CloseHandler = null;

        public RelayCommand<String> StringArgCommand
        {
            get;
            set;
        }
        #endregion

        #region 构造函数
        public BatchNullsViewModel_2015()
        {
            Init();
        }
        #endregion

        #region 私有方法
        private void Init()
        {
            Title = "批量修改";
            StringArgCommand = new RelayCommand<String>(StringArgCommandExecute);
        }

        /// <summary>
        /// The argument is compared exactly and case-sensitively. A null or unknown argument
        /// matches neither branch.
        /// </summary>
        private void StringArgCommandExecute(String pType)
        {
            if(pType == "Ok")
            {
                if(OkHandler != null)
                {
                    // NullDesc is passed as it stands, so subscribers may receive null or an empty
                    // string.
                    OkHandler(NullDesc);
                }
            }
            else if(pType == "Cancel")
            {
                if(CloseHandler != null)
                {
                    CloseHandler();
                }
            }
        }
        public void Unload()
        {
        }
        #endregion
    }
}
