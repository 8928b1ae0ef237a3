/*
 * Row model for a packet list that combines display fields with fields from an FTP directory
 * listing. Only IsSelected raises a change notification, so a bound view updates after a later
 * change only for that property.
 */
using System;
using System.Windows;
using System.IO;
namespace IxvoLia.View.csjl.model
{
  public   class PacketModel:ModelBase
    {
         private bool isSelected;
      /// <summary>
      /// 序号
      /// </summary>
      public int xuhao
      {
          get;
          set;
      }
      private string _packetName = string.Empty;
      public PacketModel() { }
      /// <summary>
      /// 文件名
      /// </summary>
      public string PacketName
      {
          get { return _packetName; }
          set { _packetName = value; }
      }
      /// <summary>
      /// 文件路径
      /// </summary>
      public string Path { get; set; }
      /// <summary>
      /// 文件大小
      /// </summary>
      public string fileSize { get; set; }
      /// <summary>
      /// 地区名称
      /// </summary>
      public string DQMC { get; set; }
      /// <summary>
      /// 学校名称
      /// </summary>
      public string SCHOOL { get; set; }
      /// <summary>
      /// The setter notifies through ModelBase's RaisePropertyChanged, so selection checkboxes
      /// bound to this property stay in sync when code changes it.
      /// </summary>
      public bool IsSelected
      {
          get
          {
              return isSelected;
          }
          set
          {
              isSelected = value;
              RaisePropertyChanged("IsSelected");
          }
      }
      /**ftp实体部分*/
      public string Flags
      {
          get;
          set;
      }
      #region Owner
      /// <summary>
      /// 文件所有者
      /// Get/set
      /// </summary>
      public string Owner
      {
          get;
          set;
      }
      #endregion
      /// <summary>
      /// 组名
      /// </summary>
      public string Group
      {
          get;
          set;
      }
      /// <summary>
      /// 是文件，还是文件夹标记。
      /// </summary>
      public Boolean IsDirectory
      {
          get;
          set;
      }
      /// <summary>
      /// 创建时间
      /// </summary>
      public DateTime CreateTime
      {
          get;
          set;
      }
      /// <summary>
      /// 地区码
      /// </summary>
      public string DQDM
      {
          get;
          set;
      }
    }
}
