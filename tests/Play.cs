using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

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
        /// Builds the site "shop.com" of " Acme" with the default logo and lands in the game.
        /// </summary>
        public static readonly string[] Site = { "type Canvas/1/1 shop", "click Canvas/4", "type Canvas/2/1 Acme", "click Canvas/4", "wait 0.05" };

        /// <summary>
        /// From a new game to about 11.8K coins: a click, the first asset, the visitor bonus for
        /// its 50 diamonds, three more assets (70.67 hits/s), 150 seconds; the Asset tab is open.
        /// </summary>
        public static readonly string[] Coins = { "click Canvas/1", "click Canvas/5/1", "click Canvas/4/1/0/0/3", "click Canvas/5/3", "click Canvas/4/3/0/1/3", "wait 30", "click Canvas/5/1", "click Canvas/4/1/0/1/3", "click Canvas/4/1/0/2/3", "click Canvas/4/1/0/3/3", "wait 150" };

        /// <summary>
        /// Clicks on the web page, each worth hits per click.
        /// </summary>
        public static string[] Clicks(int count)
        {
            return Enumerable.Repeat("click Canvas/1", count).ToArray();
        }

        /// <summary>
        /// One list of commands from single commands and runs of them.
        /// </summary>
        public static string[] Commands(params object[] parts)
        {
            return parts.SelectMany(part => part as string[] ?? new[] { (string)part }).ToArray();
        }

        /// <summary>
        /// What each `show` printed, in order; a hidden object prints only its echo.
        /// </summary>
        public static string[] Shows(string output)
        {
            return ("\n" + output).Split("\n> ").Where(p => p.StartsWith("show")).Select(p => p.Trim()).ToArray();
        }

        public string Build(params string[] commands)
        {
            return Run(Site.Concat(commands).ToArray());
        }

        public string Rich(params string[] commands)
        {
            return Run(Site.Concat(Coins).Concat(commands).ToArray());
        }
    }
}
