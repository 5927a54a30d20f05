/*
 * Parses a fluoride standard record: a ten-field header followed by a variable number of
 * calibration points, slope entries, relative-millivolt entries and a final reading. RespMatches
 * stores the header, strips consumed tokens from the front of the array, and hands the rest in
 * turn to ISE_Cal_Data, ISE_mV_Dec and Cal_Rel_mV. Each of these is repeated while it keeps
 * matching, and the first leftover token becomes iseReading. getCmdResponseObj then converts the
 * header and every collected entry into one response object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.DevData;

namespace Library.DataConfig
{
    [Serializable()]
    public class ISE_Std_Response : Response
    {
        /// <summary>
        /// These lists are filled by RespMatches in token order and stay null until RespMatches
        /// succeeds, so getCmdResponseObj must not be called before that.
        /// </summary>
        public List<ISE_Cal_Data> calDataLst;
        public List<ISE_mV_Dec> calmVDecLst;
        public List<Cal_Rel_mV> calmVLst;
        /// <summary>
        /// Set only when a token remains after all three entry loops; otherwise it keeps its
        /// previous value, which is null on a new instance.
        /// </summary>
        public String iseReading;
        

        public ISE_Std_Response()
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
            


            setRespId((int)DeviceResponseId.EnISE_STD_RESPONSE);

            setDelimTxt(",");
            setTermTxt("\r");

            setMatchCol(4);
            setMatchStr("FLUORIDE");

        }

        private Boolean Matches(String[] tokens)
        {
            // A length above 16 keeps index 16 in range. Indexes 12, 14 and 16 are the unit fields
            // of the first calibration point, which starts at index 10 right after the header. A
            // record is therefore accepted only if such a point follows the header directly.
            if (tokens.Length > 16)
            {
                if (tokens[4] == "FLUORIDE")
                {
                    if (tokens[12] == "ppm" || tokens[12] == "mg/L" || tokens[12] == "M" || tokens[12] == "%" || tokens[12] == "")
                    {
                        if (tokens[14] == "mV" && (tokens[16] == "C" || tokens[16] == "F"))
                        {
                            return true;
                        }
                    }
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
            if (Matches(tokens))
            {
                    colValueLst = new List<string>();
                        int i = 0;
                        // Copies the ten header fields; tokensUsed becomes 10.
                        for (i = 0; i < colNameLst.Count; i++)
                        {
                            colValueLst.Add(tokens[i]);
                        }

                        tokensUsed = i;
                        int l = 0;
                        l = tokens.Length - tokensUsed;
                        // Shifts the unconsumed tokens to the front. This first shift writes into
                        // the caller's array and overwrites its leading entries. Array.Resize then
                        // gives this method a new, shorter array, so later shifts touch only that
                        // copy.
                        for (int j = 0; j < l; j++)
                        {
                            tokens[j] = tokens[tokensUsed + j];
                        }
                        Array.Resize(ref tokens, l);


                        calDataLst = new List<ISE_Cal_Data>();
                        calmVDecLst = new List<ISE_mV_Dec>();
                        calmVLst = new List<Cal_Rel_mV>();

                        
                        // The loops run in a fixed order and each stops at its first non-match.
                        // Points must therefore come first, then mV/dec entries, then relative-mV
                        // entries; an mV/dec entry placed after a relative-mV entry is not
                        // collected. A fresh instance is made after each hit so every list item
                        // keeps its own values.
                        ISE_Cal_Data calData = new ISE_Cal_Data();
                        while (calData.RespMatches(tokens))
                        {
                            calDataLst.Add(calData);
                            tokensUsed = calData.getTokensUsed();
                            calData = new ISE_Cal_Data();

                            l = tokens.Length - tokensUsed;
                            for (int j = 0; j < l; j++)
                            {
                                tokens[j] = tokens[tokensUsed + j];
                            }
                            Array.Resize(ref tokens, l);
                        }


                        ISE_mV_Dec calmVDec = new ISE_mV_Dec();
                        while (calmVDec.RespMatches(tokens))
                        {
                            calmVDecLst.Add(calmVDec);
                            tokensUsed = calmVDec.getTokensUsed();
                            calmVDec = new ISE_mV_Dec();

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


                        // Example: 29 tokens made of the header (10), two points (14), one mV/dec
                        // entry (2), one relative-mV entry (2) and one reading. After the header
                        // 19 remain, then 5, 3 and 1, and that last token becomes iseReading.
                        if (tokens.Length >= 1)
                        {
                            iseReading = tokens[0];
                        }


                        return true;
                    
            }
            return false;
        }


        public override DevResponse getCmdResponseObj(String cmdStr)
        {
            DevStdResponse_ISE resp = new DevStdResponse_ISE();
            resp.setCmdStr(cmdStr);
            resp.setRow(getColTypeLst(), getColNameLst(), getColValueLst());

            // These locals share names with the fields; the loops below read the parsed fields
            // through this.
            List<DevResponse> calDataLst = new List<DevResponse>();
            List<DevResponse> calmVDecLst = new List<DevResponse>();
            List<DevResponse> calmVLst = new List<DevResponse>();
            

            for (int i = 0; i < this.calDataLst.Count; i++)
            {
                calDataLst.Add(this.calDataLst[i].getCmdResponseObj(cmdStr));
            }

            for (int i = 0; i < this.calmVDecLst.Count; i++)
            {
                calmVDecLst.Add(this.calmVDecLst[i].getCmdResponseObj(cmdStr));
            }

            for (int i = 0; i < this.calmVLst.Count; i++)
            {
                calmVLst.Add(this.calmVLst[i].getCmdResponseObj(cmdStr));
            }

            

            resp.setCalData(calDataLst, calmVDecLst, calmVLst,iseReading);

            return resp;

        }
    }
}
