/*
 * Recognises a two-token pH reading (a value followed by "pH") at the front of a token array and
 * stores it as one row. pH_Std_Response tries it last, after the calibration points, percentages
 * and relative-mV entries, and advances by getTokensUsed after each hit. It later converts each
 * stored instance with getCmdResponseObj.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class pH_Cal_pHRead : Response
    {
        public pH_Cal_pHRead()
        {

            colNameLst = new List<String>();
            colTypeLst = new List<Datatypes>();
            colValueLst = new List<string>();

            colNameLst.Add("pH Value");
            colNameLst.Add("Unit");



            colTypeLst.Add(Datatypes.Floating); // pH Value
            colTypeLst.Add(Datatypes.String);  // Unit


            setRespId((int)DeviceResponseId.En_PH_READ_STD_RESPONSE);

            setMatchCol(1);
            setMatchStr("pH");

        }

        private Boolean Matches(String[] tokens)
        {
            // Index 1 must be exactly "pH". A nine-token calibration point has its "pH" at index
            // 2, so it does not match here, and fewer than two tokens gives false.
            if (tokens.Length >= (colNameLst.Count) && tokens[1] == "pH")
            {
                    return true;
            }
            return false;
        }

        public override Boolean RespMatches(String[] tokens)
        {
                if (Matches(tokens))
                    {
                        // Example: {"7.01","pH"} stores both tokens and sets tokensUsed to 2,
                        // leaving an empty remainder.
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
            DevResponse_pHCalRead resp = new DevResponse_pHCalRead();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
            return resp;
        }
    }
}
