/*
 * Hosts the workflow runtime and starts one HelloWorldWorkflow instance. It blocks until the
 * instance completes or terminates, then waits for Enter before the runtime is disposed.
 */
namespace Demo01
{
    using System;
    using System.Workflow.Runtime;
    using System.Workflow.Runtime.Hosting;
    using System.Workflow.Activities;
    using System.Threading;

    class Program
    {
        static void Main(string[] args)
        {
            using (WorkflowRuntime workflowRuntime = new WorkflowRuntime())
            {
                // Set by either the completed handler or the terminated handler, so Main does not
                // dispose the runtime while the instance is still running.
                AutoResetEvent waitHandle = new AutoResetEvent(false);
                workflowRuntime.WorkflowCompleted += delegate(object sender, WorkflowCompletedEventArgs e) { waitHandle.Set(); };
                workflowRuntime.WorkflowTerminated += delegate(object sender, WorkflowTerminatedEventArgs e)
                {
                    Console.WriteLine(e.Exception.Message);
                    Console.WriteLine("Exception Found! Press Enter to continue");
                    // The pause comes before Set, so Main stays blocked until Enter is pressed.
                    Console.ReadLine();
                    waitHandle.Set(); 
                };

                WorkflowInstance instance = workflowRuntime.CreateWorkflow(typeof(HelloWorldWorkflow));
                instance.Start();

                waitHandle.WaitOne();

                // This line prints on both the completed path and the terminated path.
                Console.WriteLine("Workflow Terminated - Press Enter to continue");
                Console.ReadLine();
                
            }
        }
    }
}
