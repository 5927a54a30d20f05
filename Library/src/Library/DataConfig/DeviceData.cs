/*
 * Describes a connected meter by model, serial number, software revision and raw received text,
 * and sorts the model into an integer code. IsSameDevice treats two instances as one meter when
 * model and serial number match, ignoring revision and received text.
 */
using System;

namespace Library.DataConfig
{
	public class DeviceData
	{
		public const int NONE = 0;
		public const int XL = 1;
		public const int AB = 2;

		private string meterModel = "";
		private string serialNo = "";
		private string softwareRevision = "";
        private string receivedData;

        public bool IsSameDevice(DeviceData meter) {
            if (meter == null) return false;
            return (meter.MeterModel == this.MeterModel && meter.SerialNo == this.SerialNo);
        }

        public string ReceivedData {
            get { return this.receivedData; }
            set { this.receivedData = value; }
        }

		public string MeterModel {
			get { return this.meterModel; }
			set { this.meterModel = value; }
		}

		public string SerialNo {
			get { return this.serialNo; }
			set { this.serialNo = value; }
		}

		public string SoftwareRevision {
			get { return this.softwareRevision; }
			set { this.softwareRevision = value; }
		}

		/// <summary>
		/// Only the first space-separated word of the trimmed model is examined, and AB is tested
		/// before XL. For example, "AB200 Pro" gives AB, and "XLAB" also gives AB. A blank model
		/// returns 10, which is none of the three constants, and a null model throws at Trim.
		/// </summary>
		public int GetMeterModel() {
			var model = this.MeterModel.Trim();
			if (string.IsNullOrEmpty(model)) return 10;
			string[] tokens = model.Split(' ');
			if (tokens.Length <= 0 || tokens[0] == string.Empty) return NONE;
			model = tokens[0];
			if (model.IndexOf("AB") >= 0) return DeviceData.AB;
			if (model.IndexOf("XL") >= 0) return DeviceData.XL;
			return NONE;
		}

		public DeviceData() {
		}
	}
}
