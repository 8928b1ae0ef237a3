/*
 * Writes a DataTable to disk as a dBASE III (.dbf) file with its text encoded as GB2312.
 * SaveDBFfile first gets a one-letter field type for each column from ConvertColumnType. It then
 * scans every cell to size each field and writes the 32-byte header, one 32-byte descriptor per
 * column and a 0x0D terminator. After that it writes one fixed-width record per row.
 * ConvertStringToBytes turns each name and value into a byte array of exactly the field's width.
 * GetDataTableColumnNames and GetDataTableDMB list a table's column names in order and fetch a
 * table from the data layer by SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
namespace Beldevo.Year_2017_Rep.View.dqdm
{

    /// <summary>
    /// Has no instance fields, so each call depends only on its arguments and the data layer.
    /// </summary>
    public class WriteDBFfile
    {
        // The gb2312 code page the field names and values are written in is served on .NET 10 only once the
        // code-page provider is registered (as 041's copy does).
        static WriteDBFfile()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// SaveDBFfile writes a blank field for any cell whose text parses as a double exactly
        /// equal to this value.
        /// </summary>
        public const double FXB_DEF = -999999d;

        /// <summary>
        /// Writes dt as a dBASE III file. The nametype argument is always replaced by the types
        /// derived from dt's columns. columnNames must align with dt's columns by index. Returns
        /// false if writing fails; otherwise returns whether the file exists afterward.
        /// </summary>
        public bool SaveDBFfile(string filepath, DataTable dt, List<string> columnNames, string tableName, Dictionary<string, char> nametype = null)
        {

            // Keys are lower-cased column names, so the lookups below lower-case columnNames
            // before matching. A name with no entry falls back to type C.
            nametype = ConvertColumnType(dt, tableName);
            FileStream stream = null;
            BinaryWriter binWriter = null;
            try
            {
                int rows = dt.Rows.Count;      //行数
                int cols = dt.Columns.Count;   //列数
                stream = new FileStream(filepath, FileMode.Create, FileAccess.Write);
                binWriter = new BinaryWriter(stream);

                //计算每列的字段长度
                int[] fieldLengths = new int[cols];
                int maxLength = 0;
                // Widths are counted in characters of each cell's text across all rows, not in
                // encoded bytes. With zero rows every column starts from a length of 0.
                for (int c = 0; c < cols; c++)
                {
                    maxLength = 0;
                    for (int r = 0; r < rows; r++)
                    {
                        // A DBNull cell gives an empty string here and so adds nothing to the
                        // width.
                        string cellText = dt.Rows[r][c].ToString();
                        if (cellText != null && cellText != "" && cellText.Length > maxLength)
                        {
                            maxLength = cellText.Length;
                        }
                    }
                    char colTypeChar = 'C';
                    if (nametype.ContainsKey(columnNames[c].ToLower()))
                    {
                        colTypeChar = nametype[columnNames[c].ToLower()];
                    }
                    // Numeric columns get a minimum width: 8 characters in tables whose names start
                    // with "F" and 1 character otherwise, widened when their values are longer.
                    if (tableName.StartsWith("F") && colTypeChar == 'N')
                    {
                        // Example: a longest value of 5 characters gives (5+1)/2 = 3, which is
                        // raised to 8, so the width becomes 16. In other tables it stays 3, and
                        // the doubled 6 is raised to the 13-byte minimum.
                        maxLength = Math.Max(8, (maxLength + 1) / 2);
                    }
                    else if (colTypeChar == 'N')
                    {
                        maxLength = Math.Max(1, (maxLength + 1) / 2);
                    }
                    // Doubling the character count allows for two-byte GB2312 characters. For
                    // example, a 10-character value gives a width of 20. The width is written as
                    // one byte, so it is capped at 255.
                    fieldLengths[c] = maxLength * 2 < 13 ? 13 : Math.Min(maxLength * 2, 255);
                    // Dates always take 8 bytes, which matches the yyyyMMdd text written for
                    // DateTime cells below.
                    if (colTypeChar == 'D')
                    {
                        fieldLengths[c] = 8;
                    }
                }

                //Version number, determines the file's type.
                byte version = 0x03;
                // The fixed header is 32 bytes: this version byte, three date bytes, the 4-byte
                // record count, two 2-byte lengths and 20 reserved zero bytes.
                binWriter.Write(version);

                byte[] updateTime = new byte[3];
                // The last-update date is stored as years since 1900, then month, then day, one
                // byte each.
                int tem = DateTime.Now.Year - 1900;
                updateTime[0] = Convert.ToByte(tem);
                updateTime[1] = Convert.ToByte(DateTime.Now.Month);
                updateTime[2] = (byte)DateTime.Now.Day;
                binWriter.Write(updateTime);

                binWriter.Write(rows);
                // The header length is the 32-byte fixed part plus the 0x0D terminator plus 32
                // bytes per field descriptor. For 3 columns that is 33 + 96 = 129.
                tem = 4+1+4+2+2+20+cols * 32;
                binWriter.Write((Int16)tem);
                // The record length starts at 1 for the per-record flag byte and adds each field
                // width. Widths of 13, 16 and 8 give 38.
                tem = 1;

                for (int i = 0; i < cols; i++)
                {
                    tem += fieldLengths[i];
                }

                binWriter.Write((Int16)tem);
                byte[] temBytes = new byte[20];
                binWriter.Write(temBytes);

                // Each descriptor is 32 bytes: 11 name bytes, the type, 4 zero bytes, the width,
                // and 15 bytes of which only the first (the decimal count) may be set.
                for (int i = 0; i < cols; i++)
                {
                    var name = columnNames[i];
                    // Names are not space-padded, so a short name is followed by zero bytes. A
                    // name longer than 11 encoded bytes is cut to 11.
                    temBytes = ConvertStringToBytes(name, 11);
                    binWriter.Write(temBytes);
                    char nameTypeChar = 'C';
                    if (nametype.ContainsKey(name.ToLower()))
                    {
                        nameTypeChar = nametype[name.ToLower()];
                    }
                    version = (byte)nameTypeChar;
                    binWriter.Write(version);
                    temBytes = new byte[4];
                    binWriter.Write(temBytes);
                    tem = fieldLengths[i];
                    // The cast keeps only the low byte, which is why widths were capped at 255
                    // above.
                    version = (byte)tem;

                    binWriter.Write(version);
                    temBytes = new byte[15];
                    // Only numeric columns whose names begin with z, in tables whose names begin
                    // with F, get two decimal places. Every other field declares none.
                    if (tableName.StartsWith("F") && nameTypeChar == 'N' && name.StartsWith("z"))
                    {
                        temBytes[0] = 2;
                    }
                    binWriter.Write(temBytes);
                }
                //开始的时候应该写一个13
                version = 13;
                // This 0x0D byte ends the descriptor list and is the extra byte counted in the
                // header length.
                binWriter.Write(version);

                for (int row = 0; row < rows; row++)
                {
                    //dbf是按行读取的，所以第一步要有一个作为行与行之间的间隔
                    version = 32;
                    // In dBASE this leading byte is the deletion flag, and a space marks the
                    // record as not deleted. It is the 1 that was added to the record length.
                    binWriter.Write(version);

                    for (int col = 0; col < cols; col++)
                    {
                        object value = dt.Rows[row][col];
                        // A DBNull cell is not null, so it takes this branch, and its ToString
                        // gives an empty, space-filled field.
                        if (value != null)
                        {
                            if (value is DateTime)
                            {
                                // Only DateTime cells are reformatted. Numbers keep their default
                                // ToString text and are left-aligned.
                                value = ((DateTime)value).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                            }
                            double number;
                            if (double.TryParse(value.ToString(), out number) && number == FXB_DEF)
                            {
                                value = "";
                            }
                            // Padding with spaces brings every value to exactly its field width,
                            // so all records have the same length. A value longer than its width
                            // is cut.
                            temBytes = ConvertStringToBytes(value.ToString(), fieldLengths[col], true);
                            binWriter.Write(temBytes);
                        }
                        else
                        {
                            temBytes = ConvertStringToBytes("", fieldLengths[col], true);
                            binWriter.Write(temBytes);
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                // Any failure ends here, including a columnNames list shorter than dt's columns or
                // a null from ConvertStringToBytes. The file may already be partly written.
                return false;
            }
            finally
            {
                if (binWriter != null)
                {
                    binWriter.Close();
                    binWriter.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                // This only empties the dictionary that ConvertColumnType built at the start of
                // this call.
                nametype.Clear();
            }
            return File.Exists(filepath);

        }

        /// <summary>
        /// dbf自己的getbytes方法
        /// 将字符串分解为合适的字节数组，主要完成两个功能：使得字符串不超过最大长度，空余长度使用空格补齐
        /// </summary>
        /// <param name="tempStr"></param>
        /// <param name="limitLength"></param>
        /// <param name="needAppendWhiteSpace"></param>
        /// <returns></returns>
        public byte[] ConvertStringToBytes(string tempStr, int limitLength, bool needAppendWhiteSpace = false)
        {
            try
            {
            // These renames apply to any string passed in, cell values included. Each original
            // name is 12 characters, one more than the 11-byte name field holds.
            switch (tempStr)
            {
                case "originaldqdm":
                    tempStr = "org_dqdm";
                    break;
                case "sourcelsgxmc":
                    tempStr = "src_lsgxmc";
                    break;
                case "sourcelsgxdm":
                    tempStr = "src_lsgxdm";
                    break;
            }
            // The gb2312 encoding depends on the provider registered in the static constructor.
            byte[] tempBytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(tempStr);
            byte[] backBytes = null;
            // Exact, truncated and padded results all come back at exactly limitLength bytes,
            // which SaveDBFfile relies on for fixed record offsets.
            if (tempBytes.Length == limitLength)
            {
                backBytes = tempBytes;
            }
            else if (tempBytes.Length > limitLength)
            {
                // Example: a 13-byte encoding with a limitLength of 11 keeps only its first 11
                // bytes.
                backBytes = new byte[limitLength];
                for (int i = 0; i < limitLength; i++)
                {
                    backBytes[i] = tempBytes[i];
                }
            }
            else if (tempBytes.Length < limitLength)
            {
                // Without needAppendWhiteSpace the unused tail stays zero, which is how field
                // names are padded. Cell values ask for spaces instead.
                backBytes = new byte[limitLength];
                for (int i = 0; i < tempBytes.Length; i++)
                {
                    backBytes[i] = tempBytes[i];
                }
                if (needAppendWhiteSpace)
                {
                    for (int i = tempBytes.Length; i < limitLength; i++)
                    {
                        backBytes[i] = 32;
                    }
                }
            }
            return backBytes;
            }
            catch (Exception exp)
            {
                // A null result makes BinaryWriter.Write throw, and SaveDBFfile then returns
                // false.
                return null;
            }
        }

        /// <summary>
        /// Maps each column's CLR type to a dBASE type letter. The integer types, Double and
        /// Decimal become N, DateTime becomes D, and everything else, including Single and Boolean,
        /// becomes C.
        /// </summary>
        public Dictionary<string, char> ConvertColumnType(DataTable dt, string tableName)
        {
            Dictionary<string, char> backDics = new Dictionary<string, char>();

            foreach (DataColumn column in dt.Columns)
            {
                String tem = column.ColumnName;//获取字段名
                String strDataType = column.DataType.ToString();//获取字段数据类型
                char typeChar = 'C';

                switch (strDataType)
                {
                    case "System.Int16":
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Double":
                    case "System.Decimal":
                    case "System.UInt16":
                    case "System.UInt32":
                    case "System.UInt64":
                    case "System.Byte":
                    case "System.SByte":
                        typeChar = 'N';
                        break;
                    case "System.DateTime":
                        typeChar = 'D';
                        break;
                    case "System.String":
                        typeChar = 'C';
                        break;
                    default:
                        typeChar = 'C';
                        break;
                }

                // Keys are lower-cased, so two columns whose names differ only in case share the
                // first column's type.
                if (!backDics.ContainsKey(tem.ToLower()))//添加至backDics键值对
                {
                    backDics.Add(tem.ToLower(), typeChar);
                }
            }
            return backDics;
        }

        /// <summary>
        /// Returns the names in column order, which is the order SaveDBFfile's columnNames must
        /// follow. A null table or one with no columns gives an empty list.
        /// </summary>
        public List<String> GetDataTableColumnNames(DataTable dt)
        {
            List<string> backList = new List<string>();
            if (dt != null && dt.Columns.Count > 0)
            {
                for (int i = 0, len = dt.Columns.Count; i < len; i++)
                {
                    backList.Add(dt.Columns[i].ColumnName);
                }
            }

            return backList;
        }


        /// <summary>
        /// Resolves the table data-access object and returns whatever SelectTableInfo gives for
        /// strSql, unchanged.
        /// </summary>
        public DataTable GetDataTableDMB(String strSql)
        {
            IDALJTable dao = DALResolver.Instance.Resolve<IDALJTable>();

            DataTable ds = dao.SelectTableInfo(strSql);

            return ds;
        }
    }
}
