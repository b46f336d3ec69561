using System;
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
            Environment.SetEnvironmentVariable("KTV_POSITION", position);
            _phone = Host.Start(AppDomain.CurrentDomain.BaseDirectory);
            return _phone.StartOutput;
        }

        protected Host Phone { get { return _phone; } }

        protected string Run(string command, params string[] answers)
        {
            return _phone.Run(command, answers);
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

        public void Dispose()
        {
            if (_phone != null) _phone.Quit();
        }
    }
}
