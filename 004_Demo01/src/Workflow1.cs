/*
 * Sequential workflow built around one Listen activity that waits for whichever comes first: the
 * alarm event, the profile-reached event, or a 50-second delay, then runs that branch's code step
 * and ends. The designer binds the events' e and sender parameters to the dependency properties
 * declared here, so they are filled before the following code activity reads them. The handlers
 * only write to the console.
 */
using System;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace Demo01

{

    public sealed partial class Workflow1 : SequentialWorkflowActivity

    {

        /// <summary>
        /// Backing store for AlarmSignalData, bound to the alarm event's e parameter.
        /// </summary>
        public static DependencyProperty AlarmSignalDataProperty =

            DependencyProperty.Register("AlarmSignalData",

                                        typeof(Demo01.HeatProfileArgs),

                                        typeof(Demo01.Workflow1));

        public static DependencyProperty ProfileReachedDataProperty =

                    DependencyProperty.Register("ProfileReachedData",

                                        typeof(Demo01.HeatProfileArgs),

                                        typeof(Demo01.Workflow1));

        /// <summary>
        /// Bound to the profile event's sender parameter, so it is typed object.
        /// </summary>
        public static DependencyProperty ProfileReachedSenderProperty =

                DependencyProperty.Register("ProfileReachedSender",

                                        typeof(System.Object),

                                        typeof(Demo01.Workflow1));

        /// <summary>
        /// Builds the activity tree and its bindings, so it runs whenever the runtime creates this
        /// workflow type.
        /// </summary>
        public Workflow1()

        {

            InitializeComponent();

        }

        /// <summary>
        /// Fires as the alarm event is received, before codeActivity1 runs in the same branch.
        /// </summary>
        private void handleExternalEventActivity1_Invoked(object sender, ExternalDataEventArgs e)

        {

            Console.WriteLine(e.InstanceId);

        }

        /// <summary>
        /// Runs after handleExternalEventActivity1, so AlarmSignalData already holds that event's
        /// args and Temperature is the string passed to SetHeatAlarmSignal.
        /// </summary>
        private void codeActivity1_ExecuteCode(object sender, EventArgs e)

        {

            Console.WriteLine(AlarmSignalData.Temperature);

        }



        [System.ComponentModel.Browsable(true)]

        [System.ComponentModel.Category("Parameters")]

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]

        public HeatProfileArgs AlarmSignalData

        {

            get

            {

                return ((HeatProfileArgs)(base.GetValue(Workflow1.AlarmSignalDataProperty)));

            }

            set

            {

                base.SetValue(Workflow1.AlarmSignalDataProperty, value);

            }

        }

        /// <summary>
        /// Reached only when neither event arrives within the 50-second delay.
        /// </summary>
        private void codeActivity3_ExecuteCode(object sender, EventArgs e)

        {

            Console.WriteLine("Timeout Expired!");

        }

        private void handleExternalEventActivity2_Invoked(object sender, ExternalDataEventArgs e)

        {

        }

        [System.ComponentModel.Browsable(true)]

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]

        [System.ComponentModel.Category("Parameters")]

        public HeatProfileArgs ProfileReachedData

        {

            get

            {

                return ((HeatProfileArgs)(base.GetValue(Workflow1.ProfileReachedDataProperty)));

            }

            set

            {

                base.SetValue(Workflow1.ProfileReachedDataProperty, value);

            }

        }

        /// <summary>
        /// Runs after the profile event; with the host's call this prints 200, then the string form
        /// of the bound sender.
        /// </summary>
        private void codeActivity2_ExecuteCode(object sender, EventArgs e)

        {

            Console.WriteLine(ProfileReachedData.Temperature);

            Console.WriteLine(ProfileReachedSender.ToString());

        }



        [System.ComponentModel.Category("Parameters")]

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]

        [System.ComponentModel.Browsable(true)]

        public object ProfileReachedSender

        {

            get

            {

                return base.GetValue(Workflow1.ProfileReachedSenderProperty);

            }

            set

            {

                base.SetValue(Workflow1.ProfileReachedSenderProperty, value);

            }

        }

    }

}
