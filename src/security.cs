/*
 * Enforces a license in one of two modes, chosen by the net-server flag of the license file in the
 * application base directory. CurentLicenseInfo reads and caches that license through
 * MachineInterface.dll. CheckLicense then either validates the machine and the system clock
 * locally and exits the application on failure, or starts a LicenseServerConnection against the
 * configured root URL. Server status reaches serverConfigSync, which records success and, on
 * failure, pauses the connection and prompts for a new server address that is saved to
 * DrawerConfig. CheckLicense must run before ShowServerConfig or CloseLicense, because both use
 * the connection and the parent form it stores.
 */
using GeoSigma.SigmaDrawerUtil;
using LoggerUtil;
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace GeoSigmaDrawLib
{
    public class Security
    {
        private LicenseServerConnection serverConnection;
        private Form parentForm;
        /// <summary>
        /// Set true when the server last reported status 1 and false on any other status.
        /// CloseLicense sends the offline notice only while it is true.
        /// </summary>
        bool serverSuccess = false;

        /// <summary>
        /// Raised from serverConfigSync with every server status before this class reacts, so
        /// subscribers see successes as well as failures.
        /// </summary>
        public LicenseServerConnection.LicenseInvalidateEventHandler LicenseInvalidateEvent;

        [DllImport("MachineInterface.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MachineValidate(string licFile);

        /// <summary>
        /// On success the native call sets bufferElement to the address of a text buffer and
        /// buffLengt to its length in bytes. The getter below copies those bytes and then releases
        /// the buffer with FreeCoTaskMem.
        /// </summary>
        [DllImport("MachineInterface.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GetLicenseInfo(string licFile, ref long bufferElement, ref int buffLengt);

        private const string SIGMALIB = "MachineInterface.dll";
        /// <summary>
        /// Cache shared by all instances. A failed read returns null and is not cached, so the next
        /// access calls the native reader again.
        /// </summary>
        private static LicenseInfo curentLicenseInfo = null;
        public static LicenseInfo CurentLicenseInfo
        {
            get
            {
                if (curentLicenseInfo == null)
                {
                    string public_license_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Constrction.lic");
                    long licenseInfo = 0;
                    int errMsgLength = 0;
                    bool ret = GetLicenseInfo(public_license_file, ref licenseInfo, ref errMsgLength);
                    if (!ret)
                    {
                        return null;
                    }

                    byte[] data = new byte[errMsgLength];
                    Marshal.Copy((IntPtr)licenseInfo, data, 0, errMsgLength);
                    // The text is decoded with Encoding.Default and parsed one field per line in a
                    // fixed order: products, version, company, department, user, contact, machine
                    // info, start date, expire date, then three flags.
                    string strInfo = Encoding.Default.GetString(data);
                    Marshal.FreeCoTaskMem((IntPtr)licenseInfo);
                    curentLicenseInfo = new LicenseInfo();
                    using (StringReader readers = new StringReader(strInfo))
                    {
                        string line = readers.ReadLine();
                        curentLicenseInfo.Products = line;
                        line = readers.ReadLine();
                        curentLicenseInfo.Version = line;
                        line = readers.ReadLine();
                        curentLicenseInfo.Company = line;
                        line = readers.ReadLine();
                        curentLicenseInfo.Department = line;
                        line = readers.ReadLine();
                        curentLicenseInfo.UserName = line;
                        line = readers.ReadLine();
                        curentLicenseInfo.Contact = line;
                        line = readers.ReadLine();
                        curentLicenseInfo.MachineInfo = line;
                        line = readers.ReadLine();
                        DateTime dt;
                        // A missing or unparsable date line leaves the property at its default,
                        // DateTime.MinValue.
                        if (DateTime.TryParse(line, out dt))
                        {
                            curentLicenseInfo.StartDate = dt;
                        }
                        line = readers.ReadLine();
                        if (DateTime.TryParse(line, out dt))
                        {
                            curentLicenseInfo.ExpireDate = dt;
                        }
                        line = readers.ReadLine();
                        int n;
                        // Only the integer 1 sets the flag. Any other integer clears it, and a
                        // missing or non-integer line leaves it at its default of false.
                        if (int.TryParse(line, out n))
                        {
                            if (n == 1)
                            {
                                curentLicenseInfo.LimitDate = true;
                            }
                            else
                            {
                                curentLicenseInfo.LimitDate = false;
                            }
                        }
                        line = readers.ReadLine();
                        int z;
                        if (int.TryParse(line, out z))
                        {
                            if (z == 1)
                            {
                                curentLicenseInfo.UnlimitMachine = true;
                            }
                            else
                            {
                                curentLicenseInfo.UnlimitMachine = false;
                            }
                        }
                        line = readers.ReadLine();
                        // This compares the text exactly, unlike the two integer flags above, so
                        // "01" reads as false here while it counts as 1 there. A missing line is
                        // also false.
                        if (line != null && line.Equals("1"))
                        {
                            curentLicenseInfo.IsNetServer = true;
                        }
                        else
                            curentLicenseInfo.IsNetServer = false;
                    }
                }
                return curentLicenseInfo;
            }
        }

        public void CheckLicense(Form parent)
        {
            parentForm = parent;
            if (!CurentLicenseInfo.IsNetServer)
            {
                int licenseStatus = MachineValidate();
                // Status 1 means the machine check failed (E001) and 2 means the clock check
                // failed (E002). Either way the application is told to exit, and nothing else is
                // started.
                if (licenseStatus > 0)
                {
                    if (licenseStatus == 1)
                    {
                        MessageBox.Show("运行错误(E001)，请联系服务人员！");
                    }
                    else if (licenseStatus == 2)
                    {
                        MessageBox.Show("运行错误(E002)，系统时间有问题！\r\n检测到系统时间被非正常修改！", "软件保护");
                    }
                    Application.Exit();
                    return;
                }
            }
            else
            {
                DrawerConfig config = DrawerConfig.Instance;
                // The default URL is used when the LicenseServer/RootUrl setting is absent.
                string rootUrl = config.FindConfigValue<string>("LicenseServer", "RootUrl", "http://127.0.0.1:9527");
                serverConnection = new LicenseServerConnection();
                // The connection starts with the configured URL and a 20-second span.
                // ShowServerConfig and resetServerConfig restart it the same way after the URL is
                // changed or kept.
                serverConnection.StartOrUpdateTask(rootUrl, TimeSpan.FromSeconds(20));
                serverConnection.LicenseInvalidateEvent += serverConfigSync;
            }
        }
        public void CloseLicense()
        {
            if (CurentLicenseInfo.IsNetServer)
            {
                if (serverConnection != null)
                {
                    // The handler is detached before stopping, so no status raised during shutdown
                    // reaches serverConfigSync.
                    serverConnection.LicenseInvalidateEvent -= serverConfigSync;
                    serverConnection.StopTask();
                    if (serverSuccess)
                    {
                        try
                        {
                            // Blocks until the offline notice completes, and any exception is
                            // swallowed so that exit continues.
                            serverConnection.SendOfflineAsync().GetAwaiter().GetResult();
                        }
                        catch
                        {
                            // Ignore offline notification errors on exit.
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs as async void, so the event source regains control at the first incomplete await.
        /// In resetServerConfig that await comes only after the dialog closes, and only when the
        /// dialog is cancelled.
        /// </summary>
        private async void serverConfigSync(int status, string message)
        {
            if (LicenseInvalidateEvent != null)
            {
                LicenseInvalidateEvent(status, message);
            }
            if (status != 1)
            {
                serverSuccess = false;
                // Off the UI thread, the dialog work is marshalled to parentForm's thread with
                // Invoke, so the modal dialog is shown on the thread that owns its parent.
                if (parentForm != null && parentForm.InvokeRequired)
                {
                    parentForm.Invoke(new Action(async()=>
                    {
                        DrawerConfig config = DrawerConfig.Instance;
                        await resetServerConfig(message, config);
                    }));
                }
                else
                {
                    DrawerConfig config = DrawerConfig.Instance;
                    await resetServerConfig(message, config);
                }
            }
            else
            {
                serverSuccess = true;
            }

        }
        /// <summary>
        /// Lets the user change the server URL on demand. It returns at once in local mode, and
        /// otherwise it needs the serverConnection that CheckLicense created.
        /// </summary>
        public async Task ShowServerConfig()
        {
            if (!CurentLicenseInfo.IsNetServer)
            {
                return ;
            }
            // The connection stays stopped while the modal dialog is open and is restarted on
            // either outcome below.
            serverConnection.StopTask();
            FrmLicenseServerConfig frm = new FrmLicenseServerConfig();
            if (parentForm == null)
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterParent;
            }
            DrawerConfig config = DrawerConfig.Instance;
            frm.Url = config.FindConfigValue<string>("LicenseServer", "RootUrl", "http://127.0.0.1:9527");
            string url = frm.Url;
            frm.Message = "当前服务器地址：" + url;
            if (frm.ShowDialog(parentForm) == DialogResult.OK)
            {
                serverConnection.UrlRootPath = frm.Url;
                // A false return from SetConfigValue is treated as a missing LicenseServer node.
                // The node is then created with a RootUrl item before saving.
                bool ret = config.SetConfigValue("LicenseServer", "RootUrl", frm.Url);
                if (!ret)
                {
                    ConfigNode node = new ConfigNode("LicenseServer","许可服务", false);
                    node.AddItem(new CustomProperty("RootUrl", null, "服务器地址", frm.Url, typeof(string)));
                    config.AddNode(node);
                }                
                config.Save();
                serverConnection.StartOrUpdateTask(serverConnection.UrlRootPath, TimeSpan.FromSeconds(20));
            }
            else
            {
                try
                {
                    // On cancel the connection stays stopped for one minute and then restarts with
                    // the unchanged URL. A cancelled delay is ignored, and the restart still
                    // happens.
                    await Task.Delay(new TimeSpan(0, 1, 0));
                }
                catch (TaskCanceledException ex)
                {
                }
                serverConnection.StartOrUpdateTask(serverConnection.UrlRootPath, TimeSpan.FromSeconds(20));
            }
        }
        /// <summary>
        /// Same flow as ShowServerConfig, but it is triggered by a failed server status and shows
        /// the server's message instead of the current address.
        /// </summary>
        private async Task resetServerConfig(string message,DrawerConfig config)
        {
            serverConnection.StopTask();
            FrmLicenseServerConfig frm = new FrmLicenseServerConfig();
            if (parentForm == null)
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterParent;
            }
            frm.Message = message;
            frm.Url = config.FindConfigValue<string>("LicenseServer", "RootUrl", "http://127.0.0.1:9527");
            if (frm.ShowDialog(parentForm) == DialogResult.OK)
            {
                serverConnection.UrlRootPath = frm.Url;
                bool ret = config.SetConfigValue("LicenseServer", "RootUrl", frm.Url);
                if (!ret)
                {
                    ConfigNode node = new ConfigNode("LicenseServer", "许可服务", false);
                    node.AddItem(new CustomProperty("RootUrl", null, "服务器地址", frm.Url, typeof(string)));
                    config.AddNode(node);
                }               
                config.Save();
                serverConnection.StartOrUpdateTask(serverConnection.UrlRootPath, TimeSpan.FromSeconds(20));
            }
            else
            {
                try
                {
                    await Task.Delay(new TimeSpan(0, 1, 0));
                }
                catch(TaskCanceledException ex)
                {
                }
                serverConnection.StartOrUpdateTask(serverConnection.UrlRootPath, TimeSpan.FromSeconds(20));
            }
        }
        /// <summary>
        /// Returns 0 when both checks pass and 1 when the native machine check rejects the license
        /// file. It returns 2 when the clock check fails or throws.
        /// </summary>
        public static int MachineValidate()
        {
            string public_license_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Constrction.lic");
            if (!MachineValidate(public_license_file))
            {
                return 1;
            }

            try
            {
                if (!LogValidate())
                {
                    return 2;
                }
            }
            catch
            {
                return 2;
            }
            return 0;
        }
        /// <summary>
        /// Looks for signs that the system clock was set back. Any event-log record stamped more
        /// than one minute after the current time fails the check.
        /// </summary>
        private static bool LogValidate()
        {
            DateTime dat1 = DateTime.Now;
            foreach (EventLog el in EventLog.GetEventLogs())
            {
                string path = "*[System[TimeCreated[@SystemTime > '{0}']]]";
                // For example, when the current time in UTC is 10:00:00, the query matches only
                // records created after 10:01:00 UTC, written in round-trip format. Records up to
                // a minute ahead therefore do not count.
                DateTime t = dat1.ToUniversalTime();
                t=t.AddMinutes(1);
                string xp = string.Format(path, t.ToString("o"));
                EventLogQuery pathQuery = new EventLogQuery(el.Log, PathType.LogName, xp);
                EventLogReader logReader = null;
                try
                {
                    // A log whose reader cannot be created is logged and skipped, and it does not
                    // fail the check.
                    logReader = new EventLogReader(pathQuery);
                }
                catch (Exception ex)
                {
                    LoggerUtil.Logger.Error(el.Log + ":" + ex.Message);
                    continue;
                }
                // One matching record is enough: its XML is logged, and the check fails without
                // reading the remaining logs.
                EventRecord eventInstance = logReader.ReadEvent();
                if (eventInstance != null)
                {
                    LoggerUtil.Logger.Error(eventInstance.ToXml());
                    return false;
                }
            }
            return true;
        }
    }
}
