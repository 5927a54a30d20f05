/*
 * Recognises a two-token slope entry (a value followed by the unit "mV/dec") at the front of a
 * token array and stores it as one row. ISE_Std_Response calls RespMatches repeatedly on the
 * tokens left after the calibration points and advances by getTokensUsed after each hit. It later
 * converts each stored instance with getCmdResponseObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class ISE_mV_Dec : Response
    {
        public ISE_mV_Dec()
        {

            colNameLst = new List<String>();
            colTypeLst = new List<Datatypes>();
            colValueLst = new List<string>();

            colNameLst.Add("mv Dec");
            colNameLst.Add("Unit");
            

            
            colTypeLst.Add(Datatypes.Floating); // mV Dec
            colTypeLst.Add(Datatypes.String);  // Unit
            
            
            setRespId((int)DeviceResponseId.EnISE_MVDEC_STD_RESPONSE);

            setMatchCol(1);
            setMatchStr("mV/dec");

        }

        private Boolean Matches(String[] tokens)
        {
            // At least two tokens are needed, checked before tokens[1] is read. The unit must be
            // exactly "mV/dec", so a plain "mV" entry is left for Cal_Rel_mV.
            if (tokens.Length >= (colNameLst.Count) && tokens[1] == "mV/dec")
            {                    
                    return true;
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {
                if (Matches(tokens))
                    {
                        // Example: {"58.1","mV/dec","12.0","mV"} stores {"58.1","mV/dec"} and sets
                        // tokensUsed to 2.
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
            DevResponse_ISECalmVDec resp = new DevResponse_ISECalmVDec();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }
    }
}
