/*
 * Converts a ShowSortItem value to and from a bool for each option, so a group of radio buttons
 * can bind to one value when each button names its option in ConverterParameter.
 */
using System;
using System.Windows.Data;
using Beldevo.Year_2017_Rep.View.fxbjy.Model;


namespace Beldevo.Year_2017_Rep.View.fxbjy.Converter
{
    public class ShowSortItemConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            // A null source falls back to all; otherwise the value's text is parsed as a member
            // name or as a numeric string such as "1", which picks the member with that underlying
            // value.
            ShowSortItem item = ShowSortItem.all;
                //将传进来的int类型数据转化为枚举类型，按照顺序建立一一映射关系，然后根据ConverterParameter判断该单选按钮该显示true还是false     
                if (value != null)             
                    item = (ShowSortItem)Enum.Parse(
                        typeof(ShowSortItem), value.ToString()); 
            // The parameter must not be null; an unknown parameter yields false, so that button
            // stays unchecked.
            switch (parameter.ToString())     
            { 
                case "all": 
                    return item == ShowSortItem.all; 
                case "bianhua": 
                    return item == ShowSortItem.bianhua; 
                case "diqu": 
                    return item == ShowSortItem.diqu; 
                case "zhibiao": 
                    return item == ShowSortItem.zhibiao; 
                default: 
                    return false; 
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Only a checked button reports its own option; a null value, an unchecked button or
            // an unknown parameter all fall back to all.
            if (value == null) 
            {                  
                return ShowSortItem.all; 
            }                          
            bool val = System.Convert.ToBoolean(value);                 
            switch (parameter.ToString())         
            { 
                case "all": 
                    if (val)                   
                        return ShowSortItem.all; 
                    break; 
                case "bianhua": 
                    if (val)                    
                        return ShowSortItem.bianhua; 
                    break; 
                case "diqu": 
                    if (val)                  
                        return ShowSortItem.diqu; 
                    break; 
                case "zhibiao": 
                    if (val)                  
                        return ShowSortItem.zhibiao; 
                    break; 
            }   
     
            return ShowSortItem.all;   
        }
    }
}
