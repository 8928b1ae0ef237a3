/*
 * Carries one school's row for display: region and school codes and names, classification text
 * fields and codes, a numeric data state, a running-state code, a version string and a check-box
 * flag. Most properties are plain storage; only NullsDesc, SJZT, Status and IsSelected raise
 * PropertyChanged. Status and UsingStatus turn SJZT and SYQK into display text, and the Status
 * setter also turns a code string back into SJZT.
 */
using System;
using System.ComponentModel;

namespace IxvoLia.Model
{
    public class ModelJBLUZTinfo : ICloneable, INotifyPropertyChanged
    {
        //区域编码
        private string _areaCode;
        /// <summary>
        /// The properties from here through XXLBDM raise no PropertyChanged, so bound views do not
        /// see later changes to them.
        /// </summary>
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }
        //学校行政区划名称
        private string _areaName;
        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }
        //学校编码
        private string _schoolCode;
        public string SchoolCode
        {
            get { return _schoolCode; }
            set { _schoolCode = value; }
        }
        //学校名称
        private string _schoolName;
        public string SchoolName
        {
            get { return _schoolName; }
            set { _schoolName = value; }
        }

        //学校类型
        private string _schoolType;
        public string SchoolType
        {
            get { return _schoolType; }
            set { _schoolType = value; }
        }
        //行政区划
        private string _xingZheng;
        public string XingZheng
        {
            get { return _xingZheng; }
            set { _xingZheng = value; }
        }
        //经济类型
        private string _Jingji;
        public string JingJi
        {
            get { return _Jingji; }
            set { _Jingji = value; }
        }
        //边界类型
        private string _bianJing;
        public string BianJing
        {
            get { return _bianJing; }
            set { _bianJing = value; }
        }
        //少小边远
        private string _shaoXiao;
        public string ShaoXiao
        {
            get { return _shaoXiao; }
            set { _shaoXiao = value; }
        }
        //革命老区
        private string _geMing;
        public string GeMing
        {
            get { return _geMing; }
            set { _geMing = value; }
        }
        //连片特困
        private string _lianPian;
        public string LianPian
        {
            get { return _lianPian; }
            set { _lianPian = value; }
        }
        //学校类别代码
        public string XXLBDM { get; set; }

        //缺数原因描述
        private string _nullsDesc;
        public string NullsDesc
        {
            get { return _nullsDesc; }
            set 
            {
                _nullsDesc = value;
                RaisePropertyChanged("NullsDesc");
            }
        }
        //数据状态
        private long _sjzt;
        public long SJZT
        {
            get { return _sjzt; }
            set
            {
                _sjzt = value;
                RaisePropertyChanged("SJZT");
            }
        }
        //方便界面数据绑定数据状态取值
        public string Status
        {
            get
            {
                // Maps SJZT to text: 0, 1 and 2 each get their own label, and every other value,
                // including 3 and negatives, gets the last label.
                if (SJZT == 0)
                    return "无数据";
                else if (SJZT == 1)
                    return "临时";
                else if (SJZT == 2)
                    return "通过校验";
                else
                    return @"无需填数据";
            }
            set
            {
                // Only the strings "0" to "3" change SJZT; any other text, null included, leaves
                // it unchanged, yet Status is still announced. For example Status = "2" sets SJZT
                // to 2, raises SJZT then Status, and the getter then returns the passed-check
                // label. Assigning SJZT directly raises only SJZT, not Status.
                switch (value)
                {
                    case "0":
                        SJZT = 0;
                        break;
                    case "1":
                        SJZT = 1;
                        break;
                    case "2":
                        SJZT = 2;
                        break;
                    case "3":
                        SJZT = 3;
                        break;
                }
                RaisePropertyChanged("Status");
            }
        }
        //学校类型
        public string FType { get; set; }
        //办学状态（1-在用；-1已撤销）
        public string SYQK { get; set; }
        //办学形式
        public string LSGXDM { get; set; }
        public string LSGXMC { get; set; }
        //数据版本（Year_2017_Rep 的 jtable_data_state 列）
        public string Version { get; set; }
        //办学状态取值
        public string UsingStatus
        {
            get
            {
                // String comparison, so only exactly "1" counts as in use; null, "-1" or any other
                // value shows the revoked label. SYQK raises no change event, so this value is not
                // announced either.
                if (SYQK == "1")
                    return "在用";
                else
                    return "撤销";
            }
        }
        //checkbox选中状态
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public void ChangeStatus(string value)
        {
            // Routes through the Status setter, so the same code mapping and both notifications
            // apply.
            Status = value;
        }

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ICloneable 成员

        public object Clone()
        {
            // MemberwiseClone is shallow: the strings are shared immutable references and the long
            // is copied, and the PropertyChanged backing delegate is copied too, so the clone
            // notifies the same subscribers as the original.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
