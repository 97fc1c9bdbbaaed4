/*
 * Runs periodic work on one dedicated thread. The thread calls Work and ignores its exceptions,
 * then sleeps in one-second steps until SleepTime is reached, Notify turns true, or the worker
 * stops. Start launches the thread once, and Dispose clears IsStarted so that the loop ends.
 * BaseService calls OnServiceAttached to raise ServiceAttached after Start.
 */
namespace Melralor.ir.Service
{
    public abstract class BaseWorker: System.IDisposable
    {
        public System.Threading.Thread Main;
        public event System.EventHandler ServiceAttached;
        public void OnServiceAttached()
        {
            if(ServiceAttached != null)
            {
                ServiceAttached(this, System.EventArgs.Empty);
            }
        }
        protected abstract void Work();
        public BaseService Service { get; set; }
        public bool IsDisposed { get; private set; }
        public bool IsStarted { get; private set; }
        public bool Notify { get; protected set; }
        public int SleepTime { get; private set; }
        public BaseWorker( int sleepTime)
        {
            IsStarted = false;
            IsDisposed = false;
            SleepTime = sleepTime;
            // The thread is created but not started; Start runs it, and IsDisposed keeps a
            // disposed worker from starting it again.
            Main = new System.Threading.Thread(() =>
            {
                // IsStarted is checked only between steps, so a Dispose during Work lets that call
                // finish.
                while (IsStarted)
                {
                    try
                    {
                        Work();
                    }
                    catch (System.Exception)
                    {
                    }
                    try
                    {
                     
                        // Reset each cycle, so a derived class setting Notify true cuts only the
                        // current wait, within a second. With SleepTime 5 this waits about five
                        // seconds, and with 0 or less Work runs back to back.
                        Notify = false;
                        for (int i = 0; i < SleepTime && !Notify && IsStarted; i++)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        
                    }
                    catch
                    {

                    }

                }
            });
        }
        public void Start()
        {
            if(IsDisposed)
            {
                throw new System.ObjectDisposedException("");
            }
            // Set before the thread runs, so a Dispose that comes first is not undone.
            if(!IsStarted)
            {
                IsStarted = true;
                Main.Start();
            }
        }

        public void Dispose()
        {
            // The thread is not joined, so it can still be running when Dispose returns.
            this.IsStarted = false;
            this.IsDisposed = true;
        }
    }
}
