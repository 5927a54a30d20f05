using System.Collections.Generic;
using Library.DataConfig;
using UI.DevData;
using Xunit;
using static ParserTests;

public class ReplyKindTests
{
    const string Header = "SN1001,1.02,13-12-2026 10:15:30,";
    const string OrpLine = Header + "2,ORP,E03,ATC,Auto,220.5,RmV,230.1,mV,25.0,C,Pass,01-12-2026,Yes,S003\r";

    [Fact]
    public void IdentificationReplyGivesSystemResponse()
    {
        // pH_Response is listed first but rejects the identification reply, so System_Response
        // reads it; the reply ends with "\r\n>".
        DevResponse r = Parse("Dual-Channel Star Benchtop,SN1001,1.02\r\n>", new pH_Response(), new System_Response());

        Assert.IsType<DevResponse_System>(r);
        Assert.Equal(15, r.getId());
        Assert.Equal("SN1001", Value(r, "Meter S.no"));
        Assert.Equal("1.02", Value(r, "S/W Rev."));
    }

    [Fact]
    public void PhCalibrationReportWithTwoPointsGivesItsGroups()
    {
        // After the ID and date, each point has nine fields, then come the percent, mV and pH-read
        // pairs. Two points are 18 fields.
        string report = Header + "1,PH,E01,ATC,Auto,CAL01,13-12-2026,"
            + "1,4.01,pH,171.2,mV,25.0,C,30,s,2,7.00,pH,-2.1,mV,25.0,C,35,s,"
            + "98.5,%,-2.1,mV,7.00,pH\r";

        var r = Assert.IsType<DevStdResponse_pH>(Parse(report, new pH_Response(), new pH_Std_Response()));

        Assert.Equal("CAL01", Value(r, "Calibration Id"));
        List<RowData> points = r.getRow_DataLst();
        Assert.Equal(2, points.Count);
        Assert.Equal(new[] { "1", "4.01", "pH", "171.2", "mV", "25.0", "C", "30", "s" }, points[0].colValueLst);
        Assert.Equal("7.00", points[1].colValueLst[1]);
        Assert.Equal("98.5", Assert.Single(r.getRow_PercentLst()).colValueLst[0]);
        Assert.Equal("-2.1", Assert.Single(r.getRow_mVLst()).colValueLst[0]);
        Assert.Equal("7.00", Assert.Single(r.getRow_pHReadLst()).colValueLst[0]);
    }

    [Fact]
    public void NineteenFieldLineHasBlankCalibrationDateWithAutoAndSampleIdMovedRight()
    {
        // This line has 19 fields. The row is padded to 20 with a blank Calibration Date, so "Yes"
        // and "S001" move to Auto and Sample ID.
        DevResponse r = Parse(Header + "1,PH,E01,ATC,Auto,7.01,pH,-2.3,mV,25.0,C,,,Pass,Yes,S001\r", new pH_Response());

        Assert.Equal(20, r.getRow().colValueLst.Count);
        Assert.Equal("Pass", Value(r, "Calibration"));
        Assert.Equal("", Value(r, "Calibration Date"));
        Assert.Equal("Yes", Value(r, "Auto"));
        Assert.Equal("S001", Value(r, "Sample ID(method)"));
    }

    [Fact]
    public void OxygenLineWithoutSaturationIsPadded()
    {
        // This oxygen line has 18 fields and is read by pH_Response; the two missing saturation
        // fields are padded blank to make 20.
        DevResponse r = Parse(Header + "2,OXYGEN,E02,ATC,Auto,8.20,mg/L,-20.1,mV,25.0,C,Pass,01-12-2026,Yes,S002\r", new pH_Response());

        Assert.IsType<DevResponse_pH>(r);
        Assert.Equal(20, r.getRow().colValueLst.Count);
        Assert.Equal("", Value(r, "Sat. Value"));
        Assert.Equal("", Value(r, "Sat. Unit"));
        Assert.Equal("Pass", Value(r, "Calibration"));
        Assert.Equal("S002", Value(r, "Sample ID(method)"));
    }

    [Fact]
    public void OrpLineIsReadByWhicheverParserComesFirst()
    {
        // Both parsers accept this line, so list order alone decides the response type.
        Assert.IsType<DevResponse_ORP>(Parse(OrpLine, new ORP_Response(), new rmv_Response()));
        Assert.IsType<DevResponse_rmV>(Parse(OrpLine, new rmv_Response(), new ORP_Response()));
    }

    [Fact]
    public void IseReportKeepsItsGroupCountsAndTrailingReading()
    {
        // ISE points have seven fields with no time pair, followed by the mV/dec pair, the mV pair
        // and a bare trailing reading.
        string report = Header + "2,FLUORIDE,E04,ATC,Auto,CAL02,13-12-2026,"
            + "1,1.00,ppm,120.5,mV,25.0,C,2,10.0,ppm,62.3,mV,25.0,C,-58.2,mV/dec,0.5,mV,5.00\r";

        var r = Assert.IsType<DevStdResponse_ISE>(Parse(report, new ISE_Response(), new ISE_Std_Response()));

        Assert.Equal(2, r.getRow_DataLst().Count);
        Assert.Equal("10.0", r.getRow_DataLst()[1].colValueLst[1]);
        Assert.Equal("-58.2", Assert.Single(r.getRow_mVDecLst()).colValueLst[0]);
        Assert.Single(r.getRow_mVLst());
        Assert.Equal("5.00", r.iseReading);
    }

    [Fact]
    public void IseReportInFahrenheitKeepsItsCalibrationPoints()
    {
        // Without the trailing mV pair and reading, both points are still found, and "F" is
        // accepted as the temperature unit.
        string report = Header + "2,FLUORIDE,E04,ATC,Auto,CAL02,13-12-2026,"
            + "1,1.00,ppm,120.5,mV,77.0,F,2,10.0,ppm,62.3,mV,77.0,F,-58.2,mV/dec\r";

        var r = Assert.IsType<DevStdResponse_ISE>(Parse(report, new ISE_Std_Response()));

        Assert.Equal(2, r.getRow_DataLst().Count);
        Assert.Equal("F", r.getRow_DataLst()[1].colValueLst[6]);
    }

    [Fact]
    public void OrpReportIsReadByItsOwnParser()
    {
        string report = Header + "2,ORP,E03,ATC,Auto,CAL03,13-12-2026,1,220.5,RmV,230.1,mV,77.0,F,220.0,mV\r";

        // The ISE and rmV report parsers come first but reject an ORP report.
        DevResponse r = Parse(report, new ISE_Std_Response(), new rmV_Std_Response(), new ORP_Std_Response());

        Assert.IsType<DevCalResponse_ORP>(r);
        Assert.Equal("220.5", Value(r, "RmV Value"));
    }

    [Fact]
    public void CutShortReportsAreRejectedWithoutThrowing()
    {
        var ise = new ISE_Std_Response();
        // The report stops inside a point; RespMatches must return false rather than index past
        // the end.
        Assert.False(ise.RespMatches(ise.Tokenize(Header + "2,FLUORIDE,E04,ATC,Auto,CAL02,13-12-2026,1,1.00,ppm,120.5\r")));

        var ph = new pH_Std_Response();
        Assert.False(ph.RespMatches(ph.Tokenize(Header + "1,PH,E01,ATC,Auto,CAL01,13-12-2026,1,4.01,pH,171.2\r")));
    }

    [Theory]
    [InlineData("garbage\r")]
    [InlineData(Header + "1,PH,E01,ATC,Auto,CAL01,13-12-2026,1,4.01\r")]
    public void LineThatMatchesNothingOrIsCutShortGivesEmptyResponse(string reply)
    {
        DevResponse r = Parse(reply, new System_Response(), new pH_Response(), new mv_Response(),
            new rmv_Response(), new ORP_Response(), new ISE_Response(), new pH_Std_Response(),
            new ISE_Std_Response(), new rmV_Std_Response(), new ORP_Std_Response());

        // When nothing matches, the handler still gets a response, with id -1 rather than null.
        Assert.Equal(-1, r.getId());
    }
}
