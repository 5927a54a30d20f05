/*
 * Recognises one nine-token pH calibration point: a number, a buffer value with "pH", a millivolt
 * value with "mV", a temperature with "C" or "F", and a time with "s". pH_Std_Response calls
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
    public class pH_Cal_Data : Response
    {
        public pH_Cal_Data()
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
            colNameLst.Add("Time");
            colNameLst.Add("Time Unit");
            

            
            colTypeLst.Add(Datatypes.Integer); // Calibration number
            colTypeLst.Add(Datatypes.Floating);  // Buffer  value
            colTypeLst.Add(Datatypes.String);  // Buffer Unit
            colTypeLst.Add(Datatypes.Floating); // mV Value
            colTypeLst.Add(Datatypes.String);   // mV Unit
            colTypeLst.Add(Datatypes.Floating);  // Temperature Value
            colTypeLst.Add(Datatypes.String);  // Temperature Unit
            colTypeLst.Add(Datatypes.Floating);  // Time Value
            colTypeLst.Add(Datatypes.String);  // Time Unit



            setRespId((int)DeviceResponseId.EnPH_DATA_STD_RESPONSE);

            setMatchCol(2);
            setMatchStr("pH");

        }

        private Boolean Matches(String[] tokens)
        {
            // The length test runs before any index is read, so fewer than nine tokens, including
            // none, gives false. The unit at index 2 must be exactly "pH".
            if (tokens.Length >= (colNameLst.Count) && tokens[2] == "pH")
            {
                // Indexes 4, 6 and 8 hold the mV, temperature and time units; the values between
                // them are not checked.
                if (tokens[4] == "mV" && (tokens[6] == "C" || tokens[6] == "F") && tokens[8] == "s")
                {
                    return true;
                }
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {

                if (Matches(tokens))
                    {
                        // Example: {"1","7.00","pH","-3.1","mV","25.0","C","30","s"} stores all
                        // nine tokens and sets tokensUsed to 9.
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
            DevResponse_pHCalData resp = new DevResponse_pHCalData();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }
    }
}
