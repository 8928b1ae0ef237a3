/*
 * One copy rule for XML serialization: a source table and cell and a target table and cell, all
 * strings stored as given.
 */
namespace IxvoLia.JTableLibUnity.Model
{
    using System.Xml.Serialization;

    public class ModelCopy
    {
        private string _FromTable;
        private string _FromCell;
        private string _ToTable;
        private string _ToCell;

        /// <summary>
        /// Each property maps to a hyphenated attribute (from-cell, from-table, to-cell, to-table),
        /// so renaming an attribute stops existing files from filling that property.
        /// </summary>
        [XmlAttribute("from-cell")]
        public string FromCell
        {
            get
            {
                return this._FromCell;
            }
            set
            {
                this._FromCell = value;
            }
        }

        [XmlAttribute("from-table")]
        public string FromTable
        {
            get
            {
                return this._FromTable;
            }
            set
            {
                this._FromTable = value;
            }
        }

        /// <summary>
        /// Nothing checks that the from and to parts are set, and a missing attribute leaves its
        /// property null.
        /// </summary>
        [XmlAttribute("to-cell")]
        public string ToCell
        {
            get
            {
                return this._ToCell;
            }
            set
            {
                this._ToCell = value;
            }
        }

        [XmlAttribute("to-table")]
        public string ToTable
        {
            get
            {
                return this._ToTable;
            }
            set
            {
                this._ToTable = value;
            }
        }
    }
}
