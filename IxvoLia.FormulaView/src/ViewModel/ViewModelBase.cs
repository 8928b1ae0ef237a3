/*
 * Adds IDataErrorInfo on top of ModelBase. Per-property error texts live in one dictionary; the
 * indexer setter, SetDataError and ClearDataError write to it, and the indexer getter reads from
 * it, returning null for a column with no entry.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace IxvoLia.Formula.View.ViewModel
{
    public class ViewModelBase : ModelBase, IDataErrorInfo
    {
        private Dictionary<string, string> ErrorDic;
        public ViewModelBase()
        {
            // Case-insensitive keys, so "Name" and "name" refer to the same entry.
            ErrorDic = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        }

        private string _Error;
        public string Error
        {
            get { return _Error; }
        }

        public string this[string columnName]
        {
            get
            {
                if (ErrorDic.ContainsKey(columnName))
                {
                    return ErrorDic[columnName];
                }
                return null;
            }
            set
            {
                // A null or empty message removes the entry instead of storing it, so the column
                // reads back as null afterwards.
                if (!string.IsNullOrEmpty(value))
                {
                    SetDataError(columnName, value);
                }
                else
                {
                    ClearDataError(columnName);
                }
            }
        }

        public void SetDataError(string columnName, string error)
        {
            // Adds or overwrites, so each column holds at most one message.
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic[columnName] = error;
            }
            else
            {
                ErrorDic.Add(columnName, error);
            }
        }
        public void ClearDataError(string columnName)
        {
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic.Remove(columnName);
            }
        }

    }
}
