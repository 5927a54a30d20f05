/*
 * Parses an ORP calibration record of nineteen comma-delimited fields into one row. The row holds
 * a ten-field header, then a calibration number, relative millivolts, millivolts, temperature and
 * a calibration reading, each value with its unit. RespMatches requires the base-class check
 * first, then checks the electrode type and unit fields at fixed positions and keeps the first
 * nineteen tokens. getCmdResponseObj wraps that row with the command string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class ORP_Std_Response : Response
    {

        public ORP_Std_Response()
        {

            colNameLst = new List<String>();
            colTypeLst = new List<Datatypes>();
            
            colNameLst.Add("Meter S.no");
            colNameLst.Add("S/W Rev.");
            colNameLst.Add("Date Time");
            colNameLst.Add("Channel No");
            colNameLst.Add("Electrode Type");
            colNameLst.Add("Electrode Id");
            colNameLst.Add("Temp Input");
            colNameLst.Add("Method");
            colNameLst.Add("Calibration Id");
            colNameLst.Add("Calibration date");
            colNameLst.Add("Cal No");
            colNameLst.Add("RmV Value");
            colNameLst.Add("RmV Unit");
            colNameLst.Add("mV Value");
            colNameLst.Add("mV Unit");
            colNameLst.Add("Temperature Value");
            colNameLst.Add("Temperature Unit");
            colNameLst.Add("Cal Reading");
            colNameLst.Add("Cal Reading Unit ");


            colTypeLst.Add(Datatypes.String); // Meter S.no
            colTypeLst.Add(Datatypes.String);  // S/W Rev.
            colTypeLst.Add(Datatypes.String); // Date Time
            colTypeLst.Add(Datatypes.String);   // Channel No
            colTypeLst.Add(Datatypes.String);  // Electrode Type
            colTypeLst.Add(Datatypes.String);  // Electrode Id
            colTypeLst.Add(Datatypes.String);  // Temp Input
            colTypeLst.Add(Datatypes.String);  // Method
            colTypeLst.Add(Datatypes.String);  // Calibration Id
            colTypeLst.Add(Datatypes.String);  // Calibration Date
            colTypeLst.Add(Datatypes.Integer);  // Cal No
            colTypeLst.Add(Datatypes.Floating);  // RmV Value
            colTypeLst.Add(Datatypes.String);  // RmV Unit
            colTypeLst.Add(Datatypes.Floating);  // mV Value
            colTypeLst.Add(Datatypes.String);  // mV Unit
            colTypeLst.Add(Datatypes.Floating);  // Temperature Value
            colTypeLst.Add(Datatypes.String);  // Temperature Unit
            colTypeLst.Add(Datatypes.Floating);  // Cal Reading
            colTypeLst.Add(Datatypes.String);  // Cal Reading Unit


            setRespId((int)DeviceResponseId.EnORP_STD_RESPONSE);

            setDelimTxt(",");
            setTermTxt("\r");

            setMatchCol(4);
            setMatchStr("ORP");

        }

        private Boolean Matches(String[] tokens)
        {
            // At least 19 tokens are needed, which also keeps index 16 in range; extra tokens are
            // allowed and left unused.
            if (tokens.Length >= (colNameLst.Count))
            {
                // Index 4 is the electrode type, 12 the relative-mV unit, 14 the mV unit and 16
                // the temperature unit, following the constructor's column order. rmV_Std_Response
                // uses the same positions but expects "PH" at index 4.
                if (tokens[4] == "ORP" && tokens[12] == "RmV" && tokens[14] == "mV" && (tokens[16] == "C" || tokens[16] == "F"))
                {
                    return true;
                }
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {
            // If the base-class check fails, the field checks and the copy are skipped and
            // colValueLst is left unchanged.
            if (!base.RespMatches(tokens))
            {
                return false;
            }
            if (Matches(tokens))
            {
                    colValueLst = new List<string>();
                        int i = 0;
                        for (i = 0; i < colNameLst.Count; i++)
                        {
                            colValueLst.Add(tokens[i]);
                        }

                        // Example: a 21-token line stores tokens 0 to 18 and sets tokensUsed to
                        // 19; tokens 19 and 20 are not read.
                        tokensUsed = i;
                        
                        return true;
                    
            }
            return false;
        }



        public override DevResponse getCmdResponseObj(String cmdStr)
        {
            DevCalResponse_ORP resp = new DevCalResponse_ORP();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());

            return resp;

        }
    }
}
