/*
 * Turns a raw device buffer into a response object by testing it against the transaction's
 * expected responses, then passes the result to the transaction's packet callback.
 */
using System;
using Library.DataConfig;

namespace Library.Parser
{
    public class DataParser
    {
        public void Parse(byte[] buffer, UI.DevData.TransProcess transProc)
        {
            UI.DevData.DevResponse devResponse = this.ParseBuffer(buffer, transProc.tr);
            // The callback runs even when nothing matched, and then it receives a default
            // DevResponse.
            transProc.pktCallback(devResponse);
        }

        private UI.DevData.DevResponse ParseBuffer(byte[] buffer, Transaction tr)
        {
            UI.DevData.DevResponse devResponse = new UI.DevData.DevResponse();
            string bufferStr = null;
            try
            {
                var respLst = tr.getRespLst();
                bufferStr = System.Text.Encoding.Default.GetString(buffer);
                for (int i = 0; i < respLst.Count; i++)
                {
                    var resp = respLst[i];
                    var bufferField = resp.Tokenize(bufferStr);
                    // Candidates are tried in list order, so the first match wins and the loop
                    // stops.
                    if (resp.RespMatches(bufferField))
                    {
                        devResponse = resp.getCmdResponseObj(tr.getCommand().getCmdTxt());
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return devResponse;
        }
    }
}
