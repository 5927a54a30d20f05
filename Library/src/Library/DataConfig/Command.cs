/*
 * Serializable holder for one command's text, delimiter, terminator and parameter list, reached
 * only through get/set pairs. setParamLst keeps the list it is given and getParamLst hands back
 * that same list, so a caller's later edits to it show through.
 */
using System;
using System.Collections.Generic;

namespace Library.DataConfig
{
	[Serializable]
    public class Command
    {
        private string cmdTxt;
        private string delimTxt;
        private string termTxt;

        /// <summary>
        /// Null until setParamLst is called.
        /// </summary>
        private List<string> paramLst;

        public String getCmdTxt() {
            return cmdTxt;
        }

        public String getDelimTxt() {
            return delimTxt;
        }

        public String getTermTxt() {
            return termTxt;
        }

        public List<String> getParamLst() {
            return paramLst;
        }

        public void setCmdTxt(String cmdTxt) {
            this.cmdTxt = cmdTxt;
        }

        public void setDelimTxt(String delimTxt) {
            this.delimTxt = delimTxt;

        }

        public void setTermTxt(String termTxt) {
            this.termTxt = termTxt;
        }

        public void setParamLst(List<String> paramLst) {
            this.paramLst = paramLst;
        }
    }
}
