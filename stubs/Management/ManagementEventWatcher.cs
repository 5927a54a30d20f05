// Stand-in for Windows' WMI device-change events (System.Management), which this machine lacks:
// a watcher looks at /dev for device nodes named tty* and raises EventArrived when one appears
// (a query for EventType = 2, arrival) or goes (EventType = 3, removal).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public class WqlEventQuery
    {
        public WqlEventQuery(string queryOrClassName)
        {
            QueryString = queryOrClassName;
        }

        public string QueryString { get; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementException : SystemException
    {
    }

    public class ManagementEventWatcher
    {
        private readonly int eventType;
        private HashSet<string> nodes;
        private Timer timer;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(WqlEventQuery query)
        {
            // Only the EventType number is taken from the query text, unlike WMI, which parses and
            // checks the whole WQL query.
            Match match = Regex.Match(query.QueryString, @"EventType\s*=\s*(\d+)");
            eventType = match.Success ? int.Parse(match.Groups[1].Value) : 0;
        }

        public void Start()
        {
            nodes = ListNodes();
            timer = new Timer(Poll, null, 100, 100);
        }

        public void Stop()
        {
            if (timer != null) timer.Dispose();
            timer = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Poll(object state)
        {
            HashSet<string> current = ListNodes();
            bool arrived, removed;
            lock (this)
            {
                arrived = current.Except(nodes).Any();
                removed = nodes.Except(current).Any();
                nodes = current;
            }
            EventArrivedEventHandler handler = EventArrived;
            if (handler != null && timer != null && ((eventType == 2 && arrived) || (eventType == 3 && removed)))
            {
                handler(this, new EventArrivedEventArgs());
            }
        }

        private static HashSet<string> ListNodes()
        {
            return new HashSet<string>(Directory.GetFiles("/dev", "tty*"));
        }
    }
}
