/*
 * Hosts the workflow runtime in a console process, starts one Workflow1 instance and blocks until
 * it ends. The completed and terminated handlers both signal the same AutoResetEvent, so either
 * outcome releases the wait.
 */
using System;
using System.Workflow.Activities;
using System.Workflow.Runtime;
using System.Threading;

namespace Demo01
{
    class Program
    {
        static void Main ( string[] args )
        {
            using ( WorkflowRuntime runtime = new WorkflowRuntime() )
            {
                AutoResetEvent waitHandle = new AutoResetEvent ( false );
                runtime.WorkflowCompleted += delegate(object sender, WorkflowCompletedEventArgs e)
                {
                    waitHandle.Set();
                };
                runtime.WorkflowTerminated +=   delegate(object sender, WorkflowTerminatedEventArgs e)
                                                {
                                                    Console.WriteLine ( e.Exception.Message );
                                                    waitHandle.Set();
                                                };

                // The handlers are attached before Start, so a workflow that finishes quickly
                // still signals the event.
                WorkflowInstance instance = runtime.CreateWorkflow ( typeof(Demo01.Workflow1) );
                instance.Start();
                waitHandle.WaitOne();
                Console.WriteLine ( "Workflow Terminated!" );
                Console.ReadLine();
            }

        }
    }
}
