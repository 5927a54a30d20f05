/*
 * Pairs a Transaction with the RespDataHandler callback that receives its DevResponse, and defines
 * RowData, whose three lists are read in parallel by index.
 */
using System;
using System.Collections.Generic;

namespace UI.DevData
{
    public struct TransProcess
    {
        public Library.DataConfig.Transaction tr;
        public RespDataHandler pktCallback;
    };
    public delegate void RespDataHandler(DevResponse e);
    public struct RowData
    {
        public List<String> colNameLst ;   
        public List<Library.DataConfig.Datatypes> colTypeLst ;
        public List<String> colValueLst;
    };
}
