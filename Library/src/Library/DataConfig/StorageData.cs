/*
 * Holds one device sample in two forms. FullDataSet keeps every recognised column as raw text.
 * StorageData adds the channel number and a few summary strings (date, reading, unit, temperature
 * and mV) that the log-row merging reads. fillStorageData fills both forms in one pass by matching
 * the column names of a DevResponse row. Both structs are marked [Serializable], which
 * BinaryFormatter requires.
 */
using System;
using UI.DevData;

namespace Library.DataConfig
{
    /// <summary>
    /// Raw text of each recognised column of one sample, stored as received with no parsing. Fields
    /// for columns the row lacks stay null.
    /// </summary>
    [Serializable]
    public struct FullDataSet
    {
        public String strMeterSo;
        public String strSWRev;
        public String strDateTime;
        public String strChannelNo;
        public String strElectrodeType;
        public String strElectrodeId;
        public String strTempInput;
        public String strMethod;
        public String strpHValue;
        public String strpHUnit;
        public String strISEValue;
        public String strISEUnit;
        public String strrmVValue;
        public String strrmVUnit;
        public String strmVValue;
        public String strmVUnit;
        public String strTempValue;
        public String strTempUnit;
        public String strSatValue;
        public String strSatUnit;
        public String strCalibration;
        public String strCalibrationDate;
        public String strAuto;
        public String strSamplIDMethod;

        public void ConsolePrint()
        {
            Console.WriteLine("-------------------------------------------------");
            Console.WriteLine("         MeterSo: " + strMeterSo);
            Console.WriteLine("         SW rev: " + strSWRev);
            Console.WriteLine("         DateTime: " + strDateTime);
            Console.WriteLine("         ChannelNo: " + strChannelNo);
            Console.WriteLine("         ElectrodeType: " + strElectrodeType);
            Console.WriteLine("         ElectrodeId: " + strElectrodeId);
            Console.WriteLine("         TempInput: " + strTempInput);
            Console.WriteLine("         Method: " + strMethod);
            Console.WriteLine("         pHValue: " + strpHValue);
            Console.WriteLine("         pHUnit: " + strpHUnit);
            Console.WriteLine("         ISEValue: " + strISEValue);
            Console.WriteLine("         ISEUnit: " + strISEUnit);
            Console.WriteLine("         rmVValue: " + strrmVValue);
            Console.WriteLine("         rmVUnit: " + strrmVUnit);
            Console.WriteLine("         mVValue: " + strmVValue);
            Console.WriteLine("         mVUni: " + strmVUnit);
            Console.WriteLine("         TempValue: " + strTempValue);
            Console.WriteLine("         TempUnit: " + strTempUnit);
            Console.WriteLine("         SatValue: " + strSatValue);
            Console.WriteLine("         SatUnit: " + strSatUnit);
            Console.WriteLine("         Calibration: " + strCalibration);
            Console.WriteLine("         CalibrationDate: " + strCalibrationDate);
            Console.WriteLine("         Auto: " + strAuto);
            Console.WriteLine("         SamplIDMethod: " + strSamplIDMethod);

        }


    }

    /// <summary>
    /// Summary of one sample: the channel it belongs to, plus display strings copied or combined
    /// from chFullDataSet during fillStorageData.
    /// </summary>
    [Serializable]
    public struct StorageData
    {
        /// <summary>
        /// Set from the caller's channel argument, not from the "Channel No" column. The log
        /// merging uses only 1 or 2.
        /// </summary>
        public Int32 chnlNo;
        public String strDateTime;
        /// <summary>
        /// Holds whichever of the pH, ISE or rmV value columns appears last in the row's column
        /// order, since each match overwrites it.
        /// </summary>
        public String strReading;
        public String strUnit;
        public String strTemperature;
        /// <summary>
        /// Value and unit joined by a space, for example "12.3" and "mV" give "12.3 mV". This
        /// result depends on the value column coming before the unit column.
        /// </summary>
        public String strMv;
        public FullDataSet chFullDataSet;

        /// <summary>
        /// Walks the row returned by r.getRow(), reading colNameLst and colValueLst in parallel by
        /// index, and copies each recognised column into sd. colValueLst must have at least as many
        /// entries as colNameLst. sd is not cleared first, so fields for columns absent from this
        /// row keep any earlier values, and unrecognised names are ignored.
        /// </summary>
        public static void fillStorageData(Int32 ch, ref StorageData sd, DevResponse r)
        {
            sd.chnlNo = ch;
            // The tests are separate if statements rather than else-if, so every column name is
            // compared against every known name.
            for (int i = 0; i < r.getRow().colNameLst.Count; i++)
            {
                // Name matching is exact and case-sensitive for every column except "Calibration
                // Date".
                if (r.getRow().colNameLst[i].ToString() == "Meter S.no")
                {
                    sd.chFullDataSet.strMeterSo = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "S/W Rev.")
                {
                    sd.chFullDataSet.strSWRev = r.getRow().colValueLst[i].ToString();
                }

                // The date text is kept in both forms, and later parsing reads only
                // sd.strDateTime.
                if (r.getRow().colNameLst[i].ToString() == "Date Time")
                {
                    sd.chFullDataSet.strDateTime = r.getRow().colValueLst[i].ToString();
                    sd.strDateTime = sd.chFullDataSet.strDateTime;
                }

                if (r.getRow().colNameLst[i].ToString() == "Channel No")
                {
                    sd.chFullDataSet.strChannelNo = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Electrode Type")
                {
                    sd.chFullDataSet.strElectrodeType = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Electrode Id")
                {
                    sd.chFullDataSet.strElectrodeId = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Temp Input")
                {
                    sd.chFullDataSet.strTempInput = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Method")
                {
                    sd.chFullDataSet.strMethod = r.getRow().colValueLst[i].ToString();
                }

                // The pH, ISE and rmV value columns all write strReading, and their unit columns
                // all write strUnit, so a row carrying several of them ends with the last one
                // seen.
                if (r.getRow().colNameLst[i].ToString() == "pH Value")
                {
                    sd.chFullDataSet.strpHValue = r.getRow().colValueLst[i].ToString();
                    sd.strReading = sd.chFullDataSet.strpHValue;
                }

                if (r.getRow().colNameLst[i].ToString() == "pH Unit")
                {
                    sd.chFullDataSet.strpHUnit = r.getRow().colValueLst[i].ToString();
                    sd.strUnit = sd.chFullDataSet.strpHUnit;
                }

                if (r.getRow().colNameLst[i].ToString() == "ISE Value")
                {
                    sd.chFullDataSet.strISEValue = r.getRow().colValueLst[i].ToString();
                    sd.strReading = sd.chFullDataSet.strISEValue;
                }

                if (r.getRow().colNameLst[i].ToString() == "ISE Unit")
                {
                    sd.chFullDataSet.strISEUnit = r.getRow().colValueLst[i].ToString();
                    sd.strUnit = sd.chFullDataSet.strISEUnit;
                }

                if (r.getRow().colNameLst[i].ToString() == "rmV Value")
                {
                    sd.chFullDataSet.strrmVValue = r.getRow().colValueLst[i].ToString();
                    sd.strReading = sd.chFullDataSet.strrmVValue;
                }

                if (r.getRow().colNameLst[i].ToString() == "rmV Unit")
                {
                    sd.chFullDataSet.strrmVUnit = r.getRow().colValueLst[i].ToString();
                    sd.strUnit = sd.chFullDataSet.strrmVUnit;
                }

                if (r.getRow().colNameLst[i].ToString() == "mV Value")
                {
                    sd.chFullDataSet.strmVValue = r.getRow().colValueLst[i].ToString();
                    sd.strMv = sd.chFullDataSet.strmVValue;
                }

                if (r.getRow().colNameLst[i].ToString() == "mV Unit")
                {
                    sd.chFullDataSet.strmVUnit = r.getRow().colValueLst[i].ToString();
                    // If "mV Unit" came before "mV Value", this would yield " mV" and the value
                    // assignment would then overwrite it, losing the unit.
                    sd.strMv += " " + sd.chFullDataSet.strmVUnit;
                }

                if (r.getRow().colNameLst[i].ToString() == "Temp Value")
                {
                    sd.chFullDataSet.strTempValue = r.getRow().colValueLst[i].ToString();
                    sd.strTemperature = sd.chFullDataSet.strTempValue;
                }

                if (r.getRow().colNameLst[i].ToString() == "Temp Unit")
                {
                    sd.chFullDataSet.strTempUnit = r.getRow().colValueLst[i].ToString();
                    // Appending follows the same order rule as strMv, so "25.0" with unit "C"
                    // becomes "25.0 C".
                    sd.strTemperature += " " + sd.chFullDataSet.strTempUnit;
                }

                if (r.getRow().colNameLst[i].ToString() == "Sat. Value")
                {
                    sd.chFullDataSet.strSatValue = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Sat. Unit")
                {
                    sd.chFullDataSet.strSatUnit = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Calibration")
                {
                    sd.chFullDataSet.strCalibration = r.getRow().colValueLst[i].ToString();
                }

                // Only this column name is matched ignoring case, so "CALIBRATION DATE" is
                // accepted too.
                if (String.Equals(r.getRow().colNameLst[i].ToString(), "Calibration Date", StringComparison.OrdinalIgnoreCase))
                {
                    sd.chFullDataSet.strCalibrationDate = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Auto")
                {
                    sd.chFullDataSet.strAuto = r.getRow().colValueLst[i].ToString();
                }

                if (r.getRow().colNameLst[i].ToString() == "Sample ID(method)")
                {
                    sd.chFullDataSet.strSamplIDMethod = r.getRow().colValueLst[i].ToString();
                }

            }
        }

        public void ConsolePrint()
        {
            Console.WriteLine("-------------------------------------------------");
            // The X format prints the channel as hexadecimal, so 1 and 2 print unchanged and 10
            // prints as "A".
            Console.WriteLine("Ch: {0:X} ", chnlNo);
            Console.WriteLine("Date: " + strDateTime);
            Console.WriteLine("Reading: " + strReading);
            Console.WriteLine("Temperature: " + strTemperature);
            Console.WriteLine("Mv: " + strMv);
            chFullDataSet.ConsolePrint();
        }
    }
}
