using System;
using System.Collections.Generic;
using System.IO;
using Library.DataConfig;
using Xunit;
using static ParserTests;

public class DataLogTests
{
    /// <summary>
    /// It has the same timestamp as PhLine, so the two readings share one log row.
    /// </summary>
    const string OrpLine = "SN1001,1.02,13-12-2026 10:15:30,2,ORP,E03,ATC,Auto,220.5,RmV,230.1,mV,25.0,C,Pass,01-12-2026,Yes,S003\r";

    static StorageData Store(int channel, string reply)
    {
        var sd = new StorageData();
        StorageData.fillStorageData(channel, ref sd, Parse(reply, new pH_Response(), new ORP_Response()));
        return sd;
    }

    static StorageData Dated(string dateTime)
    {
        StorageData sd = Store(1, PhLine);
        sd.strDateTime = dateTime;
        return sd;
    }

    [Fact]
    public void ReadingsOfBothChannelsAtTheSameTimeBecomeOneRow()
    {
        var rows = new List<LogViewListData>();
        StorageData ph = Store(1, PhLine), orp = Store(2, OrpLine);

        // The second call merges into the row that has the same time rather than adding a row.
        LogViewListData.fillLogViewList(ref rows, ref ph);
        LogViewListData.fillLogViewList(ref rows, ref orp);

        LogViewListData row = Assert.Single(rows);
        // Dates are day-month-year, so "13-12-2026" is 13 December.
        Assert.Equal(new DateTime(2026, 12, 13, 10, 15, 30), row.m_DateTime);
        Assert.True(row.m_IsCh1_Valid && row.m_IsCh2_Valid);
        Assert.Equal("7.01", row.Ch1_reading);
        Assert.Equal("220.5", row.Ch2_reading);
        Assert.Equal("RmV", row.chFullDataSetCh2.strrmVUnit);
        Assert.Equal("230.1 mV", row.Ch2_mV);
        Assert.Equal("25.0 C", row.Ch2_Temp);
    }

    [Fact]
    public void SavedListReadsBackWithTheSameValues()
    {
        // A fresh temporary folder keeps runs from sharing one registry file; the finally block
        // deletes it.
        GlobalData.SystemDataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        var saved = new List<StorageData> { Store(1, PhLine), Store(2, OrpLine) };
        try
        {
            new Serializer().Serialize(saved, GlobalData.DataRegistryFile);
            var loaded = (List<StorageData>)new Serializer().DeSerialize(GlobalData.DataRegistryFile);

            // The loaded objects are new instances, so this passes only if StorageData compares by
            // value.
            Assert.Equal(saved, loaded);
            Assert.True(File.Exists(Path.Combine(GlobalData.SystemDataFolder, "Anonymous", "DataRegistry.xml")));
        }
        finally
        {
            Directory.Delete(GlobalData.SystemDataFolder, true);
        }
    }

    [Fact]
    public void SettingMeterInfoFillsTheSessionDeviceInfo()
    {
        GlobalData.MeterInfo = new DeviceData { MeterModel = "AB 200", ReceivedData = "AB 200,SN1001,1.02" };
        Assert.Equal("AB 200,SN1001,1.02", GlobalData.SessionData.DeviceInfo);

        GlobalData.MeterInfo = null;
        Assert.Equal("", GlobalData.SessionData.DeviceInfo);
    }

    [Fact]
    public void FromToFormKeepsOnlyDatesInsideTheRange()
    {
        var samples = new List<StorageData> { Dated("12-12-2026 09:00:00"), Dated("13-12-2026 23:59:59"), Dated("14-12-2026 09:00:00") };

        // From is 13 Dec 12:00 and To is 13 Dec 00:00, yet 13 Dec 23:59:59 is kept, so To counts
        // through the end of its day.
        List<LogViewListData> rows = LogViewListData.fillLogViewList(ref samples, new DateTime(2026, 12, 13, 12, 0, 0), new DateTime(2026, 12, 13));

        Assert.Equal(new DateTime(2026, 12, 13, 23, 59, 59), Assert.Single(rows).m_DateTime);
    }

    [Fact]
    public void SampleWithAnUnreadableDateIsSkipped()
    {
        // "1-2-26 9:05:07" reads as 1 February 2026, so single digits and a two-digit year are
        // accepted.
        StorageData bad = Dated("not a date"), good = Dated("1-2-26 9:05:07");
        var samples = new List<StorageData> { bad, good };
        var rows = new List<LogViewListData>();

        // An unreadable date adds no row and does not throw.
        LogViewListData.fillLogViewList(ref rows, ref bad);
        Assert.Empty(rows);
        Assert.Equal(new DateTime(2026, 2, 1, 9, 5, 7), Assert.Single(LogViewListData.fillLogViewList(ref samples)).m_DateTime);
    }

    [Fact]
    public void CalibrationReportKeepsItsCalibrationDate()
    {
        var sd = new StorageData();
        StorageData.fillStorageData(2, ref sd, Parse("SN1001,1.02,13-12-2026 10:15:30,2,ORP,E03,ATC,Auto,CAL03,01-12-2026,"
            + "1,220.5,RmV,230.1,mV,25.0,C,220.0,mV\r", new ORP_Std_Response()));

        Assert.Equal("01-12-2026", sd.chFullDataSet.strCalibrationDate);
    }

    [Fact]
    public void SameDeviceIgnoresTheSoftwareRevision()
    {
        // Only the model and serial number decide sameness.
        var meter = new DeviceData { MeterModel = "XL 600", SerialNo = "SN1001", SoftwareRevision = "1.02" };

        Assert.True(meter.IsSameDevice(new DeviceData { MeterModel = "XL 600", SerialNo = "SN1001", SoftwareRevision = "2.00" }));
        Assert.False(meter.IsSameDevice(new DeviceData { MeterModel = "XL 600", SerialNo = "SN1002", SoftwareRevision = "1.02" }));
    }

    /// <summary>
    /// "Benchtop AB" gives NONE because only the first word is checked.
    /// </summary>
    [Theory]
    [InlineData("AB 200 pH", DeviceData.AB)]
    [InlineData("XL 600", DeviceData.XL)]
    [InlineData("Benchtop AB", DeviceData.NONE)]
    [InlineData("  ", 10)]
    public void MeterModelIsReadFromTheFirstWord(string model, int expected)
    {
        Assert.Equal(expected, new DeviceData { MeterModel = model }.GetMeterModel());
    }
}
