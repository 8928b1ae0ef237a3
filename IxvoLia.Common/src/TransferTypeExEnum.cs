/*
 * Names six data transfer kinds, from import and export to DBF export.
 */
namespace IxvoLia.Common
{
	public enum TransferTypeExEnum
	{
		数据导入,
		数据导出,
		数据上报,
		数据接收,
		数据下发,
		DBF数据导出
	}
}
