/*
 * Wraps a log4net logger named "common" behind one lazily created instance. Writelog maps each
 * LogType to the matching logger level. WriteException flattens an exception onto one line and
 * sends it through the debugformat path. Writelog swallows any logging exception and reports the
 * failure only through its return value.
 */
using System;

using log4net;//下载的Log4net插件

namespace Beldevo.Year_2017_Rep.Common
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        Info,
        debugformat,
        Error,
        Fatal,
        Warn
    }

    public class LogHelper
    {
        private static LogHelper m_LogHelper;

        private ILog loger;

        private LogHelper()
        {
            loger = LogManager.GetLogger("common");
        }

        public static LogHelper GetLogHelper()
        {
            // The first call creates the instance, and every later call returns the same object
            // and logger.
            if (m_LogHelper == null)
            {
                m_LogHelper = new LogHelper();
            }

            return m_LogHelper;
        }

        public bool Writelog(LogType logtype, string strText)
        {
            try
            {
                switch (logtype)
                {
                    case LogType.Info:
                        loger.Info(strText);
                        break;
                    case LogType.debugformat:
                        // The text is passed as a format argument, not as the format, so braces in
                        // it are not parsed; "x" is logged as *******x*******.
                        loger.DebugFormat("*******{0}*******", strText);
                        break;
                    case LogType.Error:
                        loger.Error(strText);
                        break;
                    case LogType.Fatal:
                        loger.Fatal(strText);
                        break;
                    case LogType.Warn:
                        loger.Warn(strText);
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch
            {
                // A failing logger call yields false instead of an exception reaching the caller.
                return false;
            }
        }

        public void WriteException(Exception ex)
        {
            // A null ex fails this test, so nothing is logged for it.
            if (ex is Exception)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Removes both the two-character sequence backslash-n and real newlines, so "a\nb"
                // becomes "ab"; message, source, "|" and stack trace follow each other with no
                // other separator.
                sb.Append(ex.Message.Replace("\\n", "").Replace("\n", ""));
                sb.Append(ex.Source);
                sb.Append("|");
                sb.Append(ex.StackTrace.Replace("\\n", "").Replace("\n", ""));
                Writelog(LogType.debugformat, sb.ToString());
            }
        }
    }
}
