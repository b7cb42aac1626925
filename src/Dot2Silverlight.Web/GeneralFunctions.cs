/*
 * Runs dot to turn a source file into xdot output in a target file. It returns dot's error text
 * when the exit code is nonzero, and an empty string otherwise.
 */
using System;
using System.Diagnostics;
using System.Web;

namespace Dot2Silverlight.Web
{
    public class GeneralFunctions
    {
        public string ExecuteCommandDot(String source_file, String target_file)
        {
            Process process = new Process();
            String finalResult = "";

            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;

            process.StartInfo.FileName = Definitions.DOT_PATH;
            process.StartInfo.Arguments = " -Txdot \"" + source_file + "\" -o \""
                                              + target_file + "\"";

            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;

            process.Start();

            // Stderr is read asynchronously while stdout is read to its end, so neither full pipe
            // can stall the child process.
            System.Threading.Tasks.Task<string> errorReader = process.StandardError.ReadToEndAsync();
            string result = process.StandardOutput.ReadToEnd();
            string errorResult = errorReader.Result;

            process.WaitForExit();

            // On success, the error text is dropped. A failing run that wrote nothing to stderr
            // also returns an empty string.
            if (process.ExitCode != 0)
            {
                finalResult = errorResult;
            }

            return finalResult;
        }
    }
}
