using System;
using System.Linq;
using PhoneHost;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the app in the phone host against the services stand-in, as the README's start
    /// command does: each test launches the app anew and drives it with the host's commands.
    /// </summary>
    public abstract class AppTest : IClassFixture<Services>, IDisposable
    {
        protected readonly Services Services;
        private Host _phone;

        protected AppTest(Services services)
        {
            Services = services;
        }

        /// <summary>Launches the app; position is the phone's "latitude,longitude", or none.</summary>
        protected string Launch(string position = null)
        {
            if (_phone != null) _phone.Quit();
            Environment.SetEnvironmentVariable("KTV_POSITION", position);
            // The host's quiet time before it prints a screen; the default 400 ms lets a late reply under a loaded
            // test process miss the screen.
            Environment.SetEnvironmentVariable("KTV_IDLE_MS", "1000");
            _phone = Host.Start(AppDomain.CurrentDomain.BaseDirectory);
            return _phone.StartOutput;
        }

        protected Host Phone { get { return _phone; } }

        protected string Run(string command, params string[] answers)
        {
            return _phone.Run(command, answers);
        }

        /// <summary>
        /// Runs a command whose screen fills in from the services' replies, and shows the screen again
        /// until it holds what is awaited (at most about ten seconds).
        /// </summary>
        protected string RunUntil(string command, Func<string, bool> done)
        {
            string screen = Run(command);
            for (int i = 0; i < 20 && !done(screen); i++)
                screen = Run("show");
            return screen;
        }

        /// <summary>The services' state once it holds the awaited text (at most about ten seconds).</summary>
        protected string StateWith(string awaited)
        {
            string state = Services.State();
            for (int i = 0; i < 50 && !state.Contains(awaited); i++)
            {
                System.Threading.Thread.Sleep(200);
                state = Services.State();
            }
            return state;
        }

        /// <summary>Logs in from MainPage's booking item and returns the screen after it.</summary>
        protected string LogIn(string user, string password)
        {
            Run("select pnrMain 3");
            Run("tap tblLogin");
            Run("type txtUser " + user);
            Run("type txtPassword " + password);
            return Run("tap imgbtnLogin");
        }

        /// <summary>The lines that the screen shows under the named element (a list's rows).</summary>
        protected static string Under(string screen, string name)
        {
            var lines = screen.Split('\n');
            int at = Array.FindIndex(lines, l => l.TrimStart().StartsWith(name + " ") || l.TrimStart().StartsWith(name + ":"));
            if (at < 0) return null;
            int indent = lines[at].Length - lines[at].TrimStart().Length;
            return string.Join("\n", lines.Skip(at + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent));
        }

        public void Dispose()
        {
            if (_phone != null) _phone.Quit();
        }
    }
}
