using System;
using System.Collections.Concurrent;
using System.IO;
using Library.Comm;
using Xunit;

// Runs as root: each test makes a /dev/ttyUSB<n> node (an empty file serves) and removes it.
public class SerialPortServiceTests
{
    /// <summary>
    /// Notices arrive on the watcher's thread; the collection hands them to the test thread.
    /// </summary>
    readonly BlockingCollection<PortsChangedArgs> notices = new BlockingCollection<PortsChangedArgs>();

    PortsChangedArgs NextNotice(int milliseconds = 5000)
    {
        PortsChangedArgs notice;
        // On timeout TryTake leaves null, which the tests read as "no event".
        notices.TryTake(out notice, milliseconds);
        return notice;
    }

    static void Watch(string port, Action<SerialPortService> run, string inUse = null)
    {
        // InUseCOM is set before Init, so it applies to the first event.
        var service = new SerialPortService { InUseCOM = inUse };
        try
        {
            run(service);
        }
        finally
        {
            service.CleanUp();
            File.Delete(port);
        }
    }

    [Fact]
    public void NewPortBringsAnInsertionAndCanBeFound()
    {
        const string port = "/dev/ttyUSB91";
        Watch(port, service =>
        {
            service.Init((sender, e) => notices.Add(e));
            File.Create(port).Dispose();

            PortsChangedArgs notice = NextNotice();
            Assert.Equal(EventType.Insertion, notice.EventType);
            Assert.Contains(port, notice.SerialPorts);
            Assert.Equal(port, service.GetCOMPortAt(Array.IndexOf(notice.SerialPorts, port)));
            Assert.Null(service.GetCOMPortAt(service.GetAvailableSerialPorts().Length));
        });
    }

    [Fact]
    public void RemovingAPortRaisesRemovalWithTheListAfterIt()
    {
        const string port = "/dev/ttyUSB92";
        // The node exists before the service is built, so it is in the first snapshot.
        File.Create(port).Dispose();
        Watch(port, service =>
        {
            service.Init((sender, e) => notices.Add(e));
            File.Delete(port);

            PortsChangedArgs notice = NextNotice();
            Assert.Equal(EventType.Removal, notice.EventType);
            Assert.DoesNotContain(port, notice.SerialPorts);
        });
    }

    [Fact]
    public void RemovalWhileThePortInUseIsListedRaisesNothing()
    {
        const string port = "/dev/ttyUSB93";
        File.Create(port).Dispose();
        Watch(port, service =>
        {
            service.Init((sender, e) => notices.Add(e));
            File.Delete(port);

            // Removing the listed in-use port returns early without notifying; one second leaves
            // many stub polls for a stray event to show.
            Assert.Null(NextNotice(1000));
        }, port);
    }
}
