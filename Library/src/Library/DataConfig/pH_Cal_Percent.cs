/*
 * Recognises a two-token percentage entry (a value followed by "%") at the front of a token array
 * and stores it as one row. pH_Std_Response calls RespMatches repeatedly on the tokens left after
 * the calibration points and advances by getTokensUsed after each hit. It later converts each
 * stored instance with getCmdResponseObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class pH_Cal_Percent : Response
    {
        public pH_Cal_Percent()
        {

            colNameLst = new List<String>();
            colTypeLst = new List<Datatypes>();
            colValueLst = new List<string>();

            colNameLst.Add("Percent");
            colNameLst.Add("Unit");



            colTypeLst.Add(Datatypes.Floating); // Percent
            colTypeLst.Add(Datatypes.String);  // Unit



            setRespId((int)DeviceResponseId.EnPH_PERCENT_STD_RESPONSE);

            setMatchCol(1);
            setMatchStr("%");

        }

        private Boolean Matches(String[] tokens)
        {
            // At least two tokens are needed, checked before tokens[1] is read, so an empty or
            // one-token array gives false.
            if (tokens.Length >= (colNameLst.Count) && tokens[1] == "%")
            {
                    return true;
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {
                if (Matches(tokens))
                    {
                        // Example: {"98.5","%","-2.0","mV"} stores {"98.5","%"} and sets
                        // tokensUsed to 2, leaving the relative-mV entry for the next parser.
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
            DevResponse_pHCalPercent resp = new DevResponse_pHCalPercent();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }
    }
}
