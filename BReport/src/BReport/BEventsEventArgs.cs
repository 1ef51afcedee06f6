using System;

namespace BReport
{
    /// <summary>
    /// Raised when the events panel wants the code editor opened for an event's handler: the
    /// handler picks or writes the method and hands back its name and the refreshed method list.
    /// </summary>
    public class BEventsEventArgs : EventArgs
    {
        public BEventsEventArgs(BEvents.Event targetEvent)
        {
            TargetEvent = targetEvent;
        }

        public BEvents.Event TargetEvent { get; private set; }

        public string MethodName { get; set; }

        public BSource.CodeAreas Methods { get; set; }
    }

    /// <summary>
    /// Raised when the events panel needs the methods an event can be bound to.
    /// </summary>
    public class BEventRequestMethodsEventArgs : EventArgs
    {
        public BSource.CodeAreas Methods { get; set; }
    }
}
