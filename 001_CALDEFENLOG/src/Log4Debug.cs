namespace CALDEFEN.LOG
{
    public class Log4Debug
    {
        /// <summary>
        /// 错误日志ERROR
        /// </summary>
        public static void ErrorLog(string messenge, string title = "")
        {
            // NLog treats title as a format argument for messenge, not a separate field, so it
            // appears only where messenge holds a placeholder such as {0}; the other level methods
            // behave the same way.
            logger.Error(messenge, title);
        }
        /// <summary>
        /// 调试日志DEBUG
        /// </summary>
        public static void DebugLog(string messenge, string title = "")
        {
            logger.Debug(messenge, title);
        }
        /// <summary>
        /// 跟踪日志TRACE
        /// </summary>
        public static void TraceLog(string messenge, string title = "")
        {
            logger.Trace(messenge, title);
        }
        /// <summary>
        /// 信息日志INFO 
        /// </summary>
        public static void InfoLog(string messenge, string title = "")
        {
            logger.Info(messenge, title);
        }
        /// <summary>
        /// 警告日志WARN
        /// </summary>
        public static void WarnLog(string messenge, string title = "")
        {
            logger.Warn(messenge, title);
        }
        /// <summary>
        /// 严重/致命日志FATAL
        /// </summary>
        public static void FatalLog(string messenge, string title = "")
        {
            logger.Fatal(messenge, title);
        }

        /// <summary>
        /// Named after this class, so every caller logs under one logger name and NLog rules cannot
        /// tell callers apart.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
