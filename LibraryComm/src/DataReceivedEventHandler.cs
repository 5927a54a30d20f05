/*
 * Declares the data-received callback shape: a sender object plus DataReceivedEventArgs.
 */
namespace Library.Comm
{
    public delegate void DataReceivedEventHandler(object comm, DataReceivedEventArgs e);
}
