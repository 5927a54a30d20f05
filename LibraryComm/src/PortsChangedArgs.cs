/*
 * Event arguments pairing an Insertion or Removal EventType with a serial port name array, both
 * set once in the constructor and exposed read-only.
 */
using System;

namespace Library.Comm
{
    public class PortsChangedArgs : EventArgs
    {
        private readonly EventType _eventType;
        private readonly string[] _serialPorts;

        public PortsChangedArgs(EventType eventType, string[] serialPorts)
        {
            _eventType = eventType;
            _serialPorts = serialPorts;
        }

        public string[] SerialPorts { get { return _serialPorts; } }

        public EventType EventType { get { return _eventType; } }       
    }
}
