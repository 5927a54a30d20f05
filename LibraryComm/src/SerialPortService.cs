/*
 * Tracks serial port names and notifies one static PortsChanged handler when WMI reports a device
 * arrival or removal. The constructor snapshots the port list. Init installs the handler and
 * starts two watchers, whose callbacks re-read the ports under a lock, compare them with the
 * snapshot, update it and raise the event. CleanUp stops and disposes those watchers, so it needs
 * a prior Init that created them.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Management;

namespace Library.Comm
{
    public class SerialPortService
    {
        private string portInUse;
        public string InUseCOM
        {
            get { return portInUse;}
            set { portInUse = value; }
        }

        public static event EventHandler<PortsChangedArgs> PortsChanged;

        /// <summary>
        /// Assigns rather than adds the handler, and the event is static, so the last Init on any
        /// instance replaces earlier handlers.
        /// </summary>
        public void Init(EventHandler<PortsChangedArgs> e)
        {
            PortsChanged = e;
            MonitorDeviceChanges();
        }
        private string[] _serialPorts;
        private readonly object _serialPortsLock = new object();

        private ManagementEventWatcher arrival;
        private ManagementEventWatcher removal;

        public SerialPortService()
        {
            _serialPorts = GetAvailableSerialPorts();
        }

        public void CleanUp()
        {
            arrival.Stop();
            removal.Stop();
            arrival.Dispose();
            removal.Dispose();
        }
        private void MonitorDeviceChanges()
        {
            try
            {
                // Win32_DeviceChangeEvent EventType 2 is device arrival and 3 is removal, matching
                // the Insertion and Removal callbacks below.
                var watchArrival = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2");
                var watchRemoval = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 3");

                arrival = new ManagementEventWatcher(watchArrival);
                removal = new ManagementEventWatcher(watchRemoval);

                arrival.EventArrived += (o, args) => RaisePortsChangedIfNecessary(EventType.Insertion);
                removal.EventArrived += (sender, eventArgs) => RaisePortsChangedIfNecessary(EventType.Removal);

                // Start listening for events
                arrival.Start();
                removal.Start();
            }
            catch (ManagementException)
            {
            }
        }

        public string GetCOMPortAt(int index)
        {
            string comPort;
            lock(_serialPortsLock)
            {
                // Re-reads the ports on every lookup, so the index follows the current order; an
                // index at or past the end yields null.
                _serialPorts = GetAvailableSerialPorts();
                if(index < _serialPorts.Length)
                {
                    comPort = _serialPorts[index];
                }
                else
                {
                    comPort = null;
                }
            }

            return comPort;
        }
        private void RaisePortsChangedIfNecessary(EventType eventType)
        {
            try
            {
                lock (_serialPortsLock)
                {
                    var currentSerialPorts = GetAvailableSerialPorts();
                    var portListChanged = !_serialPorts.SequenceEqual(currentSerialPorts);
                    // Example: the snapshot is [COM1, COM3], COM3 is in use and then unplugged;
                    // the method returns without updating the snapshot or raising the event.
                    if (portListChanged && eventType == EventType.Removal && _serialPorts.Contains(portInUse))
                    {
                        return;
                    }
                    _serialPorts = currentSerialPorts;
                }

                // Raised outside the lock with a null sender, even when the list is unchanged; any
                // exception, including one from an unset handler, is swallowed.
                PortsChanged(null, new PortsChangedArgs(eventType, _serialPorts));
            }
            catch(Exception)
            {
            }
        }
        public string[] GetAvailableSerialPorts()
        {
            return SerialPort.GetPortNames();
        }

    }

    public enum EventType
    {
        Insertion,
        Removal,
    }
}
