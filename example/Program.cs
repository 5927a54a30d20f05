using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Library.Comm;
using Library.DataConfig;
using Library.Parser;
using UI.DevData;

namespace Example
{
    /// <summary>
    /// One short example of the libraries: "Example.exe FILE" reads meter replies, one a line, stores the
    /// readings and prints the data log; "Example.exe --ports" lists the serial ports and their changes.
    /// </summary>
    class Program
    {
        static readonly List<StorageData> stored = new List<StorageData>();
        static string currentReply;

        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: Example.exe FILE | --ports");
                return;
            }
            if (args[0] == "--ports")
            {
                WatchPorts();
                return;
            }

            var tr = new Transaction();
            tr.setCommand(new Command());
            tr.setRespLst(new List<Response> { new System_Response(), new pH_Response(), new mv_Response(),
                new ORP_Response(), new rmv_Response(), new ISE_Response(), new pH_Std_Response(),
                new ISE_Std_Response(), new rmV_Std_Response(), new ORP_Std_Response() });
            var observer = new DataObserver(tr, OnResponse);
            var parser = new DataParser();
            foreach (string reply in File.ReadAllLines(args[0]))
            {
                currentReply = reply;
                parser.Parse(Encoding.Default.GetBytes(reply), observer.GetTransProcess());
            }

            GlobalData.SystemDataFolder = Directory.GetCurrentDirectory();
            new Serializer().Serialize(stored, GlobalData.DataRegistryFile);
            var loaded = (List<StorageData>)new Serializer().DeSerialize(GlobalData.DataRegistryFile);
            Console.WriteLine("Saved and read back {0} readings from {1}", loaded.Count, GlobalData.DataRegistryFile);
            foreach (LogViewListData row in LogViewListData.fillLogViewList(ref loaded))
            {
                row.ConsolePrint();
            }
        }

        static void OnResponse(object sender, EventArgs e)
        {
            DevResponse r = ((UIEventData)e).GetResponse;
            Console.WriteLine("id {0}", r.getId());
            if (r.getId() < 0) return;
            RowData row = r.getRow();
            PrintRow("  ", row);
            if (r is DevStdResponse_pH ph)
            {
                PrintGroup("calibration point", ph.getRow_DataLst());
                PrintGroup("percent", ph.getRow_PercentLst());
                PrintGroup("relative mV", ph.getRow_mVLst());
                PrintGroup("pH read", ph.getRow_pHReadLst());
            }
            else if (r is DevStdResponse_ISE ise)
            {
                PrintGroup("calibration point", ise.getRow_DataLst());
                PrintGroup("mV/dec", ise.getRow_mVDecLst());
                PrintGroup("relative mV", ise.getRow_mVLst());
                Console.WriteLine("  reading={0}", ise.iseReading);
            }
            else if (r is DevResponse_System)
            {
                GlobalData.MeterInfo = new DeviceData { MeterModel = row.colValueLst[0], SerialNo = row.colValueLst[1],
                    SoftwareRevision = row.colValueLst[2], ReceivedData = currentReply };
                Console.WriteLine("  session device info: {0}", GlobalData.SessionData.DeviceInfo);
            }
            else if (r.getId() <= 4)
            {
                var sd = new StorageData();
                StorageData.fillStorageData(int.Parse(row.colValueLst[row.colNameLst.IndexOf("Channel No")]), ref sd, r);
                stored.Add(sd);
            }
        }

        static void PrintGroup(string name, List<RowData> rows)
        {
            foreach (RowData row in rows)
            {
                Console.WriteLine("  {0}:", name);
                PrintRow("    ", row);
            }
        }

        static void PrintRow(string indent, RowData row)
        {
            for (int i = 0; i < row.colNameLst.Count; i++)
            {
                Console.WriteLine("{0}{1}={2}", indent, row.colNameLst[i], row.colValueLst[i]);
            }
        }

        static void WatchPorts()
        {
            var service = new SerialPortService();
            foreach (string port in service.GetAvailableSerialPorts())
            {
                Console.WriteLine(port);
            }
            service.Init((sender, e) => Console.WriteLine("{0}: {1}", e.EventType, string.Join(" ", e.SerialPorts)));
            Console.WriteLine("Watching the serial ports; press Enter to stop.");
            Console.ReadLine();
            service.CleanUp();
        }
    }
}
