/*
 * Parses a pH standard record: a ten-field header followed by groups of calibration points,
 * percentages, relative-millivolt entries and pH readings. RespMatches stores the header and
 * strips consumed tokens from the front of the array. It then passes the rest to pH_Cal_Data,
 * pH_Cal_Percent, Cal_Rel_mV and pH_Cal_pHRead in that order, each repeated while it matches;
 * tokens left after the last group are dropped. getCmdResponseObj then converts the header and
 * every collected entry into one response object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class pH_Std_Response : Response
    {
        /// <summary>
        /// These lists are filled by RespMatches and stay null until a call succeeds, so
        /// getCmdResponseObj needs a successful RespMatches first.
        /// </summary>
        public List<pH_Cal_Data> calDataLst;
        public List<pH_Cal_Percent> calPercentLst;
        public List<Cal_Rel_mV> calmVLst;
        public List<pH_Cal_pHRead> calpHReadLst;

        public pH_Std_Response()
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
            

            colTypeLst.Add(Datatypes.String); // Meter S.no
            colTypeLst.Add(Datatypes.String);  // S/W Rev.
            colTypeLst.Add(Datatypes.String); // Date Time
            colTypeLst.Add(Datatypes.String);   // Channel No
            colTypeLst.Add(Datatypes.String);  // Electrode Type
            colTypeLst.Add(Datatypes.String);  // Electrode Id
            colTypeLst.Add(Datatypes.String);  // Temp Input
            colTypeLst.Add(Datatypes.String);  // Method
            colTypeLst.Add(Datatypes.String);  // Calibration ID
            colTypeLst.Add(Datatypes.String);  // Calibration Date
            


            setRespId((int)DeviceResponseId.EnPH_STD_RESPONSE);

            setDelimTxt(",");
            setTermTxt("\r");

            setMatchCol(4);
            // rmV_Std_Response registers the same column and string. Matches tells the two apart
            // by index 12, which is "pH" here and "RmV" there.
            setMatchStr("PH");

        }

        private Boolean Matches(String[] tokens)
        {
            // A length above 18 keeps index 18 in range. Indexes 12 to 18 are the unit fields of
            // the first calibration point, which starts at index 10 after the header, so a record
            // without such a point directly after the header is rejected.
            if (tokens.Length > 18)
            {
                if (tokens[4] == "PH" && tokens[12] == "pH" && tokens[14] == "mV" && (tokens[16] == "C" || tokens[16] == "F") && tokens[18] == "s")
                {

                    return true;
                }
            }
            return false;
        }

         public override Boolean RespMatches(String[] tokens)
        {
             
             if (!base.RespMatches(tokens))
             {
                 return false;
             }
            
            if (tokens.Length >= colNameLst.Count)
            {
                if (Matches(tokens))
                    {
                        colValueLst = new List<string>();
                        int i = 0;
                        for (i = 0; i < colNameLst.Count; i++)
                        {
                            colValueLst.Add(tokens[i]);
                        }

                        // tokensUsed becomes 10 here, and the shift below moves the remaining
                        // tokens to the front. This first shift writes into the caller's array and
                        // overwrites its leading entries. Array.Resize then gives this method a
                        // new, shorter array for all later shifts.
                        tokensUsed = i;
                        int l = 0;
                        l = tokens.Length - tokensUsed;
                        for (int j = 0; j < l; j++)
                        {
                            tokens[j] = tokens[tokensUsed + j];
                        }
                        Array.Resize(ref tokens, l);

                        calDataLst = new List<pH_Cal_Data>();
                        calPercentLst = new List<pH_Cal_Percent>();
                        calmVLst = new List<Cal_Rel_mV>();
                        calpHReadLst = new List<pH_Cal_pHRead>();

                        
                        // Each loop stops at the first token group it does not recognise, and the
                        // next loop starts from there, so groups must appear in this order. For
                        // example, a percentage entry after a relative-mV entry is not collected.
                        // A fresh instance is made after each hit so every list item keeps its own
                        // values.
                        pH_Cal_Data calData = new pH_Cal_Data();
                        while (calData.RespMatches(tokens))
                        {
                            calDataLst.Add(calData);
                            tokensUsed = calData.getTokensUsed();
                            calData = new pH_Cal_Data();

                            l = tokens.Length - tokensUsed;
                            for (int j = 0; j < l; j++)
                            {
                                tokens[j] = tokens[tokensUsed + j];
                            }
                            Array.Resize(ref tokens, l);
                        }


                        pH_Cal_Percent calPerc = new pH_Cal_Percent();
                        while (calPerc.RespMatches(tokens))
                        {
                            calPercentLst.Add(calPerc);
                            tokensUsed = calPerc.getTokensUsed();
                            calPerc = new pH_Cal_Percent();

                            l = tokens.Length - tokensUsed;
                            for (int j = 0; j < l; j++)
                            {
                                tokens[j] = tokens[tokensUsed + j];
                            }
                            Array.Resize(ref tokens, l);
                        }


                        Cal_Rel_mV calmV = new Cal_Rel_mV();
                        while (calmV.RespMatches(tokens))
                        {
                            calmVLst.Add(calmV);
                            tokensUsed = calmV.getTokensUsed();
                            calmV = new Cal_Rel_mV();

                            l = tokens.Length - tokensUsed;
                            for (int j = 0; j < l; j++)
                            {
                                tokens[j] = tokens[tokensUsed + j];
                            }
                            Array.Resize(ref tokens, l);
                        }


                        // Example: 43 tokens made of the header (10), three points (27), then one
                        // percentage, one relative-mV entry and one pH reading of 2 each. The
                        // remainder shrinks from 33 to 6, 4, 2 and finally 0, and each loop ends
                        // on a length test.
                        pH_Cal_pHRead calpHRead = new pH_Cal_pHRead();
                        while (calpHRead.RespMatches(tokens))
                        {
                            calpHReadLst.Add(calpHRead);
                            tokensUsed = calpHRead.getTokensUsed();
                            calpHRead = new pH_Cal_pHRead();

                            l = tokens.Length - tokensUsed;
                            for (int j = 0; j < l; j++)
                            {
                                tokens[j] = tokens[tokensUsed + j];
                            }
                            Array.Resize(ref tokens, l);
                        }

                        // Any tokens still left at this point are not kept anywhere.
                        return true;
                    }
            }

                return false;
        }



        public override DevResponse getCmdResponseObj(String cmdStr)
        {
            DevStdResponse_pH resp = new DevStdResponse_pH();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());

            // These locals share names with the fields; the loops below read the parsed fields
            // through this.
            List<DevResponse> calDataLst = new List<DevResponse>();
            List<DevResponse> calPercentLst = new List<DevResponse>();
            List<DevResponse> calmVLst = new List<DevResponse>();
            List<DevResponse> calpHReadLst = new List<DevResponse>();

            for (int i = 0; i < this.calDataLst.Count; i++)
            {
                calDataLst.Add(this.calDataLst[i].getCmdResponseObj(cmdStr));
            }

            for (int i = 0; i < this.calPercentLst.Count; i++)
            {
                calPercentLst.Add(this.calPercentLst[i].getCmdResponseObj(cmdStr));
            }

            for (int i = 0; i < this.calmVLst.Count; i++)
            {
                calmVLst.Add(this.calmVLst[i].getCmdResponseObj(cmdStr));
            }

            for (int i = 0; i < this.calpHReadLst.Count; i++)
            {
                calpHReadLst.Add(this.calpHReadLst[i].getCmdResponseObj(cmdStr));
            }

            // Every converted entry carries the same command string as the header response.
            resp.setCalData(calDataLst, calPercentLst, calmVLst, calpHReadLst);

            return resp;

        }
    }
}
