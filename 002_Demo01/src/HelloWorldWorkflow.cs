/*
 * Defines a sequential workflow that shows nested fault handling. The first step prints a line and
 * throws an ApplicationException. The handler attached to the enclosing sequence prints a notice
 * and then throws the exception held in ThrownSampleException. The workflow-level handler catches
 * that second fault and prints its message. InitializeComponent builds this activity tree when the
 * workflow is constructed.
 */
namespace Demo01
{
    using System;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;
    
    public sealed class HelloWorldWorkflow : SequentialWorkflowActivity
    {
        private ThrowActivity throwActivity1;
        private CodeActivity codeActivity3;
        private FaultHandlerActivity faultHandlerActivity2;
        private FaultHandlersActivity faultHandlersActivity2;
        private SequenceActivity sequenceActivity1;
        private FaultHandlersActivity faultHandlersActivity1;
        private CodeActivity codeActivity2;
        private FaultHandlerActivity faultHandlerActivity1;
        private CodeActivity codeActivity1;

        public HelloWorldWorkflow()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Key under which handlers of codeActivity1_ExecuteCode1 are stored through AddHandler and
        /// RemoveHandler, instead of in a delegate field.
        /// </summary>
        public static DependencyProperty codeActivity1_ExecuteCode1Event = DependencyProperty.Register("codeActivity1_ExecuteCode1", typeof(System.EventHandler), typeof(HelloWorldWorkflow));
        
        [System.ComponentModel.Category("Handlers")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        public event System.EventHandler codeActivity1_ExecuteCode1
        {
            add
            {
                this.AddHandler(codeActivity1_ExecuteCode1Event, value);
            }
            remove
            {
                this.RemoveHandler(codeActivity1_ExecuteCode1Event, value);
            }
        }
        
        private void Workflow1_Initialized(object sender, EventArgs e)
        {
        }
        
        private void Workflow1_Completed(object sender, EventArgs e)
        {
        }
        
        private void codeActivity1_ExecuteCode(object sender, EventArgs e)
        {
            System.Console.WriteLine("Hello World Again!");
            // This matches the ApplicationException FaultType of faultHandlerActivity1, so control
            // passes to the sequence's fault handler instead of continuing the sequence.
            throw new ApplicationException("everything is going wrong");
        }

        /// <summary>
        /// throwActivity1 is bound to ThrownSampleException, so the outer handler receives this
        /// instance, with message "My personal exception", rather than the exception thrown in
        /// codeActivity1.
        /// </summary>
        private System.ApplicationException thrownException = new ApplicationException("My personal exception");

        public System.ApplicationException ThrownSampleException
        {
            get { return thrownException; }
            set { thrownException = value; }
        }

        private void codeActivity2_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("Gotcha the Exception in the Activity!");
        }

        private void codeActivity3_ExecuteCode(object sender, EventArgs e)
        {
            Console.WriteLine("Entering the Global Exception Handler");
            // Reads the bound property rather than the caught fault, so the message printed is
            // whatever ThrownSampleException holds.
            Console.WriteLine("Exception was " + ThrownSampleException.Message);
        }

        /// <summary>
        /// The order of the Activities.Add calls sets the run order: codeActivity2 is added before
        /// throwActivity1, so the notice prints before the throw.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            ActivityBind exceptionBind = new ActivityBind();
            this.throwActivity1 = new ThrowActivity();
            this.codeActivity2 = new CodeActivity();
            this.codeActivity3 = new CodeActivity();
            this.faultHandlerActivity1 = new FaultHandlerActivity();
            this.faultHandlerActivity2 = new FaultHandlerActivity();
            this.faultHandlersActivity1 = new FaultHandlersActivity();
            this.codeActivity1 = new CodeActivity();
            this.faultHandlersActivity2 = new FaultHandlersActivity();
            this.sequenceActivity1 = new SequenceActivity();
            // 
            // throwActivity1
            // 
            exceptionBind.Name = "HelloWorldWorkflow";
            exceptionBind.Path = "ThrownSampleException";
            this.throwActivity1.FaultType = typeof(System.ApplicationException);
            this.throwActivity1.Name = "throwActivity1";
            this.throwActivity1.SetBinding(ThrowActivity.FaultProperty, exceptionBind);
            // 
            // codeActivity2
            // 
            this.codeActivity2.Name = "codeActivity2";
            this.codeActivity2.ExecuteCode += new System.EventHandler(this.codeActivity2_ExecuteCode);
            // 
            // codeActivity3
            // 
            this.codeActivity3.Name = "codeActivity3";
            this.codeActivity3.ExecuteCode += new System.EventHandler(this.codeActivity3_ExecuteCode);
            // 
            // faultHandlerActivity1
            // 
            this.faultHandlerActivity1.Activities.Add(this.codeActivity2);
            this.faultHandlerActivity1.Activities.Add(this.throwActivity1);
            this.faultHandlerActivity1.FaultType = typeof(System.ApplicationException);
            this.faultHandlerActivity1.Name = "faultHandlerActivity1";
            // 
            // faultHandlerActivity2
            // 
            this.faultHandlerActivity2.Activities.Add(this.codeActivity3);
            this.faultHandlerActivity2.FaultType = typeof(System.ApplicationException);
            this.faultHandlerActivity2.Name = "faultHandlerActivity2";
            // 
            // faultHandlersActivity1
            // 
            this.faultHandlersActivity1.Activities.Add(this.faultHandlerActivity1);
            this.faultHandlersActivity1.Name = "faultHandlersActivity1";
            // 
            // codeActivity1
            // 
            this.codeActivity1.Name = "codeActivity1";
            this.codeActivity1.ExecuteCode += new System.EventHandler(this.codeActivity1_ExecuteCode);
            // 
            // faultHandlersActivity2
            // 
            this.faultHandlersActivity2.Activities.Add(this.faultHandlerActivity2);
            this.faultHandlersActivity2.Name = "faultHandlersActivity2";
            // 
            // sequenceActivity1
            // 
            this.sequenceActivity1.Activities.Add(this.codeActivity1);
            this.sequenceActivity1.Activities.Add(this.faultHandlersActivity1);
            this.sequenceActivity1.Name = "sequenceActivity1";
            // 
            // HelloWorldWorkflow
            // 
            this.Activities.Add(this.sequenceActivity1);
            this.Activities.Add(this.faultHandlersActivity2);
            this.Name = "HelloWorldWorkflow";
            this.CanModifyActivities = false;
        }
    }
}
