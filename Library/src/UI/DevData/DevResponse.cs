/*
 * Result objects built from parsed device lines. The base holds a response id, the command string,
 * one RowData row and a channel number. Each subclass only sets respId in its constructor, after
 * the base has set the invalid id. The two DevStd types gather rows from lists of calibration
 * responses into their own lists, keeping only entries of the expected type and id.
 */
using System;
using Library.DataConfig;
namespace UI.DevData
{
	public class DevResponse
		{
			protected int respId;
			protected String cmdString;
			protected RowData row;
			/// <summary>
			/// Set to -1 by the parameterless constructor, otherwise to whatever the int
			/// constructor or SetSC_MC supplies. Nothing here reads it besides GetSC_MC.
			/// </summary>
			protected int nSC_MC;
		public DevResponse()
		{
			this.nSC_MC = -1;
			// Stays the invalid id unless a subclass constructor overwrites it, since the base
			// constructor runs first.
			this.respId=(int)DeviceResponseId.EnINVALID_RESPONSE;
		}
		public DevResponse(int nCh) {
			this.nSC_MC = nCh;
			this.respId=(int)DeviceResponseId.EnINVALID_RESPONSE;
		}
		public int getId()  {
					return respId;
		}
		public void setCmdStr(String cmdString) {
			this.cmdString = cmdString;
		}
		/// <summary>
		/// Replaces all three row fields in one call. Nothing checks that the three lists have
		/// equal lengths, and the parsers pass their own lists.
		/// </summary>
		public void setRow(System.Collections.Generic.List<Datatypes> colTypeLst, 
		                   System.Collections.Generic.List<String> colNameLst, 
		                   System.Collections.Generic.List<String> colValueLst) {
			row.colTypeLst = colTypeLst;
			row.colNameLst = colNameLst;
			row.colValueLst = colValueLst;
		}
		public RowData getRow() {
			return row;
		}
		public void SetSC_MC(int nCh) {
			this.nSC_MC = nCh;
		}
		public int GetSC_MC() {
			return nSC_MC;
		}
	}
	// end  of resp
	//system
	public class DevResponse_System :DevResponse
	{
		/// <summary>
		/// Each subclass id must match the respId of its parser in Response.cs, or id checks in
		/// consumers will not recognise it.
		/// </summary>
		public DevResponse_System()
		{
			this.respId=(int)DeviceResponseId.EnSYSTEM_RESPONSE;
		}
	}
	public class DevResponse_pH:DevResponse
	{
		public DevResponse_pH()
		{
			this.respId=(int)DeviceResponseId.EnPH_RESPONSE;
		}
	}
	public class DevResponse_mV:DevResponse{
		public DevResponse_mV()
		{
			this.respId=(int)DeviceResponseId.EnMV_RESPONSE;
		}
	}		
	public class DevResponse_rmV:DevResponse
	{
		public DevResponse_rmV()
		{
			this.respId=(int)DeviceResponseId.EnRMV_RESPONSE;
		}		
	}
	public class DevResponse_ORP:DevResponse
	{
		public DevResponse_ORP()
		{
			this.respId=(int)DeviceResponseId.EnORP_RESPONSE;
		}
	}
	public class DevResponse_ISE:DevResponse
	{
		public DevResponse_ISE()
		{
			this.respId=(int)DeviceResponseId.EnISE_RESPONSE;
		}
	
	}
	/// <summary>
	/// The four calibration subclasses from here on are the element types that
	/// DevStdResponse_pH.setCalData casts to; DevResponse_Cal_mV is also used by the ISE version.
	/// </summary>
	public class DevResponse_pHCalData:DevResponse
	{
		public DevResponse_pHCalData()
		{
			this.respId=(int)DeviceResponseId.EnPH_DATA_STD_RESPONSE;
		}
	}
	
	public class DevResponse_pHCalPercent:DevResponse
	{
		public DevResponse_pHCalPercent()
		{
			this.respId=(int)DeviceResponseId.EnPH_PERCENT_STD_RESPONSE;
		}
	}
	
	public class DevResponse_Cal_mV:DevResponse
	{
		public DevResponse_Cal_mV() {
			this.respId=(int)DeviceResponseId.En_MV_STD_RESPONSE;
		}
	}
	
	public class DevResponse_pHCalRead:DevResponse
	{
		public DevResponse_pHCalRead()
		{
			this.respId=(int)DeviceResponseId.En_PH_READ_STD_RESPONSE;
		}
	}
	
	public class DevStdResponse_pH:DevResponse
	{
		/// <summary>
		/// These four lists are null until setCalData runs, and their getters return them as they
		/// are.
		/// </summary>
		public System.Collections.Generic.List<RowData> calDataRow;
		public System.Collections.Generic.List<RowData> calPercentRow;
		public System.Collections.Generic.List<RowData> calmVRow;
		public System.Collections.Generic.List<RowData> calphReadRow;
		
		public DevStdResponse_pH() {
			this.respId=(int)DeviceResponseId.EnPH_STD_RESPONSE;
		}
		public System.Collections.Generic.List<RowData> getRow_DataLst(){
			return calDataRow;
		}
		public System.Collections.Generic.List<RowData> getRow_PercentLst(){
			return calPercentRow;
		}
		public System.Collections.Generic.List<RowData> getRow_mVLst(){
			return calmVRow;
		}
		public System.Collections.Generic.List<RowData> getRow_pHReadLst(){
			return calphReadRow;
		}
		/// <summary>
		/// Each call builds four new lists, dropping any rows from an earlier call. Every element
		/// is cast to the subclass expected for its list, so an element of another DevResponse type
		/// throws InvalidCastException, and a null element throws at getId. An element of the right
		/// type is kept only if its id equals that type's constant, and a null input list throws at
		/// Count.
		/// </summary>
		public void setCalData(System.Collections.Generic.List<DevResponse> calDataRow, 
		                       System.Collections.Generic.List<DevResponse> calPercentRow, 
		                       System.Collections.Generic.List<DevResponse> calmVRow, 
		                       System.Collections.Generic.List<DevResponse> calphReadRow) {
			  
			this.calDataRow = new System.Collections.Generic.List<RowData>();
			this.calPercentRow = new System.Collections.Generic.List<RowData>();
			this.calmVRow = new System.Collections.Generic.List<RowData>();
			this.calphReadRow=new System.Collections.Generic.List<RowData>();

			// The parameter names shadow the fields, so the input lists are only read, and the
			// this-qualified names are the new output lists.
			for(int i=0;i<calDataRow.Count;i++)  {
				DevResponse_pHCalData caldata = (DevResponse_pHCalData)calDataRow[i];
				if(caldata.getId() == (int)DeviceResponseId.EnPH_DATA_STD_RESPONSE)  {
					this.calDataRow.Add(caldata.getRow());
				}
			}
			for(int i=0;i<calPercentRow.Count;i++)  {
				DevResponse_pHCalPercent calSlpOff = (DevResponse_pHCalPercent)calPercentRow[i];
				if(calSlpOff.getId() == (int)DeviceResponseId.EnPH_PERCENT_STD_RESPONSE)  {
					this.calPercentRow.Add(calSlpOff.getRow());
				}
			}
			
			for(int i=0;i<calmVRow.Count;i++)  {
				DevResponse_Cal_mV cal_mv = (DevResponse_Cal_mV)calmVRow[i];
				if(cal_mv.getId() == (int)DeviceResponseId.En_MV_STD_RESPONSE)  {
					this.calmVRow.Add(cal_mv.getRow());
				}
			}
			
			for(int i=0;i<calphReadRow.Count;i++)  {
				DevResponse_pHCalRead phRead = (DevResponse_pHCalRead)calphReadRow[i];
				if(phRead.getId() == (int)DeviceResponseId.En_PH_READ_STD_RESPONSE)  {
					this.calphReadRow.Add(phRead.getRow());
				}
			}
		}
	}
	public class DevResponse_ISECalData:DevResponse
	{
		public DevResponse_ISECalData()
		{
			this.respId= (int)DeviceResponseId.EnISE_DATA_STD_RESPONSE;
		}
	}
	
	public class DevResponse_ISECalmVDec:DevResponse
	{
		public DevResponse_ISECalmVDec()
		{
			this.respId= (int)DeviceResponseId.EnISE_MVDEC_STD_RESPONSE;
		}	
	}
	
	public class DevStdResponse_ISE:DevResponse
	{
		/// <summary>
		/// Null until setCalData runs, as is iseReading.
		/// </summary>
		public System.Collections.Generic.List<RowData> calDataRow;
		public System.Collections.Generic.List<RowData> calmvdecRow;
		public System.Collections.Generic.List<RowData> calmVRow;
		public String iseReading;
		
		public DevStdResponse_ISE()
		{
			this.respId=(int)DeviceResponseId.EnISE_STD_RESPONSE;
		}
		public System.Collections.Generic.List<RowData> getRow_DataLst(){
			return calDataRow;
		}
		public System.Collections.Generic.List<RowData> getRow_mVDecLst(){
			return calmvdecRow;
		}
		
		public System.Collections.Generic.List<RowData> getRow_mVLst(){
			return calmVRow;
		}
		
		/// <summary>
		/// Same rule as the pH version. The mV list expects DevResponse_Cal_mV entries with id
		/// En_MV_STD_RESPONSE.
		/// </summary>
		public void setCalData(System.Collections.Generic.List<DevResponse> calDataRow, 
		                       System.Collections.Generic.List<DevResponse> calmvdecRow, 
		                       System.Collections.Generic.List<DevResponse> calmVRow, String iseReading) {
			  
			// Builds three new lists per call, as in the pH version. iseReading is stored as
			// given, including null, and is the only value kept without filtering.
			this.calDataRow = new System.Collections.Generic.List<RowData>();
			this.calmvdecRow = new System.Collections.Generic.List<RowData>();
			this.calmVRow = new System.Collections.Generic.List<RowData>();
			for(int i=0;i<calDataRow.Count;i++)  {
				DevResponse_ISECalData calData = (DevResponse_ISECalData)calDataRow[i];
				if(calData.getId() ==  (int)DeviceResponseId.EnISE_DATA_STD_RESPONSE)  {
					this.calDataRow.Add(calData.getRow());
				}
			}
			for(int i=0;i<calmvdecRow.Count;i++)  {
				DevResponse_ISECalmVDec calmv = (DevResponse_ISECalmVDec)calmvdecRow[i];
				if(calmv.getId() ==  (int)DeviceResponseId.EnISE_MVDEC_STD_RESPONSE)  {
					this.calmvdecRow.Add(calmv.getRow());
				}
			}
			
			for(int i=0;i<calmVRow.Count;i++)  {
				DevResponse_Cal_mV calmV = (DevResponse_Cal_mV)calmVRow[i];
				if(calmV.getId() ==  (int)DeviceResponseId.En_MV_STD_RESPONSE)  {
					this.calmVRow.Add(calmV.getRow());
				}	
			}
			this.iseReading = iseReading;
		}
	}
	public class DevCalResponse_RMV :DevResponse
	{
		public DevCalResponse_RMV()
		{
			this.respId=(int)DeviceResponseId.EnRMV_STD_RESPONSE;
		}

	}
	
	public class DevCalResponse_ORP :DevResponse
	{
		public DevCalResponse_ORP()
		{
			this.respId=(int)DeviceResponseId.EnORP_STD_RESPONSE;
		}
	}
}
