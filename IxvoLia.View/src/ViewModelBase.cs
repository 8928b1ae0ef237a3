/*
 * Keeps validation messages per property for WPF's IDataErrorInfo. The indexer reads a property's
 * message; setting it with text stores the message, while null or empty text removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IxvoLia.View
{
    public class ViewModelBase : ModelBase, IDataErrorInfo
    {
        private Dictionary<string, string> ErrorDic=null ;

        public ViewModelBase()
        {
            // Keys ignore case, so "Name" and "name" share one message.
            this.ErrorDic=new Dictionary<string,string>( StringComparer.OrdinalIgnoreCase );
        }
        #region 通知型属性
        private string _Error;
        public string Error
        {
            get
            {
                return _Error;
            }
        }
        #endregion

        #region IDataErrorInfo 成员

        
        public string this[string columnName]
        {
            get 
            {
                if (this.ErrorDic.ContainsKey(columnName))
                {
                    return this.ErrorDic[columnName];
                }
                // null tells the binding that the property has no error.
                return null;
            }
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this.SetDataError(columnName, value);
                }
                else
                {
                    this.ClearDataError(columnName);
                }
            }
        }
        #endregion

        #region 错误标志
        public void SetDataError(string columnName, string error)
        {
            // Setting a message for a property that already has one replaces it, so at most one
            // message per property is kept.
            if (this.ErrorDic.ContainsKey(columnName))
            {
                this.ErrorDic[columnName] = error;
            }
            else
            {
                this.ErrorDic.Add(columnName, error);
            }           
        }
        public void ClearDataError(string columnName)
        {
             // Clearing a property that has no message does nothing.
             if(this.ErrorDic.ContainsKey(columnName))
             {
                    this.ErrorDic.Remove(columnName);
             }            
        } 
        #endregion
    }
        
}
