/*
 * Event data carrying three strings and one date, built by JTableContext.RaiseReporterInfoChanged
 * or passed through unchanged by RaiseReporterInfoWillChange.
 */
using System;

namespace IxvoLia.JTableLib.Common
{
    public class ReporterInfoChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 负责人
        /// </summary>
        private string _fzr;
        public string fzr
        {
            get { return _fzr; }
            set { _fzr = value; }
        }

        /// <summary>
        /// 填报人
        /// </summary>
        private string _tbr;
        public string tbr
        {
            get { return _tbr; }
            set { _tbr = value; }
        }

        /// <summary>
        /// 联系方式
        /// </summary>
        private string _lxfs;
        public string lxfs
        {
            get { return _lxfs; }
            set { _lxfs = value; }
        }

        /// <summary>
        /// 填报日期
        /// </summary>
        private DateTime _tbrq;
        /// <summary>
        /// The string fields stay null when unset, but this one holds DateTime.MinValue if never
        /// assigned.
        /// </summary>
        public DateTime tbrq
        {
            get { return _tbrq; }
            set { _tbrq = value; }
        }
    }
}
