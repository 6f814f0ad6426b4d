// Stand-in for System.ServiceProcess.ServiceController and Windows' service control, which Mono on
// Linux does not implement. It keeps the state of each service by name (without regard to case)
// for the life of the process; every service starts Stopped. No real service is started or stopped.
using System.Collections.Generic;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class TimeoutException : Exception
    {
        public TimeoutException(string message) : base(message) { }
    }

    public class ServiceController
    {
        private static readonly Dictionary<string, ServiceControllerStatus> states = new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);
        private readonly string name;

        public ServiceController(string name)
        {
            this.name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                lock (states)
                {
                    ServiceControllerStatus status;
                    return states.TryGetValue(name, out status) ? status : ServiceControllerStatus.Stopped;
                }
            }
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Service " + name + " is already running.");
            lock (states) { states[name] = ServiceControllerStatus.Running; }
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("Service " + name + " is not running.");
            lock (states) { states[name] = ServiceControllerStatus.Stopped; }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            if (Status != desiredStatus)
                throw new TimeoutException("Service " + name + " did not reach " + desiredStatus + ".");
        }
    }
}
