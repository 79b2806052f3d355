using System;
using System.Drawing;

namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// One instance per process that passes settings changes on to the main form: the form
    /// subscribes to the events and rebuilds its title or recolours its text.
    /// </summary>
    public class NotificationService_cls
    {
        private static readonly NotificationService_cls SingletonInstance = new NotificationService_cls();

        public event EventHandler TitelMainFormChanged;

        public delegate void ForeColorOfMainFormChangedEventHandler(Color NewForeColor);
        public event ForeColorOfMainFormChangedEventHandler ForeColorOfMainFormChanged;

        private NotificationService_cls()
        {
        }

        public static NotificationService_cls GetSingletonInstance()
        {
            return SingletonInstance;
        }

        /// <summary>
        /// The work-instance title rule changed, so the main form title has to be built again.
        /// </summary>
        public void TitelTestMainFormChanged()
        {
            EventHandler handler = TitelMainFormChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void OnForeColorOfMainFormChanged(Color NewForeColor)
        {
            ForeColorOfMainFormChangedEventHandler handler = ForeColorOfMainFormChanged;
            if (handler != null)
                handler(NewForeColor);
        }
    }
}
