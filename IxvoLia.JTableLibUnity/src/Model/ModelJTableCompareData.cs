/*
 * Keeps a growth rate and a rounded percentage in step with a last-year and a current-year value:
 * setting either value notifies its own name and then recomputes Rate and Percent, which notify in
 * turn. Token carries any object alongside and is only stored and notified.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    using System;

    public class ModelJTableCompareData : ModelBase
    {
        private double _LastYearValue;
        private double _CurrentYearValue;
        private double _Rate;
        private double _Percent;
        private object _Token;

        private void CalculateRate()
        {
            // Only a positive last-year value yields a rate; zero or negative gives 0 for both,
            // which avoids dividing by zero. E.g. last 200 and current 250 give Rate 0.25 and
            // Percent 25.
            if (this.LastYearValue > 0.0)
            {
                this.Rate = (this.CurrentYearValue - this.LastYearValue) / this.LastYearValue;
                this.Percent = Math.Round(this.Rate * 100.0, 2);
            }
            else
            {
                this.Rate = 0.0;
                this.Percent = 0.0;
            }
        }

        public double LastYearValue
        {
            get
            {
                return this._LastYearValue;
            }
            set
            {
                this._LastYearValue = value;
                base.Notify("LastYearValue");
                // Recomputing after the store means CalculateRate sees the new value.
                this.CalculateRate();
            }
        }

        public double CurrentYearValue
        {
            get
            {
                return this._CurrentYearValue;
            }
            set
            {
                this._CurrentYearValue = value;
                base.Notify("CurrentYearValue");
                this.CalculateRate();
            }
        }

        public double Rate
        {
            get
            {
                return this._Rate;
            }
            // Rate and Percent can be set directly, but the next change to either year value
            // overwrites them.
            set
            {
                this._Rate = value;
                base.Notify("Rate");
            }
        }

        public double Percent
        {
            get
            {
                return this._Percent;
            }
            set
            {
                this._Percent = value;
                base.Notify("Percent");
            }
        }

        public object Token
        {
            get
            {
                return this._Token;
            }
            set
            {
                this._Token = value;
                base.Notify("Token");
            }
        }
    }
}
