// Stand-in for the Windows Workflow Foundation 3 runtime (see README.md and STAND-IN.md): written
// from what the five programs call, not from the original library.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Transactions;
using System.Workflow.Runtime;

namespace System.Workflow.ComponentModel
{
    /// <summary>
    /// Keeps a value per object and dependency property; a property given an ActivityBind reads and
    /// writes through it instead.
    /// </summary>
    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        private readonly Dictionary<DependencyProperty, ActivityBind> binds = new Dictionary<DependencyProperty, ActivityBind>();

        /// <summary>
        /// The activity from which this object's binds look for the activity they name.
        /// </summary>
        internal Activity BindScope;

        public object GetValue(DependencyProperty dependencyProperty)
        {
            ActivityBind bind;
            object value;
            if (this.binds.TryGetValue(dependencyProperty, out bind))
            {
                return bind.GetValue(this.BindScope);
            }
            return this.values.TryGetValue(dependencyProperty, out value) ? value : null;
        }

        public void SetValue(DependencyProperty dependencyProperty, object value)
        {
            ActivityBind bind;
            if (this.binds.TryGetValue(dependencyProperty, out bind))
            {
                bind.SetValue(this.BindScope, value);
            }
            else
            {
                this.values[dependencyProperty] = value;
            }
        }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            this.binds[dependencyProperty] = bind;
        }

        public void AddHandler(DependencyProperty dependencyEvent, object value)
        {
            this.SetValue(dependencyEvent, Delegate.Combine((Delegate)this.GetValue(dependencyEvent), (Delegate)value));
        }

        public void RemoveHandler(DependencyProperty dependencyEvent, object value)
        {
            this.SetValue(dependencyEvent, Delegate.Remove((Delegate)this.GetValue(dependencyEvent), (Delegate)value));
        }
    }

    /// <summary>
    /// The key under which a DependencyObject keeps a value; each registration makes a new one.
    /// </summary>
    public sealed class DependencyProperty
    {
        private DependencyProperty()
        {
        }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
        {
            return new DependencyProperty();
        }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return new DependencyProperty();
        }
    }

    /// <summary>
    /// Options of a dependency property. The stand-in keeps none, so no option changes anything.
    /// </summary>
    public enum DependencyPropertyOptions
    {
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(DependencyPropertyOptions options)
        {
        }
    }

    /// <summary>
    /// Binds a dependency property to the public property Path of the activity named Name in the
    /// same workflow.
    /// </summary>
    public sealed class ActivityBind
    {
        public string Name { get; set; }

        public string Path { get; set; }

        internal object GetValue(Activity scope)
        {
            Activity target = scope.Root.Find(this.Name);
            return target.GetType().GetProperty(this.Path).GetValue(target);
        }

        internal void SetValue(Activity scope, object value)
        {
            Activity target = scope.Root.Find(this.Name);
            target.GetType().GetProperty(this.Path).SetValue(target, value);
        }
    }

    public enum ActivityExecutionStatus
    {
        Closed
    }

    /// <summary>
    /// Handed down the tree while an instance runs; it leads the waiting activities to their instance.
    /// </summary>
    public sealed class ActivityExecutionContext
    {
        internal ActivityExecutionContext(WorkflowInstance instance)
        {
            this.Instance = instance;
        }

        internal WorkflowInstance Instance { get; private set; }
    }

    public class Activity : DependencyObject
    {
        internal Guid instanceId;

        public Activity()
        {
            this.BindScope = this;
        }

        public string Name { get; set; }

        public CompositeActivity Parent { get; internal set; }

        /// <summary>
        /// The id of the workflow instance whose tree holds this activity.
        /// </summary>
        public Guid WorkflowInstanceId
        {
            get { return this.Root.instanceId; }
        }

        internal Activity Root
        {
            get { return this.Parent == null ? this : this.Parent.Root; }
        }

        /// <summary>
        /// This activity or the first one below it that has that name; null where none has.
        /// </summary>
        internal Activity Find(string name)
        {
            if (this.Name == name)
            {
                return this;
            }
            CompositeActivity composite = this as CompositeActivity;
            return composite == null ? null : composite.Activities.Select(child => child.Find(name)).FirstOrDefault(found => found != null);
        }

        /// <summary>
        /// Runs the activity to its end on the instance's thread; the base does nothing more.
        /// </summary>
        protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return ActivityExecutionStatus.Closed;
        }
    }

    /// <summary>
    /// An activity of child activities, which by default run in the order they were added.
    /// </summary>
    public class CompositeActivity : Activity
    {
        public CompositeActivity()
        {
            this.Activities = new ActivityCollection(this);
        }

        public ActivityCollection Activities { get; private set; }

        /// <summary>
        /// Kept, but checked nowhere: children may be added whatever it says.
        /// </summary>
        protected bool CanModifyActivities { get; set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            this.RunInOrder(executionContext, this.Activities);
            return ActivityExecutionStatus.Closed;
        }

        /// <summary>
        /// Runs the children in order, leaving out the fault handlers. A fault that one of them
        /// throws runs the first of this activity's fault handlers whose FaultType takes it, and
        /// this activity then ends normally; without one the fault goes on out.
        /// </summary>
        internal void RunInOrder(ActivityExecutionContext executionContext, IEnumerable<Activity> children)
        {
            try
            {
                foreach (Activity child in children.Where(child => !(child is FaultHandlersActivity)))
                {
                    child.Execute(executionContext);
                }
            }
            catch (Exception fault)
            {
                FaultHandlerActivity handler = this.Activities.OfType<FaultHandlersActivity>()
                    .SelectMany(handlers => handlers.Activities.OfType<FaultHandlerActivity>())
                    .FirstOrDefault(candidate => candidate.FaultType.IsInstanceOfType(fault));
                if (handler == null)
                {
                    throw;
                }
                handler.Execute(executionContext);
            }
        }
    }

    /// <summary>
    /// The children of a composite activity; adding one makes the composite its parent.
    /// </summary>
    public sealed class ActivityCollection : Collection<Activity>
    {
        private readonly CompositeActivity owner;

        internal ActivityCollection(CompositeActivity owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Activity item)
        {
            item.Parent = this.owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// The fault handlers of the composite that holds it; it never runs in the normal flow.
    /// </summary>
    public sealed class FaultHandlersActivity : CompositeActivity
    {
    }

    /// <summary>
    /// Runs its children when a fault of FaultType, or of a type derived from it, reaches its
    /// composite.
    /// </summary>
    public sealed class FaultHandlerActivity : CompositeActivity
    {
        public Type FaultType { get; set; }
    }

    /// <summary>
    /// Throws Fault, or a new FaultType where Fault is null.
    /// </summary>
    public sealed class ThrowActivity : Activity
    {
        public static readonly DependencyProperty FaultProperty = DependencyProperty.Register("Fault", typeof(Exception), typeof(ThrowActivity));

        public Type FaultType { get; set; }

        public Exception Fault
        {
            get { return (Exception)this.GetValue(ThrowActivity.FaultProperty); }
            set { this.SetValue(ThrowActivity.FaultProperty, value); }
        }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            throw this.Fault ?? (Exception)Activator.CreateInstance(this.FaultType);
        }
    }

    /// <summary>
    /// Runs its children in order inside a System.Transactions scope of the isolation level in
    /// TransactionOptions, and completes the scope.
    /// </summary>
    public sealed class TransactionScopeActivity : CompositeActivity
    {
        public TransactionScopeActivity()
        {
            this.TransactionOptions = new WorkflowTransactionOptions();
        }

        public WorkflowTransactionOptions TransactionOptions { get; private set; }

        protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            System.Transactions.TransactionOptions options = new System.Transactions.TransactionOptions();
            options.IsolationLevel = this.TransactionOptions.IsolationLevel;
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                base.Execute(executionContext);
                scope.Complete();
            }
            return ActivityExecutionStatus.Closed;
        }
    }

    public sealed class WorkflowTransactionOptions
    {
        public IsolationLevel IsolationLevel { get; set; }
    }

    /// <summary>
    /// Names a parameter of an external event; its Value receives that parameter when the event
    /// arrives.
    /// </summary>
    public sealed class WorkflowParameterBinding : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(WorkflowParameterBinding));

        public string ParameterName { get; set; }

        public object Value
        {
            get { return this.GetValue(WorkflowParameterBinding.ValueProperty); }
            set { this.SetValue(WorkflowParameterBinding.ValueProperty, value); }
        }
    }
}

// The programs import these namespaces but use nothing from them, and a namespace exists for another
// assembly only while it holds a type: each holds one internal type for that reason alone.
namespace System.Workflow.ComponentModel.Design
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Workflow.ComponentModel.Compiler
{
    internal static class NamespaceMarker
    {
    }
}

namespace System.Workflow.ComponentModel.Serialization
{
    internal static class NamespaceMarker
    {
    }
}
