/*
 * Hosts one Workflow1 instance: registers the furnace trigger with the data exchange service,
 * starts the workflow, raises the profile-reached event after Enter is pressed, and blocks until
 * the workflow completes or terminates.
 */
using System;
using System.Threading;
using System.Workflow.Activities;
using System.Workflow.Runtime;

namespace Demo01 

{

    class Program 

    {

        static void Main(string[] args)

        {

            using (WorkflowRuntime workflowRuntime = new WorkflowRuntime())

            {

                ExternalDataExchangeService dataService = new ExternalDataExchangeService();

                // The exchange service is added to the runtime before the trigger is registered
                // with it.
                workflowRuntime.AddService(dataService);

                FurnaceControlTrigger furnaceControl = new FurnaceControlTrigger();

                dataService.AddService(furnaceControl);

                // Released by either completion or termination, so the main thread waits once for
                // whichever of these ends the workflow.
                var waitHandle = new AutoResetEvent(false);

                workflowRuntime.WorkflowCompleted += delegate(object sender, WorkflowCompletedEventArgs e) { waitHandle.Set(); };

                workflowRuntime.WorkflowTerminated += delegate(object sender, WorkflowTerminatedEventArgs e)

                    {

                        Console.WriteLine(e.Exception.Message);

                        waitHandle.Set();

                    };



                WorkflowInstance instance = workflowRuntime.CreateWorkflow(typeof(Demo01.Workflow1));

                instance.Start();

                Console.WriteLine("What about the furnace?");

                Console.ReadLine();

                furnaceControl.SetProfileSignal(instance.InstanceId, "200");

                waitHandle.WaitOne();

                Console.WriteLine("Terminated");

                Console.ReadLine();

            }

        }

    }

}
