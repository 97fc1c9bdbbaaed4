/*
 * An Android service that adds a CatWorker on the application context at each start command and
 * asks to be restarted as sticky.
 */
using Android.App;
using Android.Content;
using Melralor.ir.Service;

namespace Melralor.ir.Service
{
    [Android.App.Service]
    public class RefresherService : BaseService
    {
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            AddWorker(new CatWorker(ApplicationContext));
            return StartCommandResult.Sticky;
        }
    }
}
