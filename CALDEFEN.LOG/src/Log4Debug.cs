/*
 * Static helpers that send a message to one shared NLog logger at a chosen level (error, debug,
 * trace, info, warn or fatal), attaching the caller's title as a "title" event property.
 */
namespace CALDEFEN.LOG
{
    public class Log4Debug
    {
        /// <summary>
        /// 错误日志ERROR
        /// </summary>
        public static void ErrorLog(string messenge, string title = "")
        {
            // Each method uses this pattern: WithProperty sets "title" for this call only, and an
            // omitted title still sends the property as an empty string.
            logger.WithProperty("title", title).Error(messenge);
        }
        /// <summary>
        /// 调试日志DEBUG
        /// </summary>
        public static void DebugLog(string messenge, string title = "")
        {
            logger.WithProperty("title", title).Debug(messenge);
        }
        /// <summary>
        /// 跟踪日志TRACE
        /// </summary>
        public static void TraceLog(string messenge, string title = "")
        {
            logger.WithProperty("title", title).Trace(messenge);
        }
        /// <summary>
        /// 信息日志INFO 
        /// </summary>
        public static void InfoLog(string messenge, string title = "")
        {
            logger.WithProperty("title", title).Info(messenge);
        }
        /// <summary>
        /// 警告日志WARN
        /// </summary>
        public static void WarnLog(string messenge, string title = "")
        {
            logger.WithProperty("title", title).Warn(messenge);
        }
        /// <summary>
        /// 严重/致命日志FATAL
        /// </summary>
        public static void FatalLog(string messenge, string title = "")
        {
            logger.WithProperty("title", title).Fatal(messenge);
        }

        /// <summary>
        /// GetCurrentClassLogger names the logger after this class, so every message from these
        /// helpers is logged under that one name.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
