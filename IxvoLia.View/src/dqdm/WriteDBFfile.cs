/*
 * Writes a DataTable to a dBASE file and provides helpers that feed it. SaveDBFfile maps each
 * column's .NET type to a dBASE type via ConvertColumnType and sizes every field from its longest
 * value. It then writes the 32-byte header, one 32-byte descriptor per field and a 0x0D
 * terminator, followed by each row as a space flag and space-padded gb2312 bytes from
 * ConvertStringToBytes. Column names come from the caller in table order, for example from
 * GetDataTableColumnNames, and GetDataTableDMB runs SQL through IDALJTable to obtain a table.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess;

namespace IxvoLia.View.dqdm
{
    /// <summary>
    /// DBF相关操作类
    /// </summary>
    public class WriteDBFfile
    {
        // The gb2312 code page the field names and values are written in is served on .NET 10 only once the
        // code-page provider is registered.
        static WriteDBFfile()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        //是否保存成功？
        public bool SaveDBFfile(string filepath, System.Data.DataTable dt, List<string> columnNames, string tableName, Dictionary<string, char> nametype = null)
        {
            
            //获得dataTable中列的类型
            nametype = ConvertColumnType(dt, tableName);
            //Dictionary<column,column'type>,nametype(column)='C',char(Character)字符  ,'N'Numeric数值,'D'日期，'L'逻辑，M备注
            FileStream fs = null;
            // Writes dt as a dBASE table; any exception makes it return false, otherwise success is
            // judged by whether the file exists.
            BinaryWriter bw = null;
            // columnNames must hold at least as many names as dt has columns, in column order; the
            // type lookup lowercases them to match ConvertColumnType's keys.
            try
            {
                int recordcount = dt.Rows.Count;//一共有几行记录
                int numfields = dt.Columns.Count;//一共有几列字段

                // FileMode.Create truncates any existing file, so a write that fails partway
                // leaves a partial file and returns false from the catch.
                fs = new FileStream(filepath, FileMode.Create, FileAccess.Write);//有则覆盖
                bw = new BinaryWriter(fs);

                #region 编码dbf文件头
                int[] size = new int[numfields];//列的长度
                int fulllength = 0;//每个列的值的最大长度
                string pname = "";
                for (int i = 0; i < numfields; i++)
                {
                    fulllength = 0;
                    for (int j = 0; j < recordcount; j++)
                    {
                        // Width is measured in characters of each cell's string form; DBNull gives
                        // an empty string and does not count.
                        if (dt.Rows[j][i].ToString() != null && dt.Rows[j][i].ToString() != "" && dt.Rows[j][i].ToString().Length > fulllength)
                        {
                            fulllength = dt.Rows[j][i].ToString().Length;
                        }
                    }
                    char tempstr = 'C';
                    if (nametype.ContainsKey(columnNames[i].ToLower()))
                    {
                        tempstr = nametype[columnNames[i].ToLower()];
                    }

                    // Numeric columns get a minimum width, larger for tables whose names start with
                    // "F", and are widened when their values are longer.
                    if (tableName.StartsWith("F") && tempstr == 'N')
                    {
                        // Together with the doubling below, this gives a numeric width of the
                        // longest value rounded up to an even count, but at least 16 bytes here.
                        // For example, 5 characters gives 3, which becomes 8 and then 16.
                        fulllength = Math.Max(8, (fulllength + 1) / 2);
                    }
                    else if (tempstr == 'N')
                    {
                        // For example, a longest value of 5 characters gives 3, which doubles to 6
                        // and is then raised to the 13-byte minimum.
                        fulllength = Math.Max(1, (fulllength + 1) / 2);//'N'就是转化成字节长度为1
                    }

                    // Widths are doubled so that gb2312 text, at two bytes per Chinese character,
                    // fits, and are then clamped to 13..255 bytes. For example, a 40-character
                    // text column gets 80 bytes and a 200-character one gets 255.
                    size[i] = fulllength * 2 < 13 ? 13 : Math.Min(fulllength * 2, 255);//单位是字节
                    if (tempstr == 'D')
                    {
                        // Dates are written as yyyyMMdd, which is exactly 8 bytes.
                        size[i] = 8;
                    }
                }

                /*dbf文件头描述信息（32Byte）
                    1:文件类型标记（标识dbf文件格式）
                    2~4:日期（年/月/日）
                    5~8:数据表记录条数（高位字节在前）
                    9~10:dbf文件头开始位置偏移量
                    11~12:数据表记录的总字节数
                    12~32：填充数据20Byte*/
                byte b = 3;
                // Version byte 3 marks a dBASE III table without a memo file.
                bw.Write(b);//写入一个字节
                byte[] tempbyte = new byte[3];
                // The date bytes hold the years since 1900, the month and the day; Convert.ToByte
                // throws above 255, which the catch turns into false.
                int nowyear = DateTime.Now.Year - 1900;//计算当前年份
                tempbyte[0] = Convert.ToByte(nowyear);//年份
                tempbyte[1] = Convert.ToByte(DateTime.Now.Month);//月
                tempbyte[2] = (byte)DateTime.Now.Day;//天
                bw.Write(tempbyte);
                bw.Write(recordcount);//写入数据条数，占4Byte（Int32）

                // The header length is the 32-byte file header, plus 32 bytes per field
                // descriptor, plus the 1-byte 0x0D terminator; for example, 2 fields give 97.
                nowyear = 33 + numfields * 32;//计算记录的偏移量
                bw.Write((Int16)nowyear);//记录的偏移量（Int16），占2Byte
                // The record length starts at 1 for the flag byte written before each row; for
                // example, fields of 13 and 20 bytes give 34.
                nowyear = 1;//加上删除标记符所占的一个字节
                for (int i = 0; i < numfields; i++)
                {

                    nowyear += size[i];
                }
                bw.Write((Int16)nowyear);//11~12:数据表记录的总字节数（Int16）

                tempbyte = new Byte[20];
                bw.Write(tempbyte);//写入20个Byte的填补符，总字节数=1+3+4+2+2+20=32Byte

                /*字段属性描述信息（32Byte）
                    0~10:字段名称
                    11:类型
                    12~15:字段所在数据记录的相对地址
                    16:字段长度
                    17:浮点数的小数:
                    18:工作区ID
                    19~30:保留字段：多用户环境使用
                    31:数据工作表的MDX（Index引擎）*/

                for (int i = 0; i < numfields; i++)
                {
                    pname = columnNames[i];//名称
                    // Names are cut to 11 bytes, and shorter names stay zero-filled because
                    // padding is off here.
                    tempbyte = ConvertStringToBytes(pname, 11);
                    bw.Write(tempbyte);//字段的名称（11Byte）
                    char tempstr = 'C';//其次
                    if (nametype.ContainsKey(pname.ToLower()))
                    {
                        tempstr = nametype[pname.ToLower()];//先
                    }
                    b = (byte)tempstr;//字符型char类型
                    bw.Write(b);
                    // Four zero bytes fill the slot for the field's offset within the record.
                    tempbyte = new Byte[4];
                    bw.Write(tempbyte);
                    fulllength = size[i];//数据的长度不包含行指示符
                    // Field length is one byte; widths are capped at 255 above.
                    b = (byte)fulllength;
                    bw.Write(b);
                    //以下15个字节的填充符
                    tempbyte = new byte[15];
                    // Only in tables whose names start with "F" do numeric fields whose names
                    // start with lowercase "z" declare 2 decimals; every other field declares
                    // none.
                    if (tableName.StartsWith("F") && tempstr == 'N' && pname.StartsWith("z"))
                    {
                        tempbyte[0] = 2;//小数位数为2
                    }
                    bw.Write(tempbyte);

                }
                b = 0x0D;//header后的分割符
                bw.Write(b);
                #endregion

                #region 编码字段的字段值
                for (int i = 0; i < recordcount; i++)//每一条记录
                {
                    // 0x20 is dBASE's not-deleted flag for the record.
                    b = 0x20;//一条记录的开始符，作为分割符，不显示
                    bw.Write(b);
                    for (int j = 0; j < numfields; j++)//每一列
                    {
                        Object temp = dt.Rows[i][j];
                        // A null reference gets a blank field. DBNull is not null and takes the
                        // branch above, where its empty string is padded the same way.
                        if (temp != null)
                        {
                            if (temp is DateTime)
                            {
                                temp = ((DateTime)temp).ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            double cfxx;
                            if (double.TryParse(temp.ToString(), out cfxx))//-999999到空格
                            {
                                // Any cell whose text parses to the -999999 default, whether it is
                                // a number or text, is written blank.
                                if(object.Equals(cfxx, FXB_DEF))
                                {
                                    temp = "";
                                }
                            }
                            // Values are truncated or space-padded to exactly the field width, so
                            // every record has the fixed record length written in the header.
                            tempbyte = ConvertStringToBytes(temp.ToString(), size[j],true);
                            bw.Write(tempbyte);//最大length是根据最大length计算出来的，不够的补空格
                        }
                        else
                        {
                            tempbyte = ConvertStringToBytes("", size[j],true);
                            bw.Write(tempbyte);
                        }
                    }

                }

                #endregion
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close(); bw.Dispose();
                }
                if (fs != null)
                {
                    fs.Close(); fs.Dispose();
                }
                // Clears the type map built at the top of this call.
                nametype.Clear();
            }
            // Reached only when no exception occurred; success then depends on whether the file
            // exists.
            return File.Exists(filepath);
        }

        /// <summary>
        /// Sentinel for missing numbers; cells equal to it are written blank.
        /// </summary>
        public const double FXB_DEF = -999999; //默认值

        //string转byte[],limitLength
        public byte[] ConvertStringToBytes(string tempStr, int limitLength, bool needAppendWhiteSpace = false)
        {
            try
            {
                // These three names would not fit the 11-byte name field, so they are shortened.
                // The match applies to any string passed in, cell values included.
                switch (tempStr)//关键字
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
                    default:
                        break;
                }
                byte[] tempBytes = System.Text.Encoding.GetEncoding("gb2312").GetBytes(tempStr);
                byte[] sourceTempBytes = null;
                if (tempBytes.Length == limitLength)//如果字符串的长度与指定长度相同直接赋值
                {
                    sourceTempBytes = tempBytes;
                }
                else if (tempBytes.Length > limitLength)//指定长度小于字符串的长度
                {
                    // Longer input is cut to limitLength bytes.
                    sourceTempBytes = new byte[limitLength];
                    for (int i = 0; i < limitLength; i++)
                    {
                        sourceTempBytes[i] = tempBytes[i];
                    }
                }
                else if (tempBytes.Length < limitLength)//指定长度大于字符串的长度,补空格
                {
                    // Shorter input is copied to the front. The rest stays zero unless
                    // needAppendWhiteSpace fills it with spaces, as it does for record values.
                    sourceTempBytes = new byte[limitLength];
                    for (int i = 0; i < tempBytes.Length; i++)
                    {
                        sourceTempBytes[i] = tempBytes[i];
                    }
                    if (needAppendWhiteSpace)
                    {
                        for (int i = tempBytes.Length; i < limitLength; i++)
                        {
                            sourceTempBytes[i] = 0x20;
                        }
                    }
                    
                }
                return sourceTempBytes;
            }
            catch (Exception)
            {
                // Returns null on failure, which makes BinaryWriter.Write throw in the caller,
                // and SaveDBFfile then returns false.
                return null;
            }
        }

        //转换列的类型
        public Dictionary<string, char> ConvertColumnType(DataTable dt, string tableName)
        {
            // Keys are lowercased column names; when two names differ only by case, the first
            // column's type is kept.
            Dictionary<string, char> temp = new Dictionary<string, char>();
            foreach (DataColumn dc in dt.Columns)//按字段处理
            {
                string pname = dc.ColumnName;
                string dctype = dc.DataType.ToString();
                char dbftype = 'C';// 字符型
                // Integer, Double and Decimal types become 'N' and DateTime becomes 'D'.
                // Everything else, System.Single included, is stored as character 'C'.
                switch (dctype)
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
                        dbftype = 'N';// 数值型
                        break;
                    case "System.DateTime":
                        dbftype = 'D'; // 日期型
                        break;
                    case "System.String":
                        dbftype = 'C'; // 字符型
                        break;
                    default:
                        dbftype = 'C';// 字符型
                        break;
                }
                if (!temp.ContainsKey(pname.ToLower()))
                {
                    temp.Add(pname.ToLower(), dbftype); //添加一个"字段名称"<->"字段类型"]
                }
            }
            return temp;
        }

        /// <summary>
        /// 获得DataTable的ColumnNames
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<string> GetDataTableColumnNames(DataTable dt)
        {
            var columnNames = new List<string>();
            // A null table or one with no columns gives an empty list.
            if (dt != null && dt.Columns.Count > 0)
            {
                int ccount1 = dt.Columns.Count;  //ccount1 - 新datatable的列数
                for (int j = 0; j < ccount1; j++)
                {
                    columnNames.Add(dt.Columns[j].ColumnName);//为写入dbf文件做准备！
                }
            }
            return columnNames;
        }
        /// <summary>
        /// 获取SubjcetInfo表中专业代码，名称相关信息
        /// </summary>
        public DataTable GetDataTableDMB(string strSql)
        {
            // The SQL string is passed unchanged to the resolved IDALJTable.
            var dalJTable = DALResolver.Instance.Resolve<IDALJTable>();
            return dalJTable.SelectTableInfo(strSql);
        }
    }
}
