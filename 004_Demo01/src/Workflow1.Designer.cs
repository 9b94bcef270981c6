using System;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace Demo01
{
    partial class Workflow1
    {
        #region Designer generated code

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            ActivityBind activitybind1 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding1 = new WorkflowParameterBinding();
            ActivityBind activitybind2 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding2 = new WorkflowParameterBinding();
            ActivityBind activitybind3 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding3 = new WorkflowParameterBinding();
            this.codeActivity2 = new CodeActivity();
            this.handleExternalEventActivity2 = new HandleExternalEventActivity();
            this.codeActivity3 = new CodeActivity();
            this.delayActivity1 = new DelayActivity();
            this.codeActivity1 = new CodeActivity();
            this.handleExternalEventActivity1 = new HandleExternalEventActivity();
            this.eventDrivenActivity3 = new EventDrivenActivity();
            this.eventDrivenActivity2 = new EventDrivenActivity();
            this.eventDrivenActivity1 = new EventDrivenActivity();
            this.listenActivity1 = new ListenActivity();
            // 
            // codeActivity2
            // 
            this.codeActivity2.Name = "codeActivity2";
            this.codeActivity2.ExecuteCode += new EventHandler(this.codeActivity2_ExecuteCode);
            // 
            // handleExternalEventActivity2
            // 
            this.handleExternalEventActivity2.EventName = "HeatProfileReachedSignal";
            this.handleExternalEventActivity2.InterfaceType = typeof(Demo01.IFurnaceControl);
            this.handleExternalEventActivity2.Name = "handleExternalEventActivity2";
            activitybind1.Name = "Workflow1";
            activitybind1.Path = "ProfileReachedData";
            workflowparameterbinding1.ParameterName = "e";
            workflowparameterbinding1.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind1);
            activitybind2.Name = "Workflow1";
            activitybind2.Path = "ProfileReachedSender";
            workflowparameterbinding2.ParameterName = "sender";
            workflowparameterbinding2.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind2);
            this.handleExternalEventActivity2.ParameterBindings.Add(workflowparameterbinding1);
            this.handleExternalEventActivity2.ParameterBindings.Add(workflowparameterbinding2);
            this.handleExternalEventActivity2.Invoked += new EventHandler<ExternalDataEventArgs>(this.handleExternalEventActivity2_Invoked);
            // 
            // codeActivity3
            // 
            this.codeActivity3.Name = "codeActivity3";
            this.codeActivity3.ExecuteCode += new EventHandler(this.codeActivity3_ExecuteCode);
            // 
            // delayActivity1
            // 
            this.delayActivity1.Name = "delayActivity1";
            this.delayActivity1.TimeoutDuration = TimeSpan.Parse("00:00:50");
            // 
            // codeActivity1
            // 
            this.codeActivity1.Name = "codeActivity1";
            this.codeActivity1.ExecuteCode += new EventHandler(this.codeActivity1_ExecuteCode);
            // 
            // handleExternalEventActivity1
            // 
            this.handleExternalEventActivity1.EventName = "HeatAlarmSignal";
            this.handleExternalEventActivity1.InterfaceType = typeof(Demo01.IFurnaceControl);
            this.handleExternalEventActivity1.Name = "handleExternalEventActivity1";
            activitybind3.Name = "Workflow1";
            activitybind3.Path = "AlarmSignalData";
            workflowparameterbinding3.ParameterName = "e";
            workflowparameterbinding3.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind3);
            this.handleExternalEventActivity1.ParameterBindings.Add(workflowparameterbinding3);
            this.handleExternalEventActivity1.Invoked += new EventHandler<ExternalDataEventArgs>(this.handleExternalEventActivity1_Invoked);
            // 
            // eventDrivenActivity3
            // 
            this.eventDrivenActivity3.Activities.Add(this.handleExternalEventActivity2);
            this.eventDrivenActivity3.Activities.Add(this.codeActivity2);
            this.eventDrivenActivity3.Name = "eventDrivenActivity3";
            // 
            // eventDrivenActivity2
            // 
            this.eventDrivenActivity2.Activities.Add(this.delayActivity1);
            this.eventDrivenActivity2.Activities.Add(this.codeActivity3);
            this.eventDrivenActivity2.Name = "eventDrivenActivity2";
            // 
            // eventDrivenActivity1
            // 
            this.eventDrivenActivity1.Activities.Add(this.handleExternalEventActivity1);
            this.eventDrivenActivity1.Activities.Add(this.codeActivity1);
            this.eventDrivenActivity1.Name = "eventDrivenActivity1";
            // 
            // listenActivity1
            // 
            this.listenActivity1.Activities.Add(this.eventDrivenActivity1);
            this.listenActivity1.Activities.Add(this.eventDrivenActivity2);
            this.listenActivity1.Activities.Add(this.eventDrivenActivity3);
            this.listenActivity1.Name = "listenActivity1";
            // 
            // Workflow1
            // 
            this.Activities.Add(this.listenActivity1);
            this.Name = "Workflow1";
            this.CanModifyActivities = false;
        }

        #endregion

        private CodeActivity codeActivity3;
        private HandleExternalEventActivity handleExternalEventActivity1;
        private EventDrivenActivity eventDrivenActivity2;
        private EventDrivenActivity eventDrivenActivity1;
        private DelayActivity delayActivity1;
        private EventDrivenActivity eventDrivenActivity3;
        private CodeActivity codeActivity2;
        private HandleExternalEventActivity handleExternalEventActivity2;
        private CodeActivity codeActivity1;
        private ListenActivity listenActivity1;
    }
}
