/*
 * Defines a sequential workflow that runs two MyFirstActivity children in the order they are
 * added: myFirstActivity1 with "ssss" first, then myFirstActivity2 with "ddd". The designer method
 * creates them in the reverse order.
 */
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel.Serialization;


namespace Demo01
{
    public sealed class Workflow1 : SequentialWorkflowActivity
    {
        public Workflow1()
        {
            InitializeComponent();
        }

        #region Designer generated code

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            this.myFirstActivity2 = new Demo01.MyFirstActivity();
            this.myFirstActivity1 = new Demo01.MyFirstActivity();
            // 
            // myFirstActivity2
            // 
            this.myFirstActivity2.DataExchange = "ddd";
            this.myFirstActivity2.Name = "myFirstActivity2";
            // 
            // myFirstActivity1
            // 
            this.myFirstActivity1.DataExchange = "ssss";
            this.myFirstActivity1.Name = "myFirstActivity1";
            // 
            // Workflow1
            // 
            this.Activities.Add(this.myFirstActivity1);
            this.Activities.Add(this.myFirstActivity2);
            this.Name = "Workflow1";
            this.CanModifyActivities = false;

        }

        #endregion

        private Demo01.MyFirstActivity myFirstActivity2;
        private Demo01.MyFirstActivity myFirstActivity1;
    }
}
