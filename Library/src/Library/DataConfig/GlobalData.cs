/*
 * Process-wide static settings and shared state: data folders, serial-port defaults, the current
 * session and the current meter. Setting MeterInfo copies the meter's ReceivedData into
 * SessionData.DeviceInfo, or an empty string when it is cleared. Replacing SessionData later does
 * not repeat that copy until MeterInfo is set again.
 */
using System.IO;
using Library.DataConfig;
namespace Library.DataConfig {
    public static class GlobalData {
        public static string SystemDataFolder;
        public static string UserDBFile;
        public static string ErrorLogFolder;
        public static bool EnableDataLogging = false;
        public static AppSession SessionData = new AppSession();
        public static string CommPortToUse = "COM1";
        public static string BaudRateToUse = "9600";
        public static int UpdateRateToUse = 3;
        public static int OnlineDataRateToUse = 3;
        public static string SampleInterval;
        private static DeviceData meterInfo;
        public static string SecurityKey;

        public static DeviceData MeterInfo {
            get { return meterInfo; }
            set {
                meterInfo = value;
                if (SessionData != null) {
                    if (meterInfo != null) {
                        SessionData.DeviceInfo = meterInfo.ReceivedData;
                    }
                    else {
                        SessionData.DeviceInfo = "";
                    }
                }
            }
        }

        // STATIC READ=ONLY
        public static string DataRegistryFile {
            get { return Path.Combine(UserDataFolder, "DataRegistry.xml"); }
        }

        /// <summary>
        /// SystemDataFolder must be assigned before this is read, since Path.Combine throws on
        /// null. Each read checks the disk and creates the folder when it is absent, so even
        /// reading DataRegistryFile can create a directory.
        /// </summary>
        public static string UserDataFolder {
            get {
                string path = Path.Combine(SystemDataFolder, "Anonymous");
                // Create the folder for user storage if it doesn't already exist
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
