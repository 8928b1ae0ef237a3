/*
 * Adds a LocalPrintServer extension that lists both local printers and printer connections.
 */
using System.Printing;

namespace Beldevo.ExcelSpliter
{
    /// <summary>
    /// 打印配置扩展类
    /// </summary>
    public static class PrinterConfigExtensionMethod
    {
        /// <summary>
        /// 获取所有打印机
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public static PrintQueueCollection GetAllPrintQueues(this LocalPrintServer server)
        {
            // Asking for both Connections and Local returns locally installed queues together with
            // connected network printers.
            EnumeratedPrintQueueTypes[] enumerationFlags = { EnumeratedPrintQueueTypes.Connections, EnumeratedPrintQueueTypes.Local };
            server.GetPrintQueues(enumerationFlags);
            return server.GetPrintQueues(enumerationFlags);           
        }
    }
}
