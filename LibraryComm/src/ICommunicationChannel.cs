/*
 * Contract for a channel that opens, closes and sends byte messages.
 */
namespace Library.Comm
{
    public interface ICommunicationChannel
    {
        void SendMessage(byte[] msg);

        bool Open();

        void Close();
    }
}
