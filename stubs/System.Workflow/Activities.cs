// Stand-in for the Windows Workflow Foundation 3 runtime (see README.md and STAND-IN.md): written
// from what the five programs call, not from the original library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace System.Workflow.Activities
{
    public class SequenceActivity : CompositeActivity
    {
    }

    public class SequentialWorkflowActivity : SequenceActivity
    {
    }

    /// <summary>
    /// Raises ExecuteCode, with itself as the sender.
    /// </summary>
    public sealed class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            this.ExecuteCode?.Invoke(this, EventArgs.Empty);
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Waits for the event EventName of InterfaceType raised for its workflow instance.
    /// </summary>
    public sealed class HandleExternalEventActivity : Activity
    {
        public HandleExternalEventActivity()
        {
            this.ParameterBindings = new List<WorkflowParameterBinding>();
        }

        public Type InterfaceType { get; set; }

        public string EventName { get; set; }

        public IList<WorkflowParameterBinding> ParameterBindings { get; private set; }

        public event EventHandler<ExternalDataEventArgs> Invoked;

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            executionContext.Instance.WaitFor(new Activity[] { this });
            return ActivityExecutionStatus.Closed;
        }

        /// <summary>
        /// Gives the bindings named "e" and "sender" the event's arguments and sender, then raises
        /// Invoked.
        /// </summary>
        internal void Receive(object sender, ExternalDataEventArgs e)
        {
            foreach (WorkflowParameterBinding binding in this.ParameterBindings)
            {
                binding.BindScope = this;
                if (binding.ParameterName == "e")
                {
                    binding.Value = e;
                }
                else if (binding.ParameterName == "sender")
                {
                    binding.Value = sender;
                }
            }
            this.Invoked?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Ends when TimeoutDuration has passed.
    /// </summary>
    public sealed class DelayActivity : Activity
    {
        public TimeSpan TimeoutDuration { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            executionContext.Instance.WaitFor(new Activity[] { this });
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Its first child is the event; the other children run after the event has arrived.
    /// </summary>
    public sealed class EventDrivenActivity : SequenceActivity
    {
    }

    /// <summary>
    /// Waits on the first child of every EventDrivenActivity at once; the first event to arrive
    /// runs the rest of its branch, and the others stop waiting.
    /// </summary>
    public sealed class ListenActivity : CompositeActivity
    {
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            ListenActivity.Listen(executionContext, this.Activities.OfType<EventDrivenActivity>());
            return ActivityExecutionStatus.Closed;
        }

        internal static void Listen(ActivityExecutionContext executionContext, IEnumerable<EventDrivenActivity> branches)
        {
            Activity winner = executionContext.Instance.WaitFor(branches.Select(branch => branch.Activities[0]).ToList());
            winner.Parent.RunInOrder(executionContext, winner.Parent.Activities.Skip(1));
        }
    }

    /// <summary>
    /// Runs the state named InitialStateName, then each state that a SetStateActivity names,
    /// until it enters CompletedStateName.
    /// </summary>
    public class StateMachineWorkflowActivity : CompositeActivity
    {
        internal string targetStateName;

        public string InitialStateName { get; set; }

        public string CompletedStateName { get; set; }

        /// <summary>
        /// Kept, not used: the stand-in has no dynamic update.
        /// </summary>
        public object DynamicUpdateCondition { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            for (string state = this.InitialStateName; state != this.CompletedStateName; state = this.targetStateName)
            {
                this.targetStateName = null;
                this.Find(state).Execute(executionContext);
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Entered, it runs its StateInitializationActivity children, then listens on its
    /// EventDrivenActivity branches until one of them has set the next state.
    /// </summary>
    public sealed class StateActivity : CompositeActivity
    {
        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            StateMachineWorkflowActivity machine = (StateMachineWorkflowActivity)this.Root;
            this.RunInOrder(executionContext, this.Activities.OfType<StateInitializationActivity>());
            while (machine.targetStateName == null)
            {
                ListenActivity.Listen(executionContext, this.Activities.OfType<EventDrivenActivity>());
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class StateInitializationActivity : SequenceActivity
    {
    }

    /// <summary>
    /// Names the state that the state machine enters when the current branch ends.
    /// </summary>
    public sealed class SetStateActivity : Activity
    {
        public string TargetStateName { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            ((StateMachineWorkflowActivity)this.Root).targetStateName = this.TargetStateName;
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// Marks an interface whose events the ExternalDataExchangeService hands to workflows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class ExternalDataExchangeAttribute : Attribute
    {
    }

    /// <summary>
    /// The arguments of an external event; InstanceId is the workflow instance it is meant for.
    /// </summary>
    public class ExternalDataEventArgs : EventArgs
    {
        public ExternalDataEventArgs(Guid instanceId)
        {
            this.InstanceId = instanceId;
        }

        public Guid InstanceId { get; private set; }
    }

    /// <summary>
    /// Subscribes to the events of the host's services and hands each to the workflow instance it
    /// is meant for.
    /// </summary>
    public class ExternalDataExchangeService
    {
        internal WorkflowRuntime Runtime;

        /// <summary>
        /// Subscribes to every event of every interface of the service marked ExternalDataExchange.
        /// </summary>
        public void AddService(object service)
        {
            foreach (Type contract in service.GetType().GetInterfaces().Where(type => type.IsDefined(typeof(ExternalDataExchangeAttribute), false)))
            {
                foreach (EventInfo contractEvent in contract.GetEvents())
                {
                    Action<object, ExternalDataEventArgs> raise = (sender, e) => this.Runtime.Deliver(contract, contractEvent.Name, sender, e);
                    contractEvent.AddEventHandler(service, Delegate.CreateDelegate(contractEvent.EventHandlerType, raise.Target, raise.Method));
                }
            }
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    // Part 001 imports this namespace but uses nothing from it, and a namespace exists for another
    // assembly only while it holds a type: this one is here for that reason alone.
    internal static class NamespaceMarker
    {
    }
}
