/*
 * Plain data holder for license details. Security's CurentLicenseInfo fills it from the lines of
 * the license text and leaves LicenseFile and ClientCount unset.
 */
using System;

namespace GeoSigmaDrawLib
{
    public class LicenseInfo
    {
        public string Products { get; set; }
        public string Version { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string UserName { get; set; }
        public string Contact { get; set; }
        public string MachineInfo { get; set; }
        public string LicenseFile { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime ExpireDate { get; set; }
        public bool LimitDate { get; set; }
        public bool UnlimitMachine { get; set; }
        public bool IsNetServer { get; set; }
        public int ClientCount { get; set; }
    }
}
