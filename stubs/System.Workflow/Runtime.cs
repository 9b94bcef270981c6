// Stand-in for the Windows Workflow Foundation 3 runtime (see README.md and STAND-IN.md): written
// from what the five programs call, not from the original library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime.Hosting;

namespace System.Workflow.Runtime
{
    /// <summary>
    /// Creates workflow instances, routes external events to them and tells how they ended.
    /// </summary>
    public class WorkflowRuntime : IDisposable
    {
        private readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

        public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;

        public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

        /// <summary>
        /// The stand-in has nothing to start before a workflow is created: each instance gets its
        /// own thread when it is started.
        /// </summary>
        public void StartRuntime()
        {
        }

        /// <summary>
        /// Of the services, only an ExternalDataExchangeService needs the runtime: it hands its
        /// events to the runtime's instances.
        /// </summary>
        public void AddService(object service)
        {
            ExternalDataExchangeService exchange = service as ExternalDataExchangeService;
            if (exchange != null)
            {
                exchange.Runtime = this;
            }
        }

        /// <summary>
        /// Builds the root activity through its public parameterless constructor and gives the
        /// instance a new id.
        /// </summary>
        public WorkflowInstance CreateWorkflow(Type workflowType)
        {
            WorkflowInstance instance = new WorkflowInstance(this, (Activity)Activator.CreateInstance(workflowType));
            lock (this.instances)
            {
                this.instances.Add(instance.InstanceId, instance);
            }
            return instance;
        }

        /// <summary>
        /// Hands an external event to the instance it is meant for; where there is none, it is dropped.
        /// </summary>
        internal void Deliver(Type interfaceType, string eventName, object sender, ExternalDataEventArgs e)
        {
            WorkflowInstance instance;
            lock (this.instances)
            {
                this.instances.TryGetValue(e.InstanceId, out instance);
            }
            if (instance != null)
            {
                instance.Deliver(interfaceType, eventName, sender, e);
            }
        }

        /// <summary>
        /// Raised on the instance's thread when its root has ended, with the fault that ended it, if any.
        /// </summary>
        internal void Close(WorkflowInstance instance, Exception fault)
        {
            lock (this.instances)
            {
                this.instances.Remove(instance.InstanceId);
            }
            if (fault == null)
            {
                this.WorkflowCompleted?.Invoke(this, new WorkflowCompletedEventArgs());
            }
            else
            {
                this.WorkflowTerminated?.Invoke(this, new WorkflowTerminatedEventArgs(fault));
            }
        }

        /// <summary>
        /// Stops the runtime: events raised from now on reach none of its instances.
        /// </summary>
        public void Dispose()
        {
            lock (this.instances)
            {
                this.instances.Clear();
            }
        }
    }

    /// <summary>
    /// One run of a workflow. It is busy from Start until its root waits for an event or ends.
    /// </summary>
    public sealed class WorkflowInstance
    {
        private readonly object sync = new object();
        private readonly WorkflowRuntime runtime;
        private readonly Activity root;
        private bool busy;
        private IList<Activity> waitingFor;
        private Activity arrived;
        private object arrivedSender;
        private ExternalDataEventArgs arrivedArgs;

        internal WorkflowInstance(WorkflowRuntime runtime, Activity root)
        {
            this.runtime = runtime;
            this.root = root;
            this.InstanceId = Guid.NewGuid();
            root.instanceId = this.InstanceId;
        }

        public Guid InstanceId { get; private set; }

        /// <summary>
        /// Schedules the root on a background thread of the runtime and returns at once.
        /// </summary>
        public void Start()
        {
            lock (this.sync)
            {
                this.busy = true;
            }
            WorkflowScheduler.Schedule(this.Run);
        }

        private void Run()
        {
            Exception fault = null;
            try
            {
                this.root.Execute(new ActivityExecutionContext(this));
            }
            catch (Exception exception)
            {
                fault = exception;
            }
            lock (this.sync)
            {
                this.busy = false;
                Monitor.PulseAll(this.sync);
            }
            this.runtime.Close(this, fault);
        }

        /// <summary>
        /// Blocks the instance's thread until the first of these activities has its event: a
        /// HandleExternalEventActivity its external event, a DelayActivity its time-out. The
        /// winner is returned; a HandleExternalEventActivity has then received its event.
        /// </summary>
        internal Activity WaitFor(IList<Activity> events)
        {
            DelayActivity delay = events.OfType<DelayActivity>().OrderBy(candidate => candidate.TimeoutDuration).FirstOrDefault();
            DateTime deadline = delay == null ? DateTime.MaxValue : DateTime.UtcNow + delay.TimeoutDuration;
            lock (this.sync)
            {
                this.arrived = null;
                this.waitingFor = events;
                this.busy = false;
                Monitor.PulseAll(this.sync);
                while (this.arrived == null)
                {
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        this.arrived = delay;
                    }
                    else
                    {
                        Monitor.Wait(this.sync, delay == null ? Timeout.InfiniteTimeSpan : left);
                    }
                }
                this.waitingFor = null;
                this.busy = true;
            }
            HandleExternalEventActivity handler = this.arrived as HandleExternalEventActivity;
            if (handler != null)
            {
                handler.Receive(this.arrivedSender, this.arrivedArgs);
            }
            return this.arrived;
        }

        /// <summary>
        /// Waits while the instance is busy, then hands the event to the activity that waits for
        /// it and returns when the work that follows is done; where none waits, the event is dropped.
        /// </summary>
        internal void Deliver(Type interfaceType, string eventName, object sender, ExternalDataEventArgs e)
        {
            lock (this.sync)
            {
                while (this.busy)
                {
                    Monitor.Wait(this.sync);
                }
                Activity target = (this.waitingFor ?? new Activity[0]).OfType<HandleExternalEventActivity>()
                    .FirstOrDefault(candidate => candidate.InterfaceType == interfaceType && candidate.EventName == eventName);
                if (target == null)
                {
                    return;
                }
                this.arrived = target;
                this.arrivedSender = sender;
                this.arrivedArgs = e;
                this.waitingFor = null;
                this.busy = true;
                Monitor.PulseAll(this.sync);
                while (this.busy)
                {
                    Monitor.Wait(this.sync);
                }
            }
        }
    }

    public sealed class WorkflowCompletedEventArgs : EventArgs
    {
        internal WorkflowCompletedEventArgs()
        {
        }
    }

    public sealed class WorkflowTerminatedEventArgs : EventArgs
    {
        internal WorkflowTerminatedEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        /// <summary>
        /// The fault that left the root unhandled.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}

namespace System.Workflow.Runtime.Hosting
{
    /// <summary>
    /// Gives each started instance a background thread, so that the runtime keeps no process alive.
    /// </summary>
    internal static class WorkflowScheduler
    {
        internal static void Schedule(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }
    }
}
