/*
 * Hosts one Workflow1 instance and drives it from the console. After each Enter press it raises
 * the next event through DocumentMetadata: Fixed, then Fixed again, then Archive. The main thread
 * then blocks until the runtime reports that the workflow has completed or terminated.
 */
using System;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Threading;

namespace Demo05
{
    internal class Program
    {
        static void Main(string[] args)
        {
            using (WorkflowRuntime runtime = new WorkflowRuntime())
            {
                ExternalDataExchangeService service = new ExternalDataExchangeService();
                runtime.AddService(service);

                DocumentMetadata metadata = new DocumentMetadata();
                // Registering the object makes the exchange service subscribe to its events;
                // without this, FireFixed would have no handler to call.
                service.AddService(metadata);

                // Set from runtime threads when the workflow completes or terminates, so the
                // runtime is not disposed while the workflow is still running.
                AutoResetEvent waitHandle = new AutoResetEvent(false);
                runtime.WorkflowCompleted += delegate(object sender, WorkflowCompletedEventArgs e)
                {
                    waitHandle.Set();
                };
                runtime.WorkflowTerminated += delegate(object sender, WorkflowTerminatedEventArgs e)
                {
                    Console.WriteLine(e.Exception.Message);
                    waitHandle.Set();
                };

                WorkflowInstance instance =
                    runtime.CreateWorkflow(typeof(Workflow1));

                instance.Start();
                Console.WriteLine("Press Enter Key");
                Console.ReadLine();
                // The first Fixed moves Active to Resolved; the second moves Resolved to Close;
                // Archive then moves Close to Archived, the completed state.
                metadata.FireFixed(instance.InstanceId);
                Console.WriteLine("Press Enter Key");
                Console.ReadLine();
                metadata.FireFixed(instance.InstanceId);
                Console.WriteLine("Press Enter Key");
                Console.ReadLine();
                metadata.FireArchive(instance.InstanceId);
                waitHandle.WaitOne();
            }
        }
    }
}
