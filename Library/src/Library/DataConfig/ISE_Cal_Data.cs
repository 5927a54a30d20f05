/*
 * Recognises one seven-token calibration point: a number, a buffer value with its concentration
 * unit, a millivolt value with "mV", and a temperature with "C" or "F". ISE_Std_Response calls
 * RespMatches in a loop on the tokens after its header and advances by getTokensUsed after each
 * hit. It later converts each stored instance with getCmdResponseObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class ISE_Cal_Data : Response
    {
        public ISE_Cal_Data()
        {

            colNameLst = new List<String>();
            colTypeLst = new List<Datatypes>();
            colValueLst = new List<string>();

            colNameLst.Add("Calibration number");
            colNameLst.Add("Buffer value");
            colNameLst.Add("Buffer unit");
            colNameLst.Add("mV Value");
            colNameLst.Add("mv Unit");
            colNameLst.Add("Temperature Value");
            colNameLst.Add("Temperature Unit");



            colTypeLst.Add(Datatypes.Integer); // Calibration number
            colTypeLst.Add(Datatypes.Floating);  // Buffer  value
            colTypeLst.Add(Datatypes.String);  // Buffer Unit
            colTypeLst.Add(Datatypes.Floating); // mV Value
            colTypeLst.Add(Datatypes.String);   // mV Unit
            colTypeLst.Add(Datatypes.Floating);  // Temperature Value
            colTypeLst.Add(Datatypes.String);  // Temperature Unit



            setRespId((int)DeviceResponseId.EnISE_DATA_STD_RESPONSE);

            setMatchCol(2);
            setMatchStr("ppm");

        }

        private Boolean Matches(String[] tokens)
        {
            // The length check guards the reads of indexes 2, 4 and 6, so anything shorter than
            // seven tokens, including an empty array, is rejected.
            if (tokens.Length >= (colNameLst.Count))
            {
                // An empty unit string is accepted alongside the listed units, so a blank unit
                // field still counts as a calibration point.
                if (tokens[2] == "ppm" || tokens[2] == "mg/L" || tokens[2] == "M" || tokens[2] == "%" || tokens[2] == "")
                {
                    if (tokens[4] == "mV" && (tokens[6] == "C" || tokens[6] == "F"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {

                if (Matches(tokens))
                    {
                        // Example: {"1","10.0","ppm","-45.2","mV","25.0","C","..."} keeps the
                        // first seven tokens and sets tokensUsed to 7; later tokens are left for
                        // the next match.
                        colValueLst = new List<string>();
                        int i = 0;
                        for (i = 0; i < colNameLst.Count; i++)
                        {
                            colValueLst.Add(tokens[i]);
                        }

                        tokensUsed = i;
                        return true;
                    }
                

                return false;
        }

        public override DevResponse getCmdResponseObj(String cmdStr)
        {
            DevResponse_ISECalData resp = new DevResponse_ISECalData();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }
    }
}
