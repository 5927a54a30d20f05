/*
 * Parsers that turn one text line from a meter into a named, typed row. Each subclass fixes its
 * column names and types, delimiter, terminator and response id in its constructor. A caller
 * splits a line with Tokenize and asks RespMatches whether the tokens fit that subclass's layout;
 * on success RespMatches also stores them as the column values. The caller then calls
 * getCmdResponseObj, which wraps names, types and values in the DevResponse subclass with the same
 * id. The values live on the parser instance, so getCmdResponseObj reflects the last successful
 * match on that same instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UI.DevData;


namespace Library.DataConfig
{
	[Serializable]
	public class Response
	{

		/// <summary>
		/// Set by each subclass constructor and stays 0 on a plain Response.
		/// </summary>
		protected int respId;
	
		protected List<string> colNameLst;
		protected List<Datatypes> colTypeLst;
		protected List<string> colValueLst;
		/// <summary>
		/// Tokenize and the trims treat delimTxt and termTxt as sets of single characters, not as
		/// whole sequences. A delimiter of comma, CR and LF therefore splits on any one of those
		/// characters.
		/// </summary>
		protected string delimTxt = ",";
		protected string termTxt = "\n";
		protected string delimBrkTxt = "";
		protected int matchCol = -1;
		protected string matchStr = "";
		protected int tokensUsed = 0;
		/// <summary>
		/// Never read or changed by these parsers.
		/// </summary>
		protected string modIdnTxt = "ORDS12";

		public int getRespId() {
			return respId;
		}

		public List<string> getColNameLst() {
			return colNameLst;
		}

		public List<Datatypes> getColTypeLst() {
			return colTypeLst;
		}

		public List<String> getColValueLst() {
			return colValueLst;
		}

		public string getDelimTxt() {
			return delimTxt;
		}

		public string getTermTxt() {
			return termTxt;
		}

		public int getMatchCol() {
			return matchCol;
		}

		public string getMatchStr() {
			return matchStr;
		}

		public string getDelimBrkTxt() {
			return delimBrkTxt;
		}

		public int getTokensUsed() {
			return tokensUsed;
		}

		public void setRespId(int respId) {
			this.respId=respId;
		}

		public void setColNameLst(List<String> colNameLst) {
			this.colNameLst = colNameLst;
		}

		public void setColTypeLst(List<Datatypes> colTypeLst) {
			this.colTypeLst = colTypeLst;
		}

		public void setColValueLst(List<String> colValueLst) {
			this.colValueLst=colValueLst;
		}
		
		public void setDelimTxt(String delimTxt) {
			this.delimTxt =delimTxt;	
		}

		public void setTermTxt(String termTxt) {
			this.termTxt = termTxt;
		}

		public void setDelimBrkTxt(String delimBrkTxt) {
			this.delimBrkTxt = delimBrkTxt;
		}

		public void setMatchCol(int matchCol) {
			this.matchCol = matchCol;
		}

		public void setMatchStr(String matchStr) {
			this.matchStr = matchStr;
		}

		/// <summary>
		/// Trims any run of terminator characters from the end, splits on every delimiter
		/// character, then strips whitespace from each token. Adjacent delimiters yield empty
		/// tokens that still count toward the length. For example, with the system parser's
		/// settings, A followed by comma, CR, LF and then B gives four tokens: A, two empty strings
		/// and B. A null line throws.
		/// </summary>
		public virtual string[] Tokenize(String str)
		{
			char[] chr = termTxt.ToCharArray();
			str= str.TrimEnd(chr);
			
			string[] tokens = str.Split(delimTxt.ToCharArray());
			for (int i=0;i<tokens.Length;i++) {
				tokens[i] =tokens[i].TrimStart();
				tokens[i] = tokens[i].TrimEnd();
			}
			return tokens;
		}

		/// <summary>
		/// Split always returns at least one element, so this only rejects an empty array built
		/// some other way. The pH, mV, rmV and ORP parsers call it before their own tests.
		/// </summary>
		public virtual bool RespMatches(String[] tokens)
		{
			if (tokens.Length ==0) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// The plain Response builds no result and returns null.
		/// </summary>
		public virtual DevResponse getCmdResponseObj(String cmdStr) 
		{
			return null;
		}
		public Response()
		{
		}
	}

	[Serializable]
	public class System_Response : Response
	{
		/// <summary>
		/// Three column names but four type entries. Matching compares the token count with the
		/// three names, so the fourth type plays no part in it.
		/// </summary>
		public System_Response()
		{
			this.colNameLst = new List<String>();
			this.colTypeLst = new List<Datatypes>();
			
			this.colNameLst.Add("Meter Name");
			this.colNameLst.Add("Meter S.no");  
			this.colNameLst.Add("S/W Rev.");
			
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			
			// Ids must equal those set in the matching DevResponse subclass, for example
			// EnSYSTEM_RESPONSE for DevResponse_System.
			this.setRespId((int)DeviceResponseId.EnSYSTEM_RESPONSE);
			this.setDelimTxt(",\r\n");
			this.setTermTxt("\r\n>");
			this.setMatchCol(4);
			setMatchStr("");
		}
		/// <summary>
		/// Needs exactly three tokens, with the first, minus any terminator characters, equal to
		/// the fixed model string. The length test comes first, so an empty array returns false
		/// without indexing, which is why RespMatches here can skip the base check.
		/// </summary>
		private bool Matches(String[] tokens)
		{
			if ((tokens.Length == colNameLst.Count)
				&& (tokens[0].Trim(termTxt.ToCharArray()) == "Dual-Channel Star Benchtop"))
				return true;
			return false;
		}

		public override bool RespMatches(String[] tokens)
		{
			if (Matches(tokens))
			{
				// On a match the tokens are copied into a new list, so later changes to the
				// caller's array do not reach the stored values.
				this.colValueLst = new List<String>(tokens);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Passes this parser's current name, type and value lists, so it must follow a true
		/// RespMatches. On a fresh parser getColValueLst is still null.
		/// </summary>
		public override DevResponse getCmdResponseObj(String cmdStr) 
		{ 
			DevResponse_System dvRespObj = new DevResponse_System();
			dvRespObj.setCmdStr(cmdStr);
			dvRespObj.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
			return dvRespObj;
		}
	}
	[Serializable]
	public class pH_Response:Response
	{
		/// <summary>
		/// Twenty columns. Positions 14 and 15 hold Sat. Value and Sat. Unit and position 17 holds
		/// Calibration Date; these are the slots the padding in Matches and RespMatches fills with
		/// blanks.
		/// </summary>
		public pH_Response() 
		{
			this.colNameLst = new List<String>();
			this.colTypeLst = new List<Datatypes>();
			this.colNameLst.Add("Meter S.no");  
			this.colNameLst.Add("S/W Rev.");
			this.colNameLst.Add("Date Time");
			this.colNameLst.Add("Channel No");		
			this.colNameLst.Add("Electrode Type"); 
			this.colNameLst.Add("Electrode Id");	
			this.colNameLst.Add("Temp Input");
			this.colNameLst.Add("Method");
			this.colNameLst.Add("pH Value");
			this.colNameLst.Add("pH Unit");
			this.colNameLst.Add("mV Value");
			this.colNameLst.Add("mV Unit");  
			this.colNameLst.Add("Temp Value");	
			this.colNameLst.Add("Temp Unit");
			this.colNameLst.Add("Sat. Value");	
			this.colNameLst.Add("Sat. Unit");	
			this.colNameLst.Add("Calibration");
			this.colNameLst.Add("Calibration Date");  
			this.colNameLst.Add("Auto");				
			this.colNameLst.Add("Sample ID(method)"); 

			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);

			this.setRespId((int)DeviceResponseId.EnPH_RESPONSE);
			this.setDelimTxt(",");
			this.setTermTxt("\r");
			this.setMatchCol(4);
			this.setMatchStr("PH");
		}

		/// <summary>
		/// Takes the array by ref because the short oxygen layouts are padded here. Twenty or
		/// nineteen tokens pass when position 4 is PH or OXYGEN, 9 is pH or mg/L, 11 is mV and 13
		/// is C or F. Eighteen or seventeen tokens pass only for OXYGEN with mg/L, and then get two
		/// empty strings inserted at 14 and 15, making twenty or nineteen. All position tests run
		/// on the unpadded tokens, so positions 0 to 13 agree in every layout.
		/// </summary>
		private bool Matches(ref string[] tokens) {
			if (tokens.Length == colNameLst.Count || tokens.Length == (colNameLst.Count - 1)) {
				if ((tokens[4] == "PH" || tokens[4] == "OXYGEN")
				    && (tokens[9] == "pH" || tokens[9] == "mg/L")
				    && (tokens[11] == "mV")
				    && ((tokens[13] == "C") || (tokens[13] == "F"))) {
					return true;
				}
			}
			else if (tokens.Length == (colNameLst.Count - 2) || tokens.Length == ((colNameLst.Count - 1) - 2)) {
				if (tokens[4] == "OXYGEN" && tokens[9] == "mg/L" && tokens[11] == "mV"
				    && ((tokens[13] == "C") || (tokens[13] == "F"))) {
					var colValueLst = new List<string>(tokens);
					colValueLst.Insert(14, "");
					colValueLst.Insert(15, "");
					tokens = colValueLst.ToArray();
					return true;
				}
			}
			return false;
		}

		public override bool RespMatches(String[] tokens)
		{
			if (!base.RespMatches(tokens)) return false;
			if (Matches(ref tokens))
			{
				this.colValueLst = new List<String>(tokens);
				// A nineteen-token line, including a padded seventeen-token one, is widened to
				// twenty by blanking Calibration Date. With i = 19 the list grows to twenty: old
				// 18 moves to Sample ID at 19, old 17 moves to Auto at 18, and 17 becomes empty.
				if (tokens.Length == (this.colNameLst.Count - 1)) {
					int i = tokens.Length;
					this.colValueLst.Add("");
					this.colValueLst[i] = this.colValueLst[i - 1];
					this.colValueLst[i - 1] = this.colValueLst[i - 2];
					this.colValueLst[i - 2] = "";
				}
				return true;
			}
			return false;
		}

		public override DevResponse getCmdResponseObj(String cmdStr) { 
			DevResponse_pH dvRespObj = new DevResponse_pH();
			dvRespObj.setCmdStr(cmdStr);
			dvRespObj.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
			return dvRespObj;
		}
	}
	[Serializable]
	public class mv_Response:Response
	{
		public mv_Response() 
		{
			this.colNameLst = new List<String>();
			this.colTypeLst = new List<Datatypes>();
			
			this.colNameLst.Add("Meter S.no");  
			this.colNameLst.Add("S/W Rev.");
			this.colNameLst.Add("Date Time");
			this.colNameLst.Add("Channel No");		
			this.colNameLst.Add("Electrode Type");  
			this.colNameLst.Add("Electrode Id");	
			this.colNameLst.Add("Temp Input");
			this.colNameLst.Add("Method");
			this.colNameLst.Add("mV Value");
			this.colNameLst.Add("mV Unit");  
			this.colNameLst.Add("Temp Value");	
			this.colNameLst.Add("Temp Unit");
			this.colNameLst.Add("Auto");				
			this.colNameLst.Add("Sample ID(method)");							
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.setRespId((int)DeviceResponseId.EnMV_RESPONSE);
			this.setDelimTxt(",");
			this.setTermTxt("\r");
			this.setMatchCol(4); ;
			setMatchStr("PH");
		}
		/// <summary>
		/// Fourteen columns with no calibration or saturation fields. A line needs exactly fourteen
		/// tokens with mV at position 9 and C or F at 11. Position 4 is not tested, so any
		/// electrode type with that layout matches, and shorter lines are not padded.
		/// </summary>
		private bool Matches(String[] tokens) {
			if ((tokens.Length == colNameLst.Count) && (tokens[9] == "mV"))
			{
				if (tokens[11] == "C" ||  tokens[11] == "F") {
					return true;
				}
			}
			return false;
		}

		public override bool RespMatches(String[] tokens) {
			if (!base.RespMatches(tokens)) return false;
			if (Matches(tokens)) {
				this.colValueLst = new List<String>(tokens);
				return true;
			}
			return false;
		}

		public override DevResponse getCmdResponseObj(String cmdStr) {
			DevResponse_mV dvRespObj = new DevResponse_mV();
			dvRespObj.setCmdStr(cmdStr);
			dvRespObj.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
			return dvRespObj;
		}
	}
	[Serializable]
	public class rmv_Response:Response
	{
		/// <summary>
		/// Eighteen columns: the pH layout with rmV in place of pH and no saturation fields.
		/// </summary>
		public rmv_Response()
		{
			this.colNameLst = new List<String>();
			this.colTypeLst = new List<Datatypes>();
			
			this.colNameLst.Add("Meter S.no");  
			this.colNameLst.Add("S/W Rev.");
			this.colNameLst.Add("Date Time");
			this.colNameLst.Add("Channel No");		
			this.colNameLst.Add("Electrode Type");  
			this.colNameLst.Add("Electrode Id");	
			this.colNameLst.Add("Temp Input");
			this.colNameLst.Add("Method");
			this.colNameLst.Add("rmV Value");
			this.colNameLst.Add("rmV Unit");  
			this.colNameLst.Add("mV Value");
			this.colNameLst.Add("mV Unit");  
			this.colNameLst.Add("Temp Value");	
			this.colNameLst.Add("Temp Unit");	
			this.colNameLst.Add("Calibration");	
			this.colNameLst.Add("Calibration Date");  
			this.colNameLst.Add("Auto");				
			this.colNameLst.Add("Sample ID(method)"); 

			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.setRespId((int)DeviceResponseId.EnRMV_RESPONSE);
			this.setDelimTxt(",");
			this.setTermTxt("\r");
			this.setMatchCol(4) ;
			this.setMatchStr("PH");
		}

		/// <summary>
		/// Accepts eighteen or seventeen tokens with RmV at 9, mV at 11 and C or F at 13; position
		/// 4 is not tested.
		/// </summary>
		private bool Matches(String[] tokens) {
			if ((tokens.Length == colNameLst.Count || tokens.Length == (colNameLst.Count - 1))
			    && (tokens[9] == "RmV") && (tokens[11] == "mV")) {
				if (tokens[13] == "C" || tokens[13] == "F") {
					return true;
				}
			}
			return false;
		}

		public override bool RespMatches(String[] tokens) {
			if (!base.RespMatches(tokens)) return false;
			if (Matches(tokens)) {
				this.colValueLst = new List<String>(tokens);
				// A seventeen-token line gains an empty Calibration Date at 15. With i = 17, old
				// 16 moves to Sample ID at 17, old 15 moves to Auto at 16, and 15 is blanked.
				if (tokens.Length == (colNameLst.Count - 1)) {
					int i = tokens.Length;
					this.colValueLst.Add("");
					this.colValueLst[i] = this.colValueLst[i - 1];
					this.colValueLst[i - 1] = this.colValueLst[i - 2];
					this.colValueLst[i - 2] = "";
				}
				return true;
			}
			return false;
		}

		public override DevResponse getCmdResponseObj(String cmdStr) {
			DevResponse_rmV dvRespObj = new DevResponse_rmV();
			dvRespObj.setCmdStr(cmdStr);
			dvRespObj.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
			return dvRespObj;
		}
	}
	[Serializable]
	public class ORP_Response : Response
	{
		/// <summary>
		/// Same eighteen columns and types as rmv_Response, but with its own response id.
		/// </summary>
		public ORP_Response() 
		{
			this.colNameLst = new List<String>();
			this.colTypeLst = new List<Datatypes>();
			
			this.colNameLst.Add("Meter S.no");  
			this.colNameLst.Add("S/W Rev.");
			this.colNameLst.Add("Date Time");
			this.colNameLst.Add("Channel No");		
			this.colNameLst.Add("Electrode Type");  
			this.colNameLst.Add("Electrode Id");	
			this.colNameLst.Add("Temp Input");
			this.colNameLst.Add("Method");
			this.colNameLst.Add("rmV Value");
			this.colNameLst.Add("rmV Unit");		
			this.colNameLst.Add("mV Value");
			this.colNameLst.Add("mV Unit");  
			this.colNameLst.Add("Temp Value");	
			this.colNameLst.Add("Temp Unit");	
			this.colNameLst.Add("Calibration");	
			this.colNameLst.Add("Calibration Date");  
			this.colNameLst.Add("Auto");				
			this.colNameLst.Add("Sample ID(method)"); 

			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.Floating);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.colTypeLst.Add(Datatypes.String);
			this.setRespId((int)DeviceResponseId.EnORP_RESPONSE);
			this.setDelimTxt(",");
			this.setTermTxt("\r");
			this.setMatchCol(4) ;
			setMatchStr("ORP");
		}

		/// <summary>
		/// This is the rmv_Response test plus ORP at position 4. Every line accepted here is
		/// therefore also accepted by rmv_Response, so a caller trying both gets a match from each.
		/// </summary>
		private bool Matches(String[] tokens) {
			if ((tokens.Length == colNameLst.Count || tokens.Length == (colNameLst.Count - 1))
			    && (tokens[4] == "ORP" && tokens[9] == "RmV" && (tokens[11] == "mV"))) {
				if (tokens[13] == "C" || tokens[13] == "F") {
					return true;
				}
			}
			return false;
		}

		public override bool RespMatches(String[] tokens) {
			if (!base.RespMatches(tokens)) return false;
			if (Matches(tokens)) {
				this.colValueLst = new List<String>(tokens);
				// Same seventeen-to-eighteen widening as rmv_Response, blanking Calibration Date
				// at 15.
				if (tokens.Length == (colNameLst.Count - 1)) {
					int i = tokens.Length;
					this.colValueLst.Add("");
					this.colValueLst[i] = this.colValueLst[i - 1];
					this.colValueLst[i - 1] = this.colValueLst[i - 2];
					this.colValueLst[i - 2] = "";
				}
				return true;
			}
			return false;
		}

		public override DevResponse getCmdResponseObj(String cmdStr) { 
			DevResponse_ORP dvRespObj = new DevResponse_ORP();
			dvRespObj.setCmdStr(cmdStr);
			dvRespObj.setRow(getColTypeLst(), getColNameLst(), getColValueLst());
			return dvRespObj;
		}
	}

}
