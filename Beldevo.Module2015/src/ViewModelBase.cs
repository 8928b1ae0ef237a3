/*
 * Adds per-property validation messages to ModelBase through IDataErrorInfo. It keeps one message
 * per property name in a dictionary whose keys match case-insensitively. Reading the indexer
 * returns a message, and writing to it sets or clears one through SetDataError and ClearDataError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace Beldevo.Module2015
{
    /// <summary>
    /// VM数据基类
    /// </summary>
    public class ViewModelBase :ModelBase, IDataErrorInfo
    {
        /// <summary>
        /// 错误描述字典集合
        /// </summary>
        Dictionary<string , string> ErrorDic;

        private string _Error;

        public ViewModelBase()
        {
            // OrdinalIgnoreCase makes names such as "Name" and "name" refer to the same entry.
            ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        #region IDataErrorInfo...


        public string Error
        {
            get { return _Error; }
        }

        public string this[string columnName]
        {
            get 
            {
                // A property with no entry returns null, which tells WPF binding validation that
                // the property has no error.
                if (ErrorDic.ContainsKey(columnName))
                {
                    return ErrorDic[columnName];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                //存在异常则设置错误
                if (!string.IsNullOrEmpty(value))
                {
                    SetDataError(columnName,value);
                }
                else//不存在异常则清除错误
                {
                    ClearDataError(columnName);
                }
            }
        }

       
        #endregion

        #region 错误列表操作

       
        /// <summary>
        /// 添加或更改错误
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="error"></param>
        public void SetDataError(string columnName, string error)
        {
            // This overwrites any existing message, so each property holds at most one error.
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic[columnName] = error;
            }
            else
            {
                ErrorDic.Add(columnName, error);
            }
        }

        /// <summary>
        /// 清除错误
        /// </summary>
        /// <param name="columnName"></param>
        public void ClearDataError(string columnName)
        {
            // Clearing a property that has no entry does nothing.
            if (ErrorDic.ContainsKey(columnName))
            {
                ErrorDic.Remove(columnName);
            }
        }
        #endregion
    }
}
