/*
 * Defines a state machine workflow with four states. Active is the initial state and moves to
 * Resolved on Fixed. Resolved moves to Close on a further Fixed, and Close moves to Archived on
 * Archive, where the workflow completes. Each of the first three states runs a code activity on
 * entry that writes a console line. Events are matched to this instance through the id carried in
 * their ExternalDataEventArgs.
 */
using System;
using System.Workflow.Runtime;
using System.Workflow.Activities;

namespace Demo05
{
    public sealed class Workflow1 : StateMachineWorkflowActivity
    {
        private StateActivity Close;
        private StateActivity Resolved;
        private CodeActivity codeActivity1;
        private StateInitializationActivity stateInitializationActivity1;
        private SetStateActivity setStateActivity1;
        private HandleExternalEventActivity handleExternalEventActivity1;
        private EventDrivenActivity eventDrivenActivity1;
        private SetStateActivity setStateActivity2;
        private HandleExternalEventActivity handleExternalEventActivity2;
        private EventDrivenActivity eventDrivenActivity4;
        private CodeActivity codeActivity2;
        private StateInitializationActivity stateInitializationActivity2;
        private HandleExternalEventActivity handleExternalEventActivity3;
        private EventDrivenActivity eventDrivenActivity2;
        private StateInitializationActivity stateInitializationActivity3;
        private StateActivity Archived;
        private SetStateActivity setStateActivity3;
        private CodeActivity codeActivity3;
        private StateActivity Active;

        /// <summary>
        /// Builds the whole state and activity tree. The transition targets and the completed state
        /// are given as state name strings, which must match the Name of each StateActivity.
        /// </summary>
        public Workflow1()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.setStateActivity3 = new SetStateActivity();
            this.handleExternalEventActivity3 = new HandleExternalEventActivity();
            this.codeActivity3 = new CodeActivity();
            this.codeActivity2 = new CodeActivity();
            this.setStateActivity2 = new SetStateActivity();
            this.handleExternalEventActivity2 = new HandleExternalEventActivity();
            this.setStateActivity1 = new SetStateActivity();
            this.handleExternalEventActivity1 = new HandleExternalEventActivity();
            this.codeActivity1 = new CodeActivity();
            this.eventDrivenActivity2 = new EventDrivenActivity();
            this.stateInitializationActivity3 = new StateInitializationActivity();
            this.stateInitializationActivity2 = new StateInitializationActivity();
            this.eventDrivenActivity4 = new EventDrivenActivity();
            this.eventDrivenActivity1 = new EventDrivenActivity();
            this.stateInitializationActivity1 = new StateInitializationActivity();
            this.Archived = new StateActivity();
            this.Close = new StateActivity();
            this.Resolved = new StateActivity();
            this.Active = new StateActivity();

            this.setStateActivity3.Name = "setStateActivity3";
            this.setStateActivity3.TargetStateName = "Archived";

            this.handleExternalEventActivity3.EventName = "Archive";
            this.handleExternalEventActivity3.InterfaceType = typeof(IMyDocumentEvents);
            this.handleExternalEventActivity3.Name = "handleExternalEventActivity3";

            this.codeActivity3.Name = "codeActivity3";
            this.codeActivity3.ExecuteCode += new EventHandler(this.codeActivity3_ExecuteCode_1);

            this.codeActivity2.Name = "codeActivity2";
            this.codeActivity2.ExecuteCode += new EventHandler(this.codeActivity2_ExecuteCode);

            this.setStateActivity2.Name = "setStateActivity2";
            this.setStateActivity2.TargetStateName = "Close";

            this.handleExternalEventActivity2.EventName = "Fixed";
            this.handleExternalEventActivity2.InterfaceType = typeof(IMyDocumentEvents);
            this.handleExternalEventActivity2.Name = "handleExternalEventActivity2";

            this.setStateActivity1.Name = "setStateActivity1";
            this.setStateActivity1.TargetStateName = "Resolved";

            this.handleExternalEventActivity1.EventName = "Fixed";
            this.handleExternalEventActivity1.InterfaceType = typeof(IMyDocumentEvents);
            this.handleExternalEventActivity1.Name = "handleExternalEventActivity1";

            this.codeActivity1.Name = "codeActivity1";
            this.codeActivity1.ExecuteCode += new EventHandler(this.codeActivity1_ExecuteCode);

            this.eventDrivenActivity2.Activities.Add(this.handleExternalEventActivity3);
            this.eventDrivenActivity2.Activities.Add(this.setStateActivity3);
            this.eventDrivenActivity2.Name = "eventDrivenActivity2";

            this.stateInitializationActivity3.Activities.Add(this.codeActivity3);
            this.stateInitializationActivity3.Name = "stateInitializationActivity3";

            this.stateInitializationActivity2.Activities.Add(this.codeActivity2);
            this.stateInitializationActivity2.Name = "stateInitializationActivity2";

            this.eventDrivenActivity4.Activities.Add(this.handleExternalEventActivity2);
            this.eventDrivenActivity4.Activities.Add(this.setStateActivity2);
            this.eventDrivenActivity4.Name = "eventDrivenActivity4";

            this.eventDrivenActivity1.Activities.Add(this.handleExternalEventActivity1);
            this.eventDrivenActivity1.Activities.Add(this.setStateActivity1);
            this.eventDrivenActivity1.Name = "eventDrivenActivity1";

            this.stateInitializationActivity1.Activities.Add(this.codeActivity1);
            this.stateInitializationActivity1.Name = "stateInitializationActivity1";

            this.Archived.Name = "Archived";

            this.Close.Activities.Add(this.stateInitializationActivity3);
            this.Close.Activities.Add(this.eventDrivenActivity2);
            this.Close.Name = "Close";

            this.Resolved.Activities.Add(this.eventDrivenActivity4);
            this.Resolved.Activities.Add(this.stateInitializationActivity2);
            this.Resolved.Name = "Resolved";

            this.Active.Activities.Add(this.stateInitializationActivity1);
            this.Active.Activities.Add(this.eventDrivenActivity1);
            this.Active.Name = "Active";

            this.Activities.Add(this.Active);
            this.Activities.Add(this.Resolved);
            this.Activities.Add(this.Close);
            this.Activities.Add(this.Archived);
            this.CompletedStateName = "Archived";
            this.DynamicUpdateCondition = null;
            this.InitialStateName = "Active";
            this.Name = "Workflow1";
            this.CanModifyActivities = false;
        }

        /// <summary>
        /// Entry action of Active, the initial state, so it prints once, right after Start.
        /// </summary>
        private void codeActivity1_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("WF Started!");
        }

        private void handleExternalEventActivity1_Invoked(object sender, ExternalDataEventArgs e)
        {
        }

        /// <summary>
        /// Entry action of Resolved, which is reached on the first Fixed.
        /// </summary>
        private void codeActivity2_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("Entering State Resolved - " +
                this.WorkflowInstanceId.ToString());
        }

        private void codeActivity3_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("WF Completed");
        }


        private void codeActivity4_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("Entering State Close");
        }

        /// <summary>
        /// Entry action of Close, which is reached on the second Fixed.
        /// </summary>
        private void codeActivity3_ExecuteCode_1(object sender, EventArgs e)
        {
            Console.WriteLine("Entering State Close");
        }
    }
}
