/*
 * Writes error messages to standard error, each prefixed with the local time and the word ERROR.
 */
using System;

namespace LoggerUtil
{
    /// <summary>
    /// 日志：写到标准错误输出
    /// </summary>
    public static class Logger
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} ERROR {message}");
        }
    }
}
