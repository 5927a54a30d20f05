using System;
using System.Collections.Generic;
using System.Text;
using Library.DataConfig;
using Library.Parser;
using UI.DevData;
using Xunit;

public class ParserTests
{
    /// <summary>
    /// It has twenty comma-separated fields ending in \r; DataLogTests reuse it.
    /// </summary>
    public const string PhLine = "SN1001,1.02,13-12-2026 10:15:30,1,PH,E01,ATC,Auto,7.01,pH,-2.3,mV,25.0,C,,,Pass,01-12-2026,Yes,S001\r";

    // Runs one reply through a DataObserver and DataParser as a caller joins them.
    public static DevResponse Parse(string reply, params Response[] parsers)
    {
        var command = new Command();
        command.setCmdTxt("GETMEAS");
        var tr = new Transaction();
        tr.setCommand(command);
        tr.setRespLst(new List<Response>(parsers));
        // This stays null if no handler runs, which works only because the handler fires before
        // DataParser.Parse returns.
        DevResponse received = null;
        var observer = new DataObserver(tr, (sender, e) => received = ((UIEventData)e).GetResponse);
        new DataParser().Parse(Encoding.Default.GetBytes(reply), observer.GetTransProcess());
        return received;
    }

    public static string Value(DevResponse r, string column)
    {
        RowData row = r.getRow();
        // An unknown column gives IndexOf -1 and throws.
        return row.colValueLst[row.colNameLst.IndexOf(column)];
    }

    [Fact]
    public void PhReadingReachesTheHandler()
    {
        DevResponse r = Parse(PhLine, new pH_Response());

        Assert.IsType<DevResponse_pH>(r);
        Assert.Equal(0, r.getId());
        Assert.Equal("7.01", Value(r, "pH Value"));
        Assert.Equal("13-12-2026 10:15:30", Value(r, "Date Time"));
        Assert.Equal("S001", Value(r, "Sample ID(method)"));
    }
}
