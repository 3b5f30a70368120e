using System;
using System.Diagnostics;
using System.IO;

using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays the game as a player would: the built host as its own process, with its own save
    /// folder, fed one command a line.
    /// </summary>
    sealed class Play
    {
        public readonly string Folder = Directory.CreateTempSubdirectory("obretix").FullName;

        /// <summary>
        /// Runs the host to the end of the commands and returns what it printed; it fails on
        /// anything written to standard error.
        /// </summary>
        public string Run(params string[] commands)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.Environment["PERSISTENT_DATA_PATH"] = Folder;
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(string.Join("\n", commands) + "\n");
                process.StandardInput.Close();
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal("", error.Result);
                return output;
            }
        }

        /// <summary>
        /// Builds the site "shop.com" of " Acme" with the default logo, ending in the game.
        /// </summary>
        public string Build(params string[] commands)
        {
            string[] build = { "type Canvas/1/1 shop", "click Canvas/4", "type Canvas/2/1 Acme", "click Canvas/4", "wait 0.05" };
            string[] all = new string[build.Length + commands.Length];
            build.CopyTo(all, 0);
            commands.CopyTo(all, build.Length);
            return Run(all);
        }
    }
}
