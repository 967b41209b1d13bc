// Helper of the stand-ins in this folder: runs one of the Debian programs that do their work.
using System.Diagnostics;

namespace System.Speech
{
    internal static class ExternalProgram
    {
        /// <summary>Runs the program to its end and returns its output; a failure throws with its message.</summary>
        public static string Run(string fileName, string standardInput, params string[] arguments)
        {
            var info = new ProcessStartInfo(fileName, arguments)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(standardInput);
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(fileName + " failed: " + error.Result.Trim());
                return output.Result;
            }
        }
    }
}
