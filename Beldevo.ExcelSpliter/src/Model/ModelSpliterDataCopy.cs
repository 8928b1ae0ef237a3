/*
 * Holds one copy rule as read from XML attributes: its kind, its source and target cell references
 * as strings, the block size and a merge option. Setting From or To also parses the string into
 * FromRange or ToRange. Those two properties are excluded from XML, and ExcelSpliter.DataCopy uses
 * them for row and column indexes.
 */
using IxvoLia.Unity;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Beldevo.ExcelSpliter.Model
{
     [Serializable]
    public class ModelSpliterDataCopy 
     {
         private SpliterDataCopyOption _Option;

         [XmlAttribute("option")]
         public SpliterDataCopyOption Option
         {
             get { return _Option; }
             set { _Option = value; }
         }

         private string _From;

         [XmlAttribute("from-range")]
         public string From
         {
             get { return _From; }
             set { _From = value;
             // Parsed on every assignment, so FromRange always matches the current From string.
             FromRange = new ModelSpliterRange(_From);
             }
         }


         private ModelSpliterRange _FromRange;

         [XmlIgnore]
         public ModelSpliterRange FromRange
         {
             get { return _FromRange; }
             set { _FromRange = value; }
         }
      
         private string _To;

         [XmlAttribute("to-range")]
         public string To
         {
             get { return _To; }
             set { _To = value;

             // Same as From: each assignment rebuilds ToRange from the new text.
             ToRange = new ModelSpliterRange(To);
             }
         }

         private ModelSpliterRange _ToRange;

         [XmlIgnore]
         public ModelSpliterRange ToRange
         {
             get { return _ToRange; }
             set { _ToRange = value; }
         }

         private int _RowCount;

         /// <summary>
         /// Used only by Range copies; Rows copies take their height from the page being written.
         /// </summary>
         [XmlAttribute("row-count")]
         public int RowCount
         {
             get { return _RowCount; }
             set { _RowCount = value; }
         }


         private int _ColumnCount;

         /// <summary>
         /// Width of the block for both Range and Rows copies.
         /// </summary>
         [XmlAttribute("column-count")]
         public int ColumnCount
         {
             get { return _ColumnCount; }
             set { _ColumnCount = value; }
         }

         private SpliterDataCopyRowsMergeOption _RowsMergeOption;

         /// <summary>
         /// DataCopy treats NoMerge and HasMerge the same way and skips any other value.
         /// </summary>
         [XmlAttribute("merge")]
         public SpliterDataCopyRowsMergeOption RowsMergeOption
         {
             get { return _RowsMergeOption; }
             set { _RowsMergeOption = value; }
         }
     }
}
