/*
 * Holds one entry of the year list. Index is the 1-based list position and Year is the year.
 * Nfsjbgl sets Selected to 1 for the current year and 0 for the others. Each setter raises
 * PropertyChanged only when the new value differs from the old one, so bindings refresh only on
 * real changes.
 */
using System;
using System.ComponentModel;
using IxvoLia.Model;
using IxvoLia.Model.Account;

namespace IxvoLia.Module.nfsjbgl
{
    public class ModelNF : INotifyPropertyChanged
    {
        private int index;

        public int Index
        {
            get { return index; }
            set
            {
                if (index != value)
                {
                    index = value;
                    notify("Index");
                }
            }
        }

        private int year;

        public int  Year
        {
            get { return year; }
            set
            {
                if (year != value)
                {
                    year = value;
                    notify("Year");
                }
            }
        }

        private sbyte selected;

        public sbyte Selected
        {
            get { return selected; }
            set
            {
                if (selected != value)
                {
                    selected = value;
                    notify("Selected");
                }
            }
        }

        /// <summary>
        /// The name passed in must match the property's name exactly, or bound controls will not
        /// update.
        /// </summary>
        private void notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
