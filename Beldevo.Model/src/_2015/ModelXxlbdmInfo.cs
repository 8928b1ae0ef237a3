/*
 * Holds one school category code and name, filled from a data reader row by column name, with a
 * check flag that notifies bound list views when it is set.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

namespace Beldevo.Model._2015
{
    /// <summary>
    /// Model表xxlbdminfo的实体类: a school category code and its name.
    /// </summary>
    [Serializable]
    public class ModelXxlbdmInfo : INotifyPropertyChanged
    {
        public ModelXxlbdmInfo()
        {
        }

        /// <summary>
        /// 利用DbDataReader对象的记录数据构造实体
        /// </summary>
        public ModelXxlbdmInfo(DbDataReader reader)
            : this()
        {
            // Columns are matched by lower-cased name, so "XXLBDM" and "xxlbdm" both fill XXLBDM.
            // Columns with other names are ignored, and a DBNull value leaves the property at its
            // default (0 or null).
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i))
                {
                    continue;
                }
                switch (reader.GetName(i).ToLower())
                {
                    case "xxlbdm":
                        // Convert.ToInt16 throws on a value outside the short range, such as
                        // 40000, so a stored code must fit in 16 bits.
                        this.XXLBDM = Convert.ToInt16(reader.GetValue(i));
                        break;
                    case "xxlbmc":
                        this.XXLBMC = Convert.ToString(reader.GetValue(i));
                        break;
                }
            }
        }

        /// <summary>
        /// 学校类别代码
        /// </summary>
        public short XXLBDM { get; set; }

        /// <summary>
        /// 学校类别名称
        /// </summary>
        public string XXLBMC { get; set; }

        private bool _IsChecked;
        /// <summary>
        /// 选择（多选列表的勾选）
        /// </summary>
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribed handlers out of binary
        /// serialization of the model.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
