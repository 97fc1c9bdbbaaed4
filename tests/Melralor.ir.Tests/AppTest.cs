using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melralor.ir.Tests
{
    /// <summary>
    /// Each test gets a fresh web service replacement on a free port, an empty personal folder
    /// (HOME, set by test.runsettings) and drives the app on the phone stand-in.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected readonly TenderAppService.Service Service = new TenderAppService.Service();
        protected Phone Phone;

        protected AppTest()
        {
            SQLite.SQLiteAsyncConnection.ResetPool();
            Controller.ShareController.Token = "";
            var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (Directory.Exists(home))
                Directory.Delete(home, true);
            Directory.CreateDirectory(home);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Service.Start(port);
            Environment.SetEnvironmentVariable("TENDERAPP_URL", Service.Url);
        }

        /// <summary>Starts the app from its MainLauncher activity and returns the first screen.</summary>
        protected string Launch()
        {
            Phone?.Dispose();
            Phone = Phone.Start();
            return Phone.Screen();
        }

        protected string Do(string command) => Phone.Do(command);

        protected const string Failed = "toast \"عملیات با شکست مواجه شد\"";

        /// <summary>Points the app at an address where nothing answers (no network), or back at the service.</summary>
        protected void ServiceDown(bool down) =>
            Environment.SetEnvironmentVariable("TENDERAPP_URL", down ? "http://127.0.0.1:1/com/TenderAppService.php" : Service.Url);

        /// <summary>Adds the paid subscriber ali (30 days) by the test's own call and signs in from the start.</summary>
        protected string SignIn(bool remember = true)
        {
            Service.AddSubscriber("ali", "123", 30);
            Launch();
            Do("click Btnlogin");
            Do("type UserName ali");
            Do("type Pass 123");
            if (remember)
                Do("click cbRemeber");
            return Do("click loginBtn");
        }

        public void Dispose()
        {
            Phone?.Dispose();
            Service.Stop();
        }
    }
}
