/*
 * Bundles a table setting, a report configuration, a data set and a list of table objects for one
 * report, and releases them together. Dispose drops the setting and configuration references,
 * disposes the data set and nulls it, then disposes every table in the list and empties it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.View.jbdj
{
    public class ReporterSetting : IDisposable
    {
        JTableSetting _setting;
        ModelReporter _reportConfig;
        DataSet _data;

        public JTableSetting Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        public ModelReporter ReportConfig
        {
            get { return _reportConfig; }
            set { _reportConfig = value; }
        }

        public DataSet Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public List<IJTableBase> JTableList
        {
            get { return _jTableList; }
            set { _jTableList = value; }
        }
        List<IJTableBase> _jTableList = new List<IJTableBase>();
        public ReporterSetting(JTableSetting setting, ModelReporter reportConfig,DataSet data)
        {
            _setting = setting;
            _reportConfig = reportConfig;
            _data = data;
        }

        public void Dispose()
        {
            Setting = null;
            ReportConfig = null;

            // Nulling after disposing means a second Dispose call skips the data set instead of
            // disposing it again.
            if (_data != null)
            {
                _data.Dispose();
                _data = null;
            }
			
			// Each list entry must be non-null, since every element is disposed before the list is
			// cleared.
			int len = _jTableList.Count;
            for (int i = 0; i < len; i++)
            {
                _jTableList[i].Dispose();
            }

            _jTableList.Clear();
        }
    }
}
