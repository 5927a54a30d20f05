/*
 * Parses a comma-delimited, carriage-return-terminated fluoride reading line of twenty fields into
 * a single row of typed columns. RespMatches first requires the base-class check to pass, then
 * checks the unit fields at fixed positions. A line that is one field short is accepted by
 * inserting an empty field. getCmdResponseObj wraps the stored row in a response object together
 * with the command string.
 */
using System;
using System.Collections.Generic;
using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class ISE_Response : Response
    {
        public ISE_Response()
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
            colNameLst.Add("ISE Value");
            colNameLst.Add("ISE Unit");
            colNameLst.Add("mV Value");
            colNameLst.Add("mV Unit");
            colNameLst.Add("Temp Value");
            colNameLst.Add("Temp Unit");
            colNameLst.Add("Sat. Value");
            colNameLst.Add("Sat. Unit");
            colNameLst.Add("Calibration");
            colNameLst.Add("Calibration Date");
            colNameLst.Add("Auto");
            colNameLst.Add("Sample ID(method)");

            colTypeLst.Add(Datatypes.String); // Meter S.no
            colTypeLst.Add(Datatypes.String);  // S/W Rev.
            colTypeLst.Add(Datatypes.String); // Date Time
            colTypeLst.Add(Datatypes.String);   // Channel No
            colTypeLst.Add(Datatypes.String);  // Electrode Type
            colTypeLst.Add(Datatypes.String);  // Electrode Id
            colTypeLst.Add(Datatypes.String);  // Temp Input
            colTypeLst.Add(Datatypes.String);  // Method
            colTypeLst.Add(Datatypes.Floating);  // ISE Value
            colTypeLst.Add(Datatypes.String);  // ISE Unit
            colTypeLst.Add(Datatypes.Floating);  // mV Value
            colTypeLst.Add(Datatypes.String);  // mV Unit
            colTypeLst.Add(Datatypes.Floating);  // Temp Value
            colTypeLst.Add(Datatypes.String);  // Temp Unit
            colTypeLst.Add(Datatypes.Floating);  // Sat Value
            colTypeLst.Add(Datatypes.String);  // Sat Unit
            colTypeLst.Add(Datatypes.String);  // Calibration 
            colTypeLst.Add(Datatypes.String);  // Calibration Date
            colTypeLst.Add(Datatypes.String);  // Auto
            colTypeLst.Add(Datatypes.String);  // Sample ID(method)

            setRespId((int)DeviceResponseId.EnISE_RESPONSE);

            setDelimTxt(",");
            setTermTxt("\r");

            setMatchCol(4);
            setMatchStr("FLUORIDE");

        }

        private Boolean Matches(String[] tokens)
        {
            // Only 20 or 19 tokens are accepted; either length keeps index 15, the highest one
            // read below, in range.
            if ((tokens.Length == colNameLst.Count || tokens.Length == colNameLst.Count - 1))
            {
                // Index 9 is the ISE unit, 11 the mV unit, 13 the temperature unit and 15 the
                // saturation unit, matching the column order set in the constructor.
                if (tokens[9] == "ppm" || tokens[9] == "mg/L" || tokens[9] == "M" || tokens[9] == "%" || tokens[9] == "")
                {
                    if(tokens[11] == "mV")
                    {
                        if (tokens[13] == "C" || tokens[13] == "F")
                        {
                            if (tokens[15] == "mV/dec" || tokens[15] == "%")
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;

        }
       
         public override Boolean RespMatches(String[] tokens)
        {
            // The base-class check runs first; if it fails, the field checks are skipped and
            // nothing is stored.
            if(!base.RespMatches(tokens))
            {
                return false;
            }
                if (Matches(tokens))
                    {
                       // The whole token array is copied, so the row holds one value per token,
                       // and tokensUsed is not set in this method.
                       colValueLst  = new List<string>(tokens);

                       // With 19 tokens, the field at index 17 ("Calibration Date") is treated as
                       // missing: an empty slot is appended and the last two values shift right by
                       // one. Example: with l = 19, values 17 and 18 move to 18 and 19 and index
                       // 17 becomes "". That gives 20 values aligned with the 20 column names.
                       if(tokens.Length == colNameLst.Count - 1)
                       {
                           int l = tokens.Length;
                           colValueLst.Add("");
                           colValueLst[l] = colValueLst[l - 1];
                           colValueLst[l - 1] = colValueLst[l - 2];
                           colValueLst[l - 2] = "";

                       }
                        
                        return true;
                    }
               
                return false;
        }


        public override DevResponse getCmdResponseObj(String cmdStr)
        {
            DevResponse_ISE resp = new DevResponse_ISE();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }


       
    }
}
