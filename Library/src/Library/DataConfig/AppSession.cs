/*
 * Describes one recording session: its start time, id, mode strings, data file, recording flag and
 * device text, and presents it as a table row. GetColumns gives header-to-width pairs and
 * GetColumnValues gives the cell text for one session. The parameterless constructor stamps the
 * current time and id 1 but does not set SystemMode, so SystemMode is null until assigned.
 */
namespace Library.DataConfig
{
    public class AppSession
    {
        public System.DateTime DateTime;
        public int SessionId;
        public string MeasurementMode;
        public string DataFile;
        public bool IsRecording;
        public string SystemMode;
        public string DeviceInfo;

        public AppSession() {
            DateTime = System.DateTime.Now;
            SessionId = 1;
            MeasurementMode = "";
            DataFile = "";
            IsRecording = false;
            DeviceInfo = "";
        }

        /// <summary>
        /// IsRecording starts false whatever the caller passes, so recording has to be switched on
        /// by setting the field afterwards.
        /// </summary>
        public AppSession(System.DateTime dateTime, int sessionId, string measurementMode, string dataFile,
            string systemMode, string deviceInfo) {
            DateTime = dateTime;
            SessionId = sessionId;
            MeasurementMode = measurementMode;
            DataFile = dataFile;
            IsRecording = false;
            SystemMode = systemMode;
            DeviceInfo = deviceInfo;
        }

        public System.Collections.Generic.Dictionary<string, int> GetColumns() {
            return new System.Collections.Generic.Dictionary<string, int> {
                {"Session#", 60},
                {"Mode", 48},
                {"Date/Time", 130},
                {"Source", 50}
            };
        }

        /// <summary>
        /// Returns three values for the four columns above, in their order, with none for Source, so
        /// callers must not assume the counts match.
        /// </summary>
        public System.Collections.Generic.List<string> GetColumnValues() {
            // The Mode cell comes from SystemMode, not MeasurementMode, and the date uses
            // DateTime.ToString, so its format follows the current culture.
            return new System.Collections.Generic.List<string> {
                this.SessionId.ToString(),
                this.SystemMode,
                this.DateTime.ToString()
            };
        }
    }
}
