/*
 * Starts one demo project with "dotnet run --no-build" from the solution root and collects its
 * standard output, line by line, into a buffer guarded by a lock. Tests poll that buffer through
 * Lines and WaitForLine, send bare Enter keystrokes, and wait for exit. Dispose kills the process
 * tree of a run that is still going.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Demos.Tests
{
    /// <summary>
    /// One of the five programs, started as the README starts it (after the build), with its
    /// standard input and output in the test's hands.
    /// </summary>
    internal sealed class ProgramRun : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public ProgramRun(string folder)
        {
            string root = AppContext.BaseDirectory;
            // Moves up one folder per pass from the test output folder until it finds the solution
            // file, so the project folder argument resolves from there.
            while (!File.Exists(Path.Combine(root, "WorkflowDemos.slnx")))
            {
                // BaseDirectory ends with a separator, and GetDirectoryName of "a/b/" is "a/b", so
                // without TrimEnd the first pass would not move up.
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "run --no-build --project " + folder);
            start.WorkingDirectory = root;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            // Keeps the dotnet first-run banner out of the captured lines.
            start.Environment["DOTNET_NOLOGO"] = "1";
            this.process = Process.Start(start);
            this.process.OutputDataReceived += (sender, e) =>
            {
                lock (this.output)
                {
                    // A null Data marks the end of the stream and adds nothing; each real line
                    // ends with "\n" so that Lines can split it.
                    this.output.Append(e.Data == null ? "" : e.Data + "\n");
                }
            };
            this.process.BeginOutputReadLine();
        }

        public string[] Lines
        {
            get
            {
                lock (this.output)
                {
                    // RemoveEmptyEntries also drops blank lines that the program prints, so exact
                    // comparisons never see them.
                    return this.output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }

        public bool WaitForLine(string line, int seconds)
        {
            // Rebuilds Lines on each check; returns false once the time runs out.
            return SpinWait.SpinUntil(() => this.Lines.Contains(line), TimeSpan.FromSeconds(seconds));
        }

        public void Enter()
        {
            this.process.StandardInput.WriteLine();
            this.process.StandardInput.Flush();
        }

        /// <summary>
        /// Whether the program ended within that time; its exit code where it did.
        /// </summary>
        public int? WaitForExit(int seconds)
        {
            // Returns null on timeout without killing the process; Dispose handles that.
            if (!this.process.WaitForExit(seconds * 1000))
            {
                return null;
            }
            // The timed overload can return before the async output handler finishes; this call
            // waits for redirected output to drain, so Lines is complete.
            this.process.WaitForExit();
            return this.process.ExitCode;
        }

        public void Dispose()
        {
            if (!this.process.HasExited)
            {
                // Kills the whole tree, which includes the demo process that dotnet run started,
                // not only dotnet itself.
                this.process.Kill(true);
            }
            this.process.Dispose();
        }
    }
}
