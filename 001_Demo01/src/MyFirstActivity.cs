/*
 * Defines a workflow activity that prints a fixed message to the console when it runs and carries
 * a string value through a registered dependency property. The DataExchange getter and setter both
 * go through the DataExchangeProperty key, so the value lives in the activity's dependency
 * property storage rather than in a field.
 */
using System;
using System.Workflow.ComponentModel;

namespace Demo01
{
    public class MyFirstActivity : Activity
    {
        #region Activity's constructor
        public MyFirstActivity ()
        {
            InitializeComponent();
        }
        #endregion

        #region Activity's Depedency Properties
        public string DataExchange
        {
            get
            {
                return ( (string)(base.GetValue ( MyFirstActivity.DataExchangeProperty )));
            }
            set
            {
                base.SetValue ( MyFirstActivity.DataExchangeProperty, value );
            }
        }
        public static readonly DependencyProperty DataExchangeProperty =
        DependencyProperty.Register ( "DataExchange", typeof(System.String), typeof(Demo01.MyFirstActivity), new PropertyMetadata ( default(DependencyPropertyOptions) ) );
        #endregion

        #region Activity run-time callback procedures
        /// <summary>
        /// Writes without a trailing newline, then returns whatever status the base activity's
        /// Execute reports.
        /// </summary>
        protected override ActivityExecutionStatus Execute ( ActivityExecutionContext executionContext )
        {
            Console.Write ( "Doing the job!" );
            return base.Execute ( executionContext );
        }
        #endregion

        #region Designer generated code

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.Name = "MyFirstActivity";
        }

        #endregion
    }
}
