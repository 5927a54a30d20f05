/*
 * Recognises a two-token relative-millivolt entry (a value followed by the unit "mV") at the front
 * of a token array and stores it as one row. Both ISE_Std_Response and pH_Std_Response call
 * RespMatches repeatedly on their remaining tokens and advance by getTokensUsed after each hit.
 * They later call getCmdResponseObj to turn each captured row into a response object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UI.DevData;

namespace Library.DataConfig
{
   [Serializable()]
    public class Cal_Rel_mV : Response
    {
        public Cal_Rel_mV()
        {

            colNameLst = new List<String>();
            colTypeLst = new List<Datatypes>();
            colValueLst = new List<string>();

            colNameLst.Add("Relative mV");
            colNameLst.Add("Unit");

            colTypeLst.Add(Datatypes.Floating); // Relative mV
            colTypeLst.Add(Datatypes.String);  // Unit
            setRespId((int)DeviceResponseId.En_MV_STD_RESPONSE);

            setMatchCol(1);
            setMatchStr("mV");

        }

        private Boolean Matches(String[] tokens)
        {
            // At least two tokens are needed. The length test comes first, so tokens[1] is never
            // read out of range, and an empty array gives false.
            if (tokens.Length >= (colNameLst.Count) && tokens[1] == "mV")
            {
                    return true;
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {
                if (Matches(tokens))
                    {
                        // Example: {"-12.5","mV","7.00","pH"} stores {"-12.5","mV"} and sets
                        // tokensUsed to 2, leaving the rest for the caller.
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
            DevResponse_Cal_mV resp = new DevResponse_Cal_mV();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }
    }
}
