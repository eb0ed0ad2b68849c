// Stands in for the analytics SDK whose enums src/Analytics/EventRecordStatus.cs holds: an analytics
// service that is not rebuilt. It records each event by printing it.
using UnityEngine;

namespace Analytics
{
    public static class Tracker
    {
        public static EventRecordStatus LogEvent(string eventName)
        {
            Engine.Print("analytics " + eventName);
            return EventRecordStatus.Recorded;
        }
    }
}
