/*
 * Defines the contract for table controls. Init takes a JTableSettingItem, ShowData and
 * AchieveData move DataTables in and out, SetValue and GetValue address a value by table and
 * column name, and Mark and ClearMark highlight fields. JTableSpliter implements it by forwarding
 * most calls to its child tables.
 */
using System;
using System.Data;
using IxvoLia.JTableLibUnity.Model;
using System.IO;

namespace Beldevo.JTableLib.Common
{
    public interface IJTableBase
    {

        event EventHandler<JTableCellValueChanged> JTableCellValueChangedHandler;






        JTableSettingItem Setting { get; set; }
        /// <summary>
        /// 初始化JTABLE
        /// </summary>
        /// <param name="setting"></param>
        void Init(JTableSettingItem setting);

        /// <summary>
        /// 采集数据
        /// </summary>
        /// <returns></returns>
        DataTable[] AchieveData();

        /// <summary>
        /// 展现数据
        /// </summary>
        /// <param name="datas"></param>
        void ShowData(params DataTable[] datas);


        void SetValue(string datatableName, string dataColumnName, object value);

        object GetValue(string datatableName, string dataColumnName);

        void RerenderDataToView();

        /// <summary>
        /// 生成EXCEL
        /// </summary>
        /// <returns></returns>
        Stream[] AchieveExcel();





        /// <summary>
        /// Each fieldCells entry is either a bare field or cell name or "tablename.name";
        /// JTableSpliter's implementation returns true in every case.
        /// </summary>
        bool Mark(Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved, params string[] fieldCells);

        void ClearMark();


        void ClearWriteableCells();


    }
}
