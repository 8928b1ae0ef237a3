/*
 * Contract implemented by JTableSpliter and by the JTable controls it hosts, so callers can load,
 * read, write, mark and export data without knowing which one they hold. Init supplies the
 * setting, ShowData loads DataTables, AchieveData and AchieveExcel read them back, and
 * JTableCellValueChangedHandler reports cell edits.
 */
namespace IxvoLia.JTableLib.Common
{
    using IxvoLia.JTableLibUnity.Model;
    using System;
    using System.Data;
    using System.IO;

    /// <summary>
    /// !!!IJTableBase interface member variable's name must match with UIElement member variable's name!!!
    /// </summary>
    public interface IJTableBase : IDisposable
    {
        event EventHandler<JTableCellValueChanged> JTableCellValueChangedHandler;

        JTableSettingItem Setting { get; set; }

        DataTable[] AchieveData();

        Stream[] AchieveExcel();

        void ClearMark();

        void ClearWriteableCells();

        object GetValue(string datatableName, string dataColumnName);

        void Init(JTableSettingItem setting);

        bool Mark(Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved, params string[] fieldCells);

        void RerenderDataToView();

        void SetValue(string datatableName, string dataColumnName, object value);

        void ShowData(params DataTable[] datas);
    }
}
