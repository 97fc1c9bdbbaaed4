/*
 * A boot receiver: when Android broadcasts boot-completed, it starts RefresherService, which then
 * runs the CatWorker notification check.
 */
using Android.App;
using Android.Content;
using Melralor.ir.Service;

namespace Melralor.ir.Service
{
    [BroadcastReceiver]
    [IntentFilter(new[] {Intent.ActionBootCompleted}, Categories = new[] {Intent.CategoryDefault})]
    public class StartService : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            context.StartService(new Intent(context, typeof(RefresherService)));
        }
    }
}
