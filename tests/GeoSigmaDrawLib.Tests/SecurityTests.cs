/*
 * Tests the Security licence checks against two local Python HTTP server processes and one shared
 * UI thread. LicenseServers starts a process per port and queues every line either prints into
 * Requests, and the xunit class fixture shares it across all SecurityTests. UiHost runs a single
 * STA message loop with a hidden form: tests post CheckLicense onto it, then poll
 * Application.OpenForms from the test thread to find dialogs and click their buttons. Each test
 * writes Constrction.lic and clears the cached licence through reflection before checking, and
 * Dispose deletes the file after every test.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GeoSigma.SigmaDrawerUtil;
using GeoSigmaDrawLib;
using Xunit;

namespace GeoSigmaDrawLib.Tests
{
    /// <summary>
    /// The licence server stand-in, started twice: on the address of DrawerConfig.xml and on another.
    /// </summary>
    public sealed class LicenseServers : IDisposable
    {
        public const string Url = "http://localhost:19527";
        public const string OtherUrl = "http://localhost:19528";
        private readonly Process[] servers;

        public LicenseServers()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until one holds stubs/LicenseServer/server.py; with
            // no such folder up to the root, GetDirectoryName returns null and Path.Combine
            // throws, failing the fixture.
            while (!File.Exists(Path.Combine(dir, "stubs", "LicenseServer", "server.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }

            servers = new[] { "19527", "19528" }.Select(port =>
            {
                // The script path is relative, so WorkingDirectory must be the folder found above;
                // redirecting standard output is required before BeginOutputReadLine can be
                // called.
                var server = Process.Start(new ProcessStartInfo("python3", $"stubs/LicenseServer/server.py {port}")
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                // Requests is an auto-property initializer and so exists before the constructor
                // body runs; a null Data marks end of stream and is stored as an empty string so
                // later StartsWith calls never meet null.
                server.OutputDataReceived += (s, e) => Requests.Enqueue(e.Data ?? string.Empty);
                server.BeginOutputReadLine();
                return server;
            }).ToArray();
            // Counts lines across both servers; after 10 seconds it returns without failing, so a
            // test may start before a server listens.
            SpinWait.SpinUntil(() => Requests.Count(r => r.StartsWith("listening")) == 2, 10000);
        }

        /// <summary>
        /// Lines from both servers over the whole test run, so tests compare counts before and
        /// after an action rather than absolute counts.
        /// </summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

        public void Dispose()
        {
            foreach (Process server in servers)
            {
                server.Kill();
            }
        }
    }

    /// <summary>
    /// A UI thread with a parent form, as the host program has. Dialogs on it are found and closed by
    /// the test, as a person would. Mono's WinForms is not dependable with UI threads coming and
    /// going, so the tests share one.
    /// </summary>
    internal sealed class UiHost
    {
        private readonly Thread thread;

        private UiHost()
        {
            // Set from the form's Shown event, so the constructor returns only once the message
            // loop runs and Form has a handle for BeginInvoke.
            var ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                Form = new Form { ShowInTaskbar = false };
                Form.Shown += (s, e) => ready.Set();
                Application.Run(Form);
            });
            // WinForms needs an STA thread; as a background thread it does not keep the test
            // process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait();
        }

        private static UiHost shared;

        public static UiHost Shared => shared ??= new UiHost();

        public Form Form { get; private set; }

        /// <summary>
        /// Does not wait, which suits CheckLicense: its modal dialogs keep the posted call busy
        /// until the test closes them.
        /// </summary>
        public void Post(Action action) => Form.BeginInvoke(action);

        /// <summary>
        /// A modal dialog's loop still runs invoked calls, so this works while a posted check waits
        /// on a dialog; EndInvoke rethrows any exception thrown by func.
        /// </summary>
        public T Run<T>(Func<T> func)
        {
            IAsyncResult call = Form.BeginInvoke(func);
            Assert.True(call.AsyncWaitHandle.WaitOne(20000), "the UI thread is blocked");
            return (T)Form.EndInvoke(call);
        }

        /// <summary>
        /// Waits for an open dialog that the test accepts, then closes it with the named button.
        /// </summary>
        public TForm CloseDialog<TForm>(Func<TForm, bool> accept, string button, Action<TForm> fill = null) where TForm : Form
        {
            TForm dialog = null;
            // OpenForms is read only on the UI thread; the host form is excluded, and the first
            // form the predicate accepts wins, so predicates must tell similar dialogs apart.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                dialog = Run(() => Application.OpenForms.Cast<Form>().OfType<TForm>().FirstOrDefault(f => f != Form && accept(f)));
                return dialog != null;
            }, 20000), "no dialog opened");
            Run(() =>
            {
                fill?.Invoke(dialog);
                // Filling and clicking both happen on the UI thread; First throws if no direct
                // child button has exactly that text.
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                return 0;
            });
            return dialog;
        }

        /// <summary>
        /// The thread ends only when Application.Run returns, for example after Application.Exit;
        /// false means it still ran after the timeout.
        /// </summary>
        public bool Ended(int timeout) => thread.Join(timeout);
    }

    /// <summary>
    /// CheckLicense with a machine licence: the message box it shows, closed as a person would,
    /// and whether the application then exited.
    /// </summary>
    public class MachineLicenseJob : MarshalByRefObject
    {
        /// <summary>
        /// Runs inside its own AppDomain, where statics are separate, so UiHost.Shared here builds
        /// a fresh UI thread; MarshalByRefObject lets the test call it through a proxy.
        /// </summary>
        public (string, bool) Run()
        {
            UiHost host = UiHost.Shared;
            host.Post(() => new Security().CheckLicense(host.Form));
            // The box is matched by runtime type name, so any open form whose class is named
            // MessageBoxForm is taken.
            Form box = host.CloseDialog<Form>(f => f.GetType().Name == "MessageBoxForm", "OK");
            // Reads a private field of the box; if the field is absent, the null-conditional and
            // the as cast give a null message.
            string message = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
            // True only if the UI thread ended within 10 seconds, meaning the check stopped the
            // message loop.
            return (message, host.Ended(10000));
        }
    }

    public class SecurityTests : IClassFixture<LicenseServers>, IDisposable
    {
        /// <summary>
        /// Written and deleted beside the test binaries; File.Delete in Dispose does not throw when
        /// a test never wrote it.
        /// </summary>
        private static readonly string LicenseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Constrction.lic");
        private readonly LicenseServers servers;

        public SecurityTests(LicenseServers servers)
        {
            this.servers = servers;
        }

        public void Dispose()
        {
            File.Delete(LicenseFile);
        }

        /// <summary>
        /// Writes the licence file that the machine-licence stand-in hands back as it stands, and
        /// drops the licence read before.
        /// </summary>
        private static void WriteLicense(params string[] lines)
        {
            File.WriteAllLines(LicenseFile, lines);
            // Without clearing this static, CurentLicenseInfo would keep the licence parsed for an
            // earlier test.
            typeof(Security).GetField("curentLicenseInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static void WriteServerLicense()
        {
            // Twelve lines in the order traced by LicenseLinesAreParsedInOrder; the final "1" sets
            // IsNetServer.
            WriteLicense("Map", "1.0", "Company", "Dept", "User", "Contact", "Machine", "2026-01-01", "2027-01-01", "1", "0", "1");
        }

        private static string LabelText(Form dialog)
        {
            // Takes the first Label among the dialog's direct children, which these dialogs use
            // for their message.
            return dialog.Controls.OfType<Label>().First().Text;
        }

        /// <summary>
        /// Starts the server check behind the licence and closes the dialog its refusal opens.
        /// </summary>
        private static Security CheckServerLicense(UiHost host, Action<int, string> onStatus = null)
        {
            WriteServerLicense();
            var security = new Security();
            // Assigned before the check is posted, so the status from the first server reply
            // cannot be missed.
            security.LicenseInvalidateEvent = (status, message) => onStatus?.Invoke(status, message);
            host.Post(() => security.CheckLicense(host.Form));
            // The refusal dialog names the configured port 19527; closing it lets the posted check
            // finish.
            host.CloseDialog<FrmLicenseServerConfig>(d => LabelText(d).Contains("19527"), "取消");
            return security;
        }

        private int OfflineNotices()
        {
            // Matches the request line the servers print for offline notices, across both ports.
            return servers.Requests.Count(r => r.StartsWith("POST /license/offline"));
        }

        [Fact]
        public void MachineLicenseIsRefusedAndTheApplicationExits()
        {
            // A last field of 0 leaves IsNetServer false, so the machine-licence path runs.
            WriteLicense("Map", "1.0", "Company", "Dept", "User", "Contact", "Machine", "2026-01-01", "2027-01-01", "1", "0", "0");
            // Application.Exit ends WinForms for the whole domain under Mono, so the job runs in a
            // domain of its own.
            AppDomain domain = AppDomain.CreateDomain("machine licence", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Builds the job inside the new domain and returns a proxy; Run executes there.
                var job = (MachineLicenseJob)domain.CreateInstanceAndUnwrap(typeof(MachineLicenseJob).Assembly.FullName, typeof(MachineLicenseJob).FullName);
                Assert.Equal(("运行错误(E001)，请联系服务人员！", true), job.Run());
                Assert.Equal(1, Security.MachineValidate());
            }
            finally
            {
                // Unloading in finally also removes that domain's UI thread when an assertion
                // fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void ServerRefusalReachesTheEventAndOpensTheDialog()
        {
            var statuses = new BlockingCollection<(int, string)>();
            UiHost host = UiHost.Shared;
            Security security = CheckServerLicense(host, (status, message) => statuses.Add((status, message)));
            // The first status arrives within 10 seconds as 0 with a message naming the refusing
            // port.
            Assert.True(statuses.TryTake(out var first, 10000));
            Assert.Equal((0, "许可服务器 19527 拒绝了本机的许可"), first);
            // CloseLicense keeps the shared UI thread from carrying this check into later tests.
            security.CloseLicense();
        }

        [Fact]
        public void ServerConfigOkSavesTheAddressAndPollsIt()
        {
            try
            {
                UiHost host = UiHost.Shared;
                Security security = CheckServerLicense(host);
                // Posted as an async lambda so the configuration dialog opens on the UI thread.
                host.Post(async () => await security.ShowServerConfig());
                // Accepts only a label showing exactly the current address, enters the other
                // address and clicks the 确定 button.
                FrmLicenseServerConfig dialog = host.CloseDialog<FrmLicenseServerConfig>(
                    d => LabelText(d) == "当前服务器地址：" + LicenseServers.Url, "确定", d => d.Url = LicenseServers.OtherUrl);

                // A new refusal naming 19528 shows checking moved to the saved address; the d !=
                // dialog test skips the form just closed.
                host.CloseDialog<FrmLicenseServerConfig>(d => d != dialog && LabelText(d).Contains("19528"), "取消");
                // A fresh DrawerConfig reads the saved file rather than the in-memory instance.
                Assert.Equal(LicenseServers.OtherUrl, new DrawerConfig().FindConfigValue("LicenseServer", "RootUrl", ""));
                security.CloseLicense();
            }
            finally
            {
                // Restores the address in memory and on disk so later tests check port 19527
                // again.
                DrawerConfig.Instance.SetConfigValue("LicenseServer", "RootUrl", LicenseServers.Url);
                DrawerConfig.Instance.Save();
            }
        }

        [Fact]
        public void ServerConfigCancelKeepsTheAddress()
        {
            UiHost host = UiHost.Shared;
            Security security = CheckServerLicense(host);
            host.Post(async () => await security.ShowServerConfig());
            // The prefix match finds the configuration dialog; the typed address is discarded by
            // the 取消 button.
            host.CloseDialog<FrmLicenseServerConfig>(d => LabelText(d).StartsWith("当前服务器地址"), "取消", d => d.Url = LicenseServers.OtherUrl);

            Assert.Equal(LicenseServers.Url, new DrawerConfig().FindConfigValue("LicenseServer", "RootUrl", ""));
            // Both the saved file and the shared instance must keep the first address.
            Assert.Equal(LicenseServers.Url, DrawerConfig.Instance.FindConfigValue("LicenseServer", "RootUrl", ""));
            security.CloseLicense();
        }

        [Fact]
        public void CloseLicenseAfterARefusalSendsNoOfflineNotice()
        {
            var statuses = new BlockingCollection<(int, string)>();
            UiHost host = UiHost.Shared;
            int offline = OfflineNotices();
            Security security = CheckServerLicense(host, (status, message) => statuses.Add((status, message)));
            Assert.True(statuses.TryTake(out _, 10000));
            security.CloseLicense();
            // After CloseLicense, no further status may arrive within one second.
            Assert.False(statuses.TryTake(out _, 1000));
            Assert.Equal(offline, OfflineNotices());
        }

        [Fact]
        public void OfflineNoticeWaitedOnTheUiThreadReturns()
        {
            int offline = OfflineNotices();
            var connection = new LicenseServerConnection { UrlRootPath = LicenseServers.Url };
            UiHost.Shared.Run(() =>
            {
                // Blocking on the task on the UI thread deadlocks if the send needs that thread to
                // finish, and Run then fails after 20 seconds.
                connection.SendOfflineAsync().GetAwaiter().GetResult();
                return 0;
            });
            // The server logs the request on its own schedule, so the count is polled for up to 5
            // seconds.
            Assert.True(SpinWait.SpinUntil(() => OfflineNotices() == offline + 1, 5000));
        }

        [Fact]
        public void LicenseLinesAreParsedInOrder()
        {
            // Lines map in order to Products, Version, Company, Department, two further fields,
            // MachineInfo, StartDate, ExpireDate, LimitDate, UnlimitMachine and IsNetServer.
            WriteLicense("Map", "2.1", "Company", "Dept", "User", "Contact", "Machine", "2026-01-31", "2027-06-30", "1", "1", "1");
            LicenseInfo info = Security.CurentLicenseInfo;
            Assert.Equal(("Map", "2.1", "Machine"), (info.Products, info.Version, info.MachineInfo));
            Assert.Equal((new DateTime(2026, 1, 31), new DateTime(2027, 6, 30)), (info.StartDate, info.ExpireDate));
            Assert.Equal((true, true, true), (info.LimitDate, info.UnlimitMachine, info.IsNetServer));

            // An unparsable date yields default(DateTime); "0", "2" and "yes" all give false where
            // "1" gave true.
            WriteLicense("Map", "2.1", "Company", "Dept", "User", "Contact", "Machine", "not a date", "2027-06-30", "0", "2", "yes");
            info = Security.CurentLicenseInfo;
            Assert.Equal(default(DateTime), info.StartDate);
            Assert.Equal((false, false, false), (info.LimitDate, info.UnlimitMachine, info.IsNetServer));

            // With three lines, every later field stays null, default or false.
            WriteLicense("Map", "2.1", "Company");
            info = Security.CurentLicenseInfo;
            Assert.Equal(("Company", null), (info.Company, info.Department));
            Assert.Equal((default(DateTime), false, false), (info.ExpireDate, info.LimitDate, info.IsNetServer));

            // Writing no lines still clears the cache; with the file then gone, the licence reads
            // as null.
            WriteLicense();
            File.Delete(LicenseFile);
            Assert.Null(Security.CurentLicenseInfo);
        }
    }
}
