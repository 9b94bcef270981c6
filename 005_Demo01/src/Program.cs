/*
 * Hosts a Windows Workflow Foundation runtime in a console process and runs a sequential workflow,
 * built in code, that prints two greetings.
 */
using System;

using System.Workflow;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace Demo_01
{
    class Program
    {
        static void Main(string[] args)
        {
            WorkflowRuntime workflowRuntime = new WorkflowRuntime();
            workflowRuntime.StartRuntime();

            WorkflowInstance workflowInstance =
                workflowRuntime.CreateWorkflow(typeof(HelloWorldByCode));
            // Start queues the instance on the runtime's default scheduler, which runs it on
            // another thread, so Main continues at once.
            workflowInstance.Start();           

            Console.WriteLine("Pls wait wait...");
            // Blocking keeps the process alive so the workflow can print.
            Console.ReadLine();
        }
        class HelloWorldByCode : SequentialWorkflowActivity
        {
            public HelloWorldByCode()
            {
                CodeActivity codeActivity1 =
                    new CodeActivity();
                codeActivity1.ExecuteCode +=
                    (sender, e) => { Console.WriteLine("Hello DDG!"); };

                CodeActivity codeActivity2 =
                    new CodeActivity();
                codeActivity2.ExecuteCode +=
                    (sender, e) => { Console.WriteLine("Hello everybody1!"); };

                // Children run in the order they are added.
                this.Activities.Add(codeActivity1);
                this.Activities.Add(codeActivity2);
            }
        }                
    }
}
