/*
 * Base for an Android bound service that owns a list of workers and hands clients a binder
 * exposing the service itself. Each added worker gets the service, then is started, and then has
 * its attached event raised. Stopping or destroying the service disposes every worker, which only
 * ends each worker's loop.
 */
using System.Runtime.CompilerServices;

namespace Melralor.ir.Service
{
    [Android.App.Service(Enabled=true)]
    public abstract class BaseService: Android.App.Service
    {
        private Android.OS.IBinder _Binder;
        private System.Collections.Generic.List<BaseWorker> _Workers;
        public BaseService()
        {
            // One binder per service instance, so every bind returns the same LocalBinder.
            _Binder = new LocalBinder(this);
            _Workers = new System.Collections.Generic.List<BaseWorker>();
        }

        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            return _Binder;
        }
        public void AddWorker(BaseWorker worker)
        {
            // Set before Start and OnServiceAttached so that Work and attached handlers can
            // already read Service.
            worker.Service = this;
            // A worker that is already disposed is still added here, then Start throws.
            _Workers.Add(worker);
            worker.Start();
            worker.OnServiceAttached();
        }
        public override bool StopService(Android.Content.Intent name)
        {
            // Dispose only clears flags, so worker threads stop after their current Work and at
            // most one second of sleep; disposing again in OnDestroy just resets the same flags.
            for (int i = 0; i < _Workers.Count; i++)
            {
                _Workers[i].Dispose();
            }
            return base.StopService(name);
        }

        /// <summary>
        /// The system calls this when the service stops, however it was stopped, so the workers
        /// end with it.
        /// </summary>
        public override void OnDestroy()
        {
            for (int i = 0; i < _Workers.Count; i++)
            {
                _Workers[i].Dispose();
            }
            base.OnDestroy();
        }
        
        public class LocalBinder : Android.OS.Binder
        {
            public BaseService Service { get; private set; }
            public LocalBinder(BaseService Service)
            {
                this.Service = Service;
            }
        }
    }
}
