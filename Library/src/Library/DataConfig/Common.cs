/*
 * Merges timestamped single-channel samples (StorageData) into combined two-channel log rows, one
 * row per distinct parsed date and time. Each fillLogViewList overload rewrites the sample's date
 * text as dd/MM/yyyy HH:mm:ss and parses it against a chain of exact patterns. It then either
 * merges the sample into an existing row with the same timestamp through insertIfDateMatch or
 * appends a new row. Samples whose date text cannot be split or parsed are dropped. The list
 * overloads build a fresh list in input order, and the range overload also keeps only samples
 * whose calendar date lies between its two bounds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UI.DevData;


namespace Library.DataConfig
{
    /// <summary>
    /// Value kinds for a row's columns; RowData.colTypeLst holds one of these per column.
    /// </summary>
    public enum Datatypes
    {
        Floating,
        Integer,
        String
    }

    public enum DeviceResponseId
    {      
        /// <summary>
        /// Later members count up from 0 after this explicit -1, so EnPH_RESPONSE is 0 and
        /// EnSYSTEM_RESPONSE is 15.
        /// </summary>
        EnINVALID_RESPONSE = -1,
        EnPH_RESPONSE,
        EnISE_RESPONSE,
        EnMV_RESPONSE,
        EnRMV_RESPONSE,
        EnORP_RESPONSE,
        EnPH_STD_RESPONSE,
        EnISE_STD_RESPONSE,
        EnRMV_STD_RESPONSE,
        EnORP_STD_RESPONSE,
        EnPH_DATA_STD_RESPONSE,
        EnPH_PERCENT_STD_RESPONSE,
        En_MV_STD_RESPONSE,
        En_PH_READ_STD_RESPONSE,
        EnISE_DATA_STD_RESPONSE,
        EnISE_MVDEC_STD_RESPONSE,
        EnSYSTEM_RESPONSE
    };

    /// <summary>
    /// One log row joining a channel 1 sample and a channel 2 sample that share exactly the same
    /// timestamp. The Ch1 and Ch2 field groups are filled independently, and the two valid flags
    /// record which channel has been written so far.
    /// </summary>
    public struct LogViewListData
    {
        public String Ch1_reading;
        public String Ch2_reading;
        public String Ch1_Temp;
        public String Ch2_Temp;
        public String Ch1_mV;
        public String Ch2_mV;
        /// <summary>
        /// Merge key: insertIfDateMatch compares this for exact equality when deciding whether a
        /// new sample joins this row.
        /// </summary>
        public DateTime m_DateTime;
        public Boolean m_IsCh1_Valid;
        public Boolean m_IsCh2_Valid;
        public FullDataSet chFullDataSetCh1;
        public FullDataSet chFullDataSetCh2;

        /// <summary>
        /// Searches the list from its end backward for the first row whose timestamp equals dt and
        /// copies the sample's fields into that row's channel slot. Returns false if no row
        /// matches, and the caller then appends a new row. A second sample for the same channel and
        /// timestamp overwrites the earlier values. The ref parameters for sd and dt are only read
        /// here.
        /// </summary>
        static Boolean insertIfDateMatch(ref List<LogViewListData> ldList, ref StorageData sd , ref DateTime dt)
        {

            // Scanning from the end finds the most recently appended rows first, which are the
            // likeliest matches when samples arrive in time order.
            for (int i = ldList.Count - 1; i >= 0; i--)
            {
                LogViewListData ld = ldList[i];
                // The parsed value carries no fraction of a second, so samples match only when
                // their text agrees down to the second.
                if (ld.m_DateTime.CompareTo(dt) == 0)
                {
                    // at this point assume that there might be conflict in both channel update. it is recommended to loink back date time more than 2 sec
                    if (sd.chnlNo == 1)
                    {
                        ld.Ch1_reading = sd.strReading;
                        ld.Ch1_mV = sd.strMv;
                        ld.Ch1_Temp = sd.strTemperature;
                        ld.chFullDataSetCh1 = sd.chFullDataSet;
                        ld.m_IsCh1_Valid = true;

                    }
                    else if (sd.chnlNo == 2)
                    {
                        ld.Ch2_reading = sd.strReading;
                        ld.Ch2_mV = sd.strMv;
                        ld.Ch2_Temp = sd.strTemperature;
                        ld.chFullDataSetCh2 = sd.chFullDataSet;
                        ld.m_IsCh2_Valid = true;
                    }
                    // The list indexer returns a copy of the struct, so the edited copy must be
                    // stored back or the change is lost. A chnlNo other than 1 or 2 still returns
                    // true here, with the row written back unchanged, so that sample is absorbed
                    // without being recorded.
                    ldList[i] = ld;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds one sample to an existing list in place, merging it with a same-timestamp row or
        /// appending a new row. This overload tries eight parse patterns, against four in the list
        /// overloads. The list is mutated but never reassigned.
        /// </summary>
        public static void fillLogViewList(ref List<LogViewListData> ldList, ref StorageData sd)
        {
            // strDateTime must be non-null, because this trimming runs before the try block and a
            // null would throw out of the method.
            char[] charsToTrim = { '\n', '\r', ' ' };
            DateTime dt = new DateTime();
            Boolean isDateConversion = false;
            String s = sd.strDateTime;
            s = s.TrimStart(charsToTrim);
            // remove "\n/r" from the end of the date time.
            s = s.TrimEnd(charsToTrim);
            // Accepting '-' as well as '/' lets "05-03-2024" and "05/03/2024" both split the same
            // way below.
            s = s.Replace('-', '/');
            String day, month, year, hour, minute, second;
            Int32 firstSlash, secondSlash, firstColon, secondColon, space;
            try
            {
                // Worked example: "5-3-24  9:07:2" becomes "5/3/24  9:07:2". The separators then
                // fall at firstSlash 1, secondSlash 3, space 6, firstColon 9 and secondColon 12,
                // giving day "5", month "3", year "24", hour " 9", minute "07" and second "2".
                firstSlash = s.IndexOf('/');
                secondSlash = s.IndexOf('/', firstSlash + 1);
                // The space is searched only after the second slash, so the year runs up to the
                // first space. The colons are searched from the start of the string, so the date
                // part must contain no colon.
                space = s.IndexOf(' ', secondSlash + 1);
                firstColon = s.IndexOf(':');
                secondColon = s.IndexOf(':', firstColon + 1);
                day = s.Substring(0, firstSlash);
                month = s.Substring(firstSlash + 1, secondSlash - firstSlash - 1);
                year = s.Substring(secondSlash + 1, space - secondSlash - 1);
                hour = s.Substring(space + 1, firstColon - space - 1);
                // Strips any extra spaces between the date and the time, such as the double space
                // in "24  9".
                hour = hour.TrimStart();

                minute = s.Substring(firstColon + 1, secondColon - firstColon - 1);
                second = s.Substring(secondColon + 1, s.Length - secondColon - 1);

                // Padding each field to at least two digits lets the first pattern match. The
                // example above becomes "05/03/2024 09:07:02".
                if (day.Length < 2)
                {
                    day = "0" + day;
                }
                if (month.Length < 2)
                {
                    month = "0" + month;
                }
                // Only years shorter than four characters get the "20" prefix, so "24" becomes
                // "2024".
                if (year.Length < 4)
                {
                    year = "20" + year;
                }
                if (hour.Length < 2)
                {
                    hour = "0" + hour;
                }
                if (minute.Length < 2)
                {
                    minute = "0" + minute;
                }
                if (second.Length < 2)
                {
                    second = "0" + second;
                }

                s = day + "/" + month + "/" + year + " " + hour + ":" + minute + ":" + second;
            }
            catch (Exception)
            {
                // A missing separator makes IndexOf return -1, which gives Substring a negative
                // start or length and throws. The sample is then dropped and the list is left
                // untouched.
                return;
            }
            // dd/MM/yyyy h:mm:ss -- this is the current format.

            try
            {
                // Later patterns run only when the previous one throws FormatException. If all of
                // them fail, isDateConversion stays false and the sample is dropped below.
                dt = DateTime.ParseExact(s, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
            }
            catch (System.FormatException)
            {
                try
                {
                    // A quoted '/' is a literal slash while an unquoted / means the culture's date
                    // separator, which is also '/' under InvariantCulture, so both forms match the
                    // same text.
                    dt = DateTime.ParseExact(s, "d'/'MM'/'yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                }
                catch (System.FormatException)
                {
                    try
                    {
                        dt = DateTime.ParseExact(s, "dd/M/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                    }
                    catch (System.FormatException)
                    {
                        try
                        {
                            dt = DateTime.ParseExact(s, "dd'/'MM'/'yyyy H:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                        }
                        catch (System.FormatException)
                        {
                            try
                            {
                                dt = DateTime.ParseExact(s, "d/M/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                            }
                            catch (System.FormatException)
                            {
                                try
                                {
                                    dt = DateTime.ParseExact(s, "d/MM/yyyy H:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                                }
                                catch (System.FormatException)
                                {
                                    try
                                    {
                                        dt = DateTime.ParseExact(s, "dd/M/yyyy H:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                                    }
                                    catch (System.FormatException)
                                    {
                                        try
                                        {
                                            dt = DateTime.ParseExact(s, "d/M/yyyy H:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                                        }

                                        catch (System.FormatException)
                                        {

                                        }
                                    }

                                }
                            }
                        }
                    }
                }

            }
            // Merging is tried before appending, so a sample whose timestamp already has a row
            // never creates a duplicate row.
            if (isDateConversion == true)
            {
                // already the date is there at the potion before last old data.
                if (insertIfDateMatch(ref ldList, ref sd, ref dt) == true)
                {
                    return;
                }
            }
            // there is no match sample available with the date. add a new sample.
            if (isDateConversion == false)
            {
                return;
            }
            //else date conversion was successful
            LogViewListData ld1 = new LogViewListData();
            // A new row fills only the sample's channel. The other channel's strings stay null and
            // its flag stays false until a later sample with the same timestamp merges in.
            ld1.m_DateTime = dt;
            // A chnlNo other than 1 or 2 still appends a row, with both valid flags false.
            if (sd.chnlNo == 1)
            {
                ld1.Ch1_reading = sd.strReading;
                ld1.Ch1_mV = sd.strMv;
                ld1.Ch1_Temp = sd.strTemperature;
                ld1.chFullDataSetCh1 = sd.chFullDataSet;
                ld1.m_IsCh1_Valid = true;

            }
            else if (sd.chnlNo == 2)
            {
                ld1.Ch2_reading = sd.strReading;
                ld1.Ch2_mV = sd.strMv;
                ld1.Ch2_Temp = sd.strTemperature;
                ld1.chFullDataSetCh2 = sd.chFullDataSet;
                ld1.m_IsCh2_Valid = true;

            }
            // New rows go to the end, which is where insertIfDateMatch starts its search.
            ldList.Add(ld1);
        }

        /// <summary>
        /// Builds a new list from the samples in input order, applying the same normalize, parse
        /// and merge-or-append steps as the single-sample overload. Unparseable samples are skipped
        /// with continue. Only four parse patterns are tried here. The input list is only read.
        /// </summary>
        public static List<LogViewListData> fillLogViewList(ref List<StorageData> sdList)
        {
            char[] charsToTrim = { '\n', '\r', ' ' };
            DateTime dt = new DateTime();
            Boolean isDateConversion = false;
            String day, month, year, hour, minute, second;
            Int32 firstSlash, secondSlash, firstColon,secondColon,space;

            List<LogViewListData> logViewList = new List<LogViewListData>();
            for (int k1 = 0; k1 < sdList.Count; k1++)
            {
                StorageData sd = sdList[k1];
                // The flag is reset for each sample but dt is not. A stale dt from the previous
                // sample is never used, though, because a failed parse hits continue before dt is
                // read.
                isDateConversion = false;
                String s = sd.strDateTime;
                s = s.TrimStart(charsToTrim);
                // remove "\n/r" from the end of the date time.
                s = s.TrimEnd(charsToTrim);
                s = s.Replace('-', '/');
                try
                {
                    firstSlash = s.IndexOf('/');
                    secondSlash = s.IndexOf('/', firstSlash + 1);
                    space = s.IndexOf(' ', secondSlash + 1);
                    firstColon = s.IndexOf(':');
                    secondColon = s.IndexOf(':', firstColon + 1);
                    
                    day = s.Substring(0, firstSlash);
                    month = s.Substring(firstSlash + 1, secondSlash - firstSlash - 1);
                    year = s.Substring(secondSlash + 1, space - secondSlash - 1);
                    hour = s.Substring(space + 1, firstColon - space - 1);
                    hour = hour.TrimStart();

                    minute = s.Substring(firstColon + 1, secondColon - firstColon - 1);
                    second = s.Substring(secondColon + 1, s.Length - secondColon - 1);

                    if (day.Length < 2)
                    {
                        day = "0" + day;
                    }
                    if (month.Length < 2)
                    {
                        month = "0" + month;
                    }
                    if (year.Length < 4)
                    {
                        year = "20" + year;
                    }
                    if (hour.Length < 2)
                    {
                        hour = "0" + hour;
                    }
                    if (minute.Length < 2)
                    {
                        minute = "0" + minute;
                    }
                    if (second.Length < 2)
                    {
                        second = "0" + second;
                    }

                    s = day + "/" + month + "/" + year + " " + hour + ":" + minute + ":" + second;
                }
                catch (Exception)
                {
                    // A sample whose date text cannot be split is skipped, and the remaining
                    // samples are still processed.
                    continue;
                }
                // dd/MM/yyyy h:mm:ss -- this is the current format.

                try
                {
                    // After padding, every field already has at least two digits, so this first
                    // pattern normally succeeds and the fallbacks only run when it throws.
                    dt = DateTime.ParseExact(s, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                }
                catch (System.FormatException)
                {
                    try
                    {
                        dt = DateTime.ParseExact(s, "d/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                    }
                    catch (System.FormatException)
                    {
                        try
                        {
                            dt = DateTime.ParseExact(s, "dd/M/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                        }
                        catch (System.FormatException)
                        {
                            try
                            {
                                dt = DateTime.ParseExact(s, "dd/MM/yyyy H:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                            }
                            catch (System.FormatException)
                            {

                            }
                        }
                    }
                }
           
                if (isDateConversion == true)
                {
                    // already the date is there at the potion before last old data.
                    if (insertIfDateMatch(ref logViewList, ref sd, ref dt) == true)
                    {
                        continue ;
                    }
                }
                // there is no match sample available with the date. add a new sample.
                if (isDateConversion == false)
                {
                    continue;
                }
                //else date conversion was successful
                LogViewListData ld1 = new LogViewListData();
                ld1.m_DateTime = dt;
                if (sd.chnlNo == 1)
                {
                    ld1.Ch1_reading = sd.strReading;
                    ld1.Ch1_mV = sd.strMv;
                    ld1.Ch1_Temp = sd.strTemperature;
                    ld1.chFullDataSetCh1 = sd.chFullDataSet;
                    ld1.m_IsCh1_Valid = true;

                }
                else if (sd.chnlNo == 2)
                {
                    ld1.Ch2_reading = sd.strReading;
                    ld1.Ch2_mV = sd.strMv;
                    ld1.Ch2_Temp = sd.strTemperature;
                    ld1.chFullDataSetCh2 = sd.chFullDataSet;
                    ld1.m_IsCh2_Valid = true;
                }
                logViewList.Add(ld1);
            }
            return logViewList;
        }
        /// <summary>
        /// Same as the list overload, but keeps only samples whose calendar date lies between
        /// fromDt and toDt. Both ends are inclusive and compared by .Date alone, so the time of day
        /// in either bound is ignored. For example, with fromDt at 01/03/2024 18:00, a sample at
        /// 01/03/2024 09:00 is still kept.
        /// </summary>
        public static List<LogViewListData> fillLogViewList(ref List<StorageData> sdList, System.DateTime fromDt, System.DateTime toDt)
        {
            char[] charsToTrim = { '\n', '\r', ' ' };
            DateTime dt = new DateTime();
            Boolean isDateConversion = false;
            String day, month, year, hour, minute, second;
            Int32 firstSlash, secondSlash, firstColon, secondColon, space;
            List<LogViewListData> logViewList = new List<LogViewListData>();

            for (int k1 = 0; k1 < sdList.Count; k1++)
            {
                StorageData sd = sdList[k1];
                isDateConversion = false;
                String s = sd.strDateTime;
                s = s.TrimStart(charsToTrim);
                // remove "\n/r" from the end of the date time.
                s = s.TrimEnd(charsToTrim);
                s = s.Replace('-', '/');
                try
                {
                    firstSlash = s.IndexOf('/');
                    secondSlash = s.IndexOf('/', firstSlash + 1);
                    space = s.IndexOf(' ', secondSlash + 1);
                    firstColon = s.IndexOf(':');
                    secondColon = s.IndexOf(':', firstColon + 1);

                    day = s.Substring(0, firstSlash);
                    month = s.Substring(firstSlash + 1, secondSlash - firstSlash - 1);
                    year = s.Substring(secondSlash + 1, space - secondSlash - 1);
                    hour = s.Substring(space + 1, firstColon - space - 1);
                    hour = hour.TrimStart();

                    minute = s.Substring(firstColon + 1, secondColon - firstColon - 1);
                    second = s.Substring(secondColon + 1, s.Length - secondColon - 1);

                    if (day.Length < 2)
                    {
                        day = "0" + day;
                    }
                    if (month.Length < 2)
                    {
                        month = "0" + month;
                    }
                    if (year.Length < 4)
                    {
                        year = "20" + year;
                    }
                    if (hour.Length < 2)
                    {
                        hour = "0" + hour;
                    }
                    if (minute.Length < 2)
                    {
                        minute = "0" + minute;
                    }
                    if (second.Length < 2)
                    {
                        second = "0" + second;
                    }

                    s = day + "/" + month + "/" + year + " " + hour + ":" + minute + ":" + second;
                }
                catch (Exception)
                {
                    continue;
                }
                // dd/MM/yyyy h:mm:ss -- this is the current format.

                try
                {
                    dt = DateTime.ParseExact(s, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                }
                catch (System.FormatException)
                {
                    try
                    {
                        dt = DateTime.ParseExact(s, "d/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                    }
                    catch (System.FormatException)
                    {
                        try
                        {
                            dt = DateTime.ParseExact(s, "dd/M/yyyy HH:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                        }
                        catch (System.FormatException)
                        {
                            try
                            {
                                dt = DateTime.ParseExact(s, "dd/MM/yyyy H:mm:ss", CultureInfo.InvariantCulture); isDateConversion = true;
                            }
                            catch (System.FormatException)
                            {

                            }
                        }
                    }
                }
                // When parsing failed, dt still holds the previous sample's value or the default
                // DateTime, so this check may pass. That sample is still skipped by the
                // isDateConversion test below.
                if (fromDt.Date.CompareTo(dt.Date) <= 0 )
                {
                    if ( toDt.Date.CompareTo(dt.Date) >= 0)
                    {
                        if (isDateConversion == true)
                        {
                            // already the date is there at the potion before last old data.
                            if (insertIfDateMatch(ref logViewList, ref sd, ref dt) == true)
                            {
                                continue ;
                            }
                        }
                        // there is no match sample available with the date. add a new sample.
                        if (isDateConversion == false)
                        {
                            continue;
                        }
                        //else date conversion was successful
                        LogViewListData ld1 = new LogViewListData();
                        ld1.m_DateTime = dt;
                        if (sd.chnlNo == 1)
                        {
                            ld1.Ch1_reading = sd.strReading;
                            ld1.Ch1_mV = sd.strMv;
                            ld1.Ch1_Temp = sd.strTemperature;
                            ld1.chFullDataSetCh1 = sd.chFullDataSet;
                            ld1.m_IsCh1_Valid = true;

                        }
                        else if (sd.chnlNo == 2)
                        {
                            ld1.Ch2_reading = sd.strReading;
                            ld1.Ch2_mV = sd.strMv;
                            ld1.Ch2_Temp = sd.strTemperature;
                            ld1.chFullDataSetCh2 = sd.chFullDataSet;
                            ld1.m_IsCh2_Valid = true;

                        }
                        logViewList.Add(ld1);
                    }
                }

               
               
            }
            return logViewList;

        }

        /// <summary>
        /// Writes the row to the console, including both channels' full data sets.
        /// </summary>
        public void ConsolePrint()
        {
            Console.WriteLine("-------------------------------------------------");
            Console.WriteLine("Date: " + m_DateTime.ToString());
            // Boolean does not implement IFormattable, so the X format is ignored and the flag
            // prints as True or False.
            Console.Write("Ch1 is Valid: {0:X} ", m_IsCh1_Valid);
            Console.WriteLine("Ch1_reading: " + Ch1_reading);
            Console.Write("Ch2 is Valid: {0:X} ", m_IsCh2_Valid);
            Console.WriteLine("Ch2_reading: " + Ch2_reading);
            Console.WriteLine("Ch1_Temp: " + Ch1_Temp);
            Console.WriteLine("Ch2_Temp: " + Ch2_Temp);
            Console.WriteLine("Ch1_mV: " + Ch1_mV);
            Console.WriteLine("Ch2_mV: " + Ch2_mV);
            // Both data sets are printed even when a channel was never filled; that channel's
            // fields are null and print as empty text.
            chFullDataSetCh1.ConsolePrint();
            chFullDataSetCh2.ConsolePrint();
        }

    }
}
