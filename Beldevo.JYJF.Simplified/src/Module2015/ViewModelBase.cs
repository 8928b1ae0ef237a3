/*
 * Adds IDataErrorInfo to ModelBase by keeping one error message per property name in a dictionary.
 * The indexer returns a property's message, or null for none; setting it stores the message, or
 * removes the entry when given null or empty.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace Beldevo.Module2015
{
    public class ViewModelBase: ModelBase, IDataErrorInfo
    {
        Dictionary<string, string> ErrorDic;
        public ViewModelBase()
        {
            // Keys are case-insensitive, so "Name" and "name" share one error entry.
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
                    return ErrorDic[columnName];
                else
                    return null;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    ClearDataError(columnName);
                }
                else
                {
                    SetDataError(columnName, value);
                }
            }
        }

        /// <summary>
        /// A second error for the same property replaces the first.
        /// </summary>
        public void SetDataError(string columnName, string error)
        {
            if (ErrorDic.ContainsKey(columnName))
                ErrorDic[columnName] = error;
            else
                ErrorDic.Add(columnName, error);
        }

        public void ClearDataError(string columnName)
        {
            if (ErrorDic.ContainsKey(columnName))
                ErrorDic.Remove(columnName);
        }
    }
}
