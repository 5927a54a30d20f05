using System;
using System.Collections.Generic;
using System.Globalization;
using UI.DevData;


namespace Library.DataConfig
{
    public enum Datatypes
    {
        Floating,
        Integer,
        String
    }

    public enum DeviceResponseId
    {      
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

    public struct LogViewListData
    {
        public String Ch1_reading;
        public String Ch2_reading;
        public String Ch1_Temp;
        public String Ch2_Temp;
        public String Ch1_mV;
        public String Ch2_mV;
        public DateTime m_DateTime;
        public Boolean m_IsCh1_Valid;
        public Boolean m_IsCh2_Valid;
        public FullDataSet chFullDataSetCh1;
        public FullDataSet chFullDataSetCh2;

        static Boolean insertIfDateMatch(ref List<LogViewListData> ldList, ref StorageData sd , ref DateTime dt)
        {

            for (int i = ldList.Count - 1; i >= 0; i--)
            {
                LogViewListData ld = ldList[i];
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
                    ldList[i] = ld;
                    return true;
                }
            }
            return false;
        }

        public static void fillLogViewList(ref List<LogViewListData> ldList, ref StorageData sd)
        {
            char[] charsToTrim = { '\n', '\r', ' ' };
            DateTime dt = new DateTime();
            Boolean isDateConversion = false;
            String s = sd.strDateTime;
            s = s.TrimStart(charsToTrim);
            // remove "\n/r" from the end of the date time.
            s = s.TrimEnd(charsToTrim);
            s = s.Replace('-', '/');
            String str1, str2, str3, str4, str5, str6;
            Int32 i, j, k, l, index;
            try
            {
                i = s.IndexOf('/');
                j = s.IndexOf('/', i + 1);
                index = s.IndexOf(' ', j + 1);
                k = s.IndexOf(':');
                l = s.IndexOf(':', k + 1);
                str1 = s.Substring(0, i);
                str2 = s.Substring(i + 1, j - i - 1);
                str3 = s.Substring(j + 1, index - j - 1);
                str4 = s.Substring(index + 1, k - index - 1);
                str4 = str4.TrimStart((Char[])null);

                str5 = s.Substring(k + 1, l - k - 1);
                str6 = s.Substring(l + 1, s.Length - l - 1);

                if (str1.Length < 2)
                {
                    str1 = "0" + str1;
                }
                if (str2.Length < 2)
                {
                    str2 = "0" + str2;
                }
                if (str3.Length < 4)
                {
                    str3 = "20" + str3;
                }
                if (str4.Length < 2)
                {
                    str4 = "0" + str4;
                }
                if (str5.Length < 2)
                {
                    str5 = "0" + str5;
                }
                if (str6.Length < 2)
                {
                    str6 = "0" + str6;
                }

                s = str1 + "/" + str2 + "/" + str3 + " " + str4 + ":" + str5 + ":" + str6;
            }
            catch (Exception)
            {
                return;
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
            ldList.Add(ld1);
        }

        public static List<LogViewListData> fillLogViewList(ref List<StorageData> sdList)
        {
            char[] charsToTrim = { '\n', '\r', ' ' };
            DateTime dt = new DateTime();
            Boolean isDateConversion = false;
            String str1, str2, str3, str4, str5, str6;
            Int32 i, j, k,l,index;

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
                    i = s.IndexOf('/');
                    j = s.IndexOf('/', i + 1);
                    index = s.IndexOf(' ', j + 1);
                    k = s.IndexOf(':');
                    l = s.IndexOf(':', k + 1);
                    
                    str1 = s.Substring(0, i);
                    str2 = s.Substring(i + 1, j - i - 1);
                    str3 = s.Substring(j + 1, index - j - 1);
                    str4 = s.Substring(index + 1, k - index - 1);
                    str4 = str4.TrimStart((Char[])null);

                    str5 = s.Substring(k + 1, l - k - 1);
                    str6 = s.Substring(l + 1, s.Length - l - 1);

                    if (str1.Length < 2)
                    {
                        str1 = "0" + str1;
                    }
                    if (str2.Length < 2)
                    {
                        str2 = "0" + str2;
                    }
                    if (str3.Length < 4)
                    {
                        str3 = "20" + str3;
                    }
                    if (str4.Length < 2)
                    {
                        str4 = "0" + str4;
                    }
                    if (str5.Length < 2)
                    {
                        str5 = "0" + str5;
                    }
                    if (str6.Length < 2)
                    {
                        str6 = "0" + str6;
                    }

                    s = str1 + "/" + str2 + "/" + str3 + " " + str4 + ":" + str5 + ":" + str6;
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
        public static List<LogViewListData> fillLogViewList(ref List<StorageData> sdList, System.DateTime fromDt, System.DateTime toDt)
        {
            char[] charsToTrim = { '\n', '\r', ' ' };
            DateTime dt = new DateTime();
            Boolean isDateConversion = false;
            String str1, str2, str3, str4, str5, str6;
            Int32 i, j, k, l, index;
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
                    i = s.IndexOf('/');
                    j = s.IndexOf('/', i + 1);
                    index = s.IndexOf(' ', j + 1);
                    k = s.IndexOf(':');
                    l = s.IndexOf(':', k + 1);

                    str1 = s.Substring(0, i);
                    str2 = s.Substring(i + 1, j - i - 1);
                    str3 = s.Substring(j + 1, index - j - 1);
                    str4 = s.Substring(index + 1, k - index - 1);
                    str4 = str4.TrimStart((Char[])null);

                    str5 = s.Substring(k + 1, l - k - 1);
                    str6 = s.Substring(l + 1, s.Length - l - 1);

                    if (str1.Length < 2)
                    {
                        str1 = "0" + str1;
                    }
                    if (str2.Length < 2)
                    {
                        str2 = "0" + str2;
                    }
                    if (str3.Length < 4)
                    {
                        str3 = "20" + str3;
                    }
                    if (str4.Length < 2)
                    {
                        str4 = "0" + str4;
                    }
                    if (str5.Length < 2)
                    {
                        str5 = "0" + str5;
                    }
                    if (str6.Length < 2)
                    {
                        str6 = "0" + str6;
                    }

                    s = str1 + "/" + str2 + "/" + str3 + " " + str4 + ":" + str5 + ":" + str6;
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

        public void ConsolePrint()
        {
            Console.WriteLine("-------------------------------------------------");
            Console.WriteLine("Date: " + m_DateTime.ToString());
            Console.Write("Ch1 is Valid: {0:X} ", m_IsCh1_Valid);
            Console.WriteLine("Ch1_reading: " + Ch1_reading);
            Console.Write("Ch2 is Valid: {0:X} ", m_IsCh2_Valid);
            Console.WriteLine("Ch2_reading: " + Ch2_reading);
            Console.WriteLine("Ch1_Temp: " + Ch1_Temp);
            Console.WriteLine("Ch2_Temp: " + Ch2_Temp);
            Console.WriteLine("Ch1_mV: " + Ch1_mV);
            Console.WriteLine("Ch2_mV: " + Ch2_mV);
            chFullDataSetCh1.ConsolePrint();
            chFullDataSetCh2.ConsolePrint();
        }

    }
}
