/*
 * Event arguments carrying received bytes; ReceivedData returns the same array reference given to
 * the constructor.
 */
using System;

namespace Library.Comm
{
    public class DataReceivedEventArgs : EventArgs
    {
        private byte[] receivedData;

        public DataReceivedEventArgs(byte[] data)
        {
            this.receivedData = data;
        }

        public byte[] ReceivedData
        {
            get { return receivedData; }
        }
    }
}
