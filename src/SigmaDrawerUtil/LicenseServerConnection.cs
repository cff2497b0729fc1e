/*
 * Polls a license server from a background task. Each round fetches the check URL, reads the
 * status and message from the JSON answer, and raises LicenseInvalidateEvent with them; any
 * failure, including a timeout or a malformed answer, is reported as StatusUnreachable together
 * with the exception message. StartOrUpdateTask cancels any running loop before starting a new
 * one, and SendOfflineAsync posts to the offline URL built from the current UrlRootPath. The event
 * is raised on a thread-pool thread.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GeoSigma.SigmaDrawerUtil
{
    /// <summary>
    /// 许可服务器客户端：按间隔查询 {UrlRootPath}/license/check，服务器回答 {"status":..,"message":..}，
    /// status 为 1 表示许可有效；退出时向 {UrlRootPath}/license/offline 报告下线
    /// </summary>
    public class LicenseServerConnection
    {
        /// <summary>
        /// 连接不上服务器时报告的状态
        /// </summary>
        public const int StatusUnreachable = -1;

        /// <summary>
        /// The client is static and shared by every instance; after 10 seconds a request is
        /// abandoned, and the resulting exception is turned into StatusUnreachable by CheckAsync.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private CancellationTokenSource cancellation;

        public delegate void LicenseInvalidateEventHandler(int status, string message);

        /// <summary>
        /// 每次查询后报告服务器的回答
        /// </summary>
        public event LicenseInvalidateEventHandler LicenseInvalidateEvent;

        public string UrlRootPath { get; set; }

        /// <summary>
        /// 停止旧的轮询，按新的地址立即查询，之后每隔 interval 查询一次
        /// </summary>
        public void StartOrUpdateTask(string rootUrl, TimeSpan interval)
        {
            StopTask();
            UrlRootPath = rootUrl;
            // The loop captures its own token source, so an old loop still sees its own
            // cancellation after the field has been replaced by a newer one.
            var source = new CancellationTokenSource();
            cancellation = source;
            Task.Run(async () =>
            {
                while (!source.IsCancellationRequested)
                {
                    var (status, message) = await CheckAsync(rootUrl);
                    // This check is repeated after the await so that an answer arriving after
                    // StopTask or a restart is not reported.
                    if (source.IsCancellationRequested)
                    {
                        break;
                    }

                    // Handlers run on a thread-pool thread, so any UI work in them must be
                    // marshalled to the UI thread.
                    LicenseInvalidateEvent?.Invoke(status, message);
                    try
                    {
                        // Cancelling during the delay throws TaskCanceledException, which is
                        // swallowed; the loop condition then ends the loop.
                        await Task.Delay(interval, source.Token);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                }
            });
        }

        public void StopTask()
        {
            cancellation?.Cancel();
            // Clearing the field makes a second StopTask call do nothing.
            cancellation = null;
        }

        public async Task SendOfflineAsync()
        {
            using (var content = new StringContent(string.Empty))
            using (HttpResponseMessage response = await Client.PostAsync(BuildUrl(UrlRootPath, "offline"), content).ConfigureAwait(false))
            {
                // A non-success status code throws HttpRequestException to the caller; no status
                // event is raised for this request.
                response.EnsureSuccessStatusCode();
            }
        }

        private static async Task<(int, string)> CheckAsync(string rootUrl)
        {
            try
            {
                string body = await Client.GetStringAsync(BuildUrl(rootUrl, "check"));
                JObject answer = JObject.Parse(body);
                // A missing or non-numeric status makes the cast throw, and that exception is
                // caught below as unreachable; a missing message gives null.
                return ((int)answer["status"], (string)answer["message"]);
            }
            catch (Exception ex)
            {
                return (StatusUnreachable, ex.Message);
            }
        }

        private static string BuildUrl(string rootUrl, string action)
        {
            return $"{rootUrl.TrimEnd('/')}/license/{action}?client={Uri.EscapeDataString(Environment.MachineName)}";
        }
    }
}
