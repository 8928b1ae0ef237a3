/*
 * Holds one year row for the year data list: its index, the year and a selection state. Each
 * setter raises PropertyChanged only when the value actually changes.
 */
using System;
using System.ComponentModel;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    //一个年份数据
    public class ModelNF : INotifyPropertyChanged
    {
        //序号
        private int index;
        //年份
        private Int32 year;
        //是否选中  加入:-1 ;存在：1 ;不存在：0;
        private sbyte selected;


        public int Index { get { return index; } set { if (index != value) { index = value; this.notify("Index"); } } }
        public Int32 Year { get { return year; } set { if (year != value) { year = value; this.notify("Year"); } } }
        /// <summary>
        /// By the field comment, -1 means added, 1 means exists and 0 means does not exist.
        /// </summary>
        public sbyte Selected { get { return selected; } set { if (selected != value) { selected = value; this.notify("Selected"); } } }


        private void notify(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
