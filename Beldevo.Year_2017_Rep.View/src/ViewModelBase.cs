/*
 * Keeps per-property validation messages for WPF binding through IDataErrorInfo. The indexer is
 * the single entry point that bindings read: it looks a property name up in a case-insensitive
 * dictionary. Writing to the indexer, or calling SetDataError and ClearDataError directly, adds,
 * replaces or removes that property's message.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Beldevo.Year_2017_Rep.View
{
    public class ViewModelBase : ModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Keys are property names, values the message shown for that property; at most one message
        /// per property.
        /// </summary>
        private Dictionary<string, string> ErrorDic;
        private string _Error;

        /// <summary>
        /// 构造函数，使用过程中，在这个构造函数里面初始化错误提示集合。
        /// </summary>
        public ViewModelBase()
        {
            // OrdinalIgnoreCase makes "Name" and "name" share one entry, so callers need not match
            // the property name's casing.
            this.ErrorDic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 当前对象中的所有错误
        /// </summary>
        public string Error
        {
            get
            {
                return this._Error;
            }
        }

        /// <summary>
        /// 列名对应的错误 https://msdn.microsoft.com/en-us/library/system.componentmodel.idataerrorinfo.item(v=vs.110).aspx
        /// </summary>
        /// <param name="columnName">列名 且必须为ViewModel中定义的属性名。grid绑定到属性名，会自动调用此方法。
        /// </param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // A property with no entry yields null, which the binding reads as "no error".
                if (ErrorDic.ContainsKey(columnName))
                {
                    return ErrorDic[columnName];
                }
                return null;
            }
            set
            {
                // A null or empty message removes the entry instead of storing a blank error, so
                // clearing can also be done through the indexer.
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
        /// <summary>
        /// 设置数据属性绑定的错误
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="error"></param>
        public void SetDataError(string columnName, string error)
        {
            // An existing message is overwritten, not appended, so the latest call wins.
            if (this.ErrorDic.ContainsKey(columnName))
            {
                this.ErrorDic[columnName] = error;
            }
            else
            {
                this.ErrorDic.Add(columnName, error);

            }
        }

        /// <summary>
        /// 清空数据属性的错误
        /// </summary>
        /// <param name="columnName">绑定的属性名</param>
        public void ClearDataError(string columnName)
        {
            // Clearing a property with no entry does nothing rather than throwing.
            if (this.ErrorDic.ContainsKey(columnName))
            {
                this.ErrorDic.Remove(columnName);
            }
        }
    }
}
