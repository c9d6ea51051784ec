/*
 * Implements the demo service operations: a ping echo with an optional random payload, a blocking
 * long-term action, and a begin/end pair for the asynchronous long-term action.
 * BeginLongTermActionFull stores the request in a CwlbAsyncResult, queues the worker on the thread
 * pool and returns at once. The worker waits out the duration, fills random numbers or records a
 * fault, and then calls Complete. Only then does the WCF callback run, and EndLongTermActionFull
 * rethrows any recorded fault or returns the data. The per-session subclass pushes the time to a
 * registered client every second, with the instance lock guarding the callback and the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using QuasaRa.Samples.LearningWcfContracts;
using System.Threading;

namespace QuasaRa.Samples.LearningWcfService
{
    /// <summary>
    /// Carries the request data and any fault recorded by the worker to End; the wait handle is
    /// created lazily, so no event exists unless someone asks for it.
    /// </summary>
    internal class CwlbAsyncResult<T> : IAsyncResult
    {
        private AutoResetEvent WaitHandle { get; set; }
        private object State { get; set; }

        public CwlbAsyncResult(bool bSynchronousExecution, object objState)
        {
            this.CompletedSynchronously = bSynchronousExecution;
            State = objState;
        }

        public T Data { get; set; }
        public Exception WorkerException { get; set; }
        /// <summary>
        /// Set by EndLongTermActionFull after its wait times out.
        /// </summary>
        public bool CancellationPending { get; set; }

        #region IAsyncResult

        public object AsyncState
        {
            get { return State; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                // Gesperrt wie Complete, damit ein bereits gesetztes Handle nicht überschrieben wird
                lock (this)
                {
                    // If Complete ran first, the handle already exists in the signalled state and
                    // is returned as is; otherwise it starts unsignalled and Complete sets it
                    // later.
                    if (WaitHandle == null)
                        WaitHandle = new AutoResetEvent(false);
                    return WaitHandle;
                }
            }
        }

        public bool CompletedSynchronously { get; private set; }

        public bool IsCompleted { get; set; }

        public void Complete()
        {
            lock (this)
            {
                IsCompleted = true;
                // When nobody has requested a handle yet, it is created already signalled, so a
                // later WaitOne returns at once; being an AutoResetEvent, only the first WaitOne
                // passes.
                if (WaitHandle == null)
                    WaitHandle = new AutoResetEvent(true);
                else
                    WaitHandle.Set();
            }
        }

        #endregion IAsyncResult
    }

    public abstract class CwlbDemoService : IwlbDemoService, IDisposable
    {
        private static readonly object _SyncRoot = new object();

        public abstract void Dispose();

        public abstract void Register();

        public abstract void Unregister();

        public CwlbPing Ping(CwlbPing objPing)
        {
            WriteLine(String.Format("Ping: {0} - {1}", objPing.ClientName, objPing.ClientSent));

            objPing.ServerName = Environment.MachineName;
            objPing.ServerSent = DateTime.UtcNow;

            // A Load of zero or less leaves Data as the client sent it; Load 1024 returns 1024
            // random bytes.
            if (objPing.Load > 0)
            {
                objPing.Data = new byte[objPing.Load];
                var random = new Random();
                random.NextBytes(objPing.Data);
            }
            return objPing;
        }

        public void Greeting(string strGreetingText)
        {
            WriteLine(String.Format("Greeting: {0}", strGreetingText));
        }

        public int[] LongTermAction(int iDuration, int iAmount, int iMinValue, int iMaxValue)
        {
            WriteLine("Eintritt Long Term Action");
            // iDuration is in seconds and blocks the calling thread; 3 gives a 3000 ms pause.
            Thread.Sleep(iDuration * 1000);

            var random = new Random();
            var cobjResult = new List<int>();
            for (int iRun = 0; iRun < iAmount; iRun++)
            {
                // The upper bound is exclusive, so values run from iMinValue to iMaxValue - 1; a
                // minimum above the maximum throws ArgumentOutOfRangeException.
                cobjResult.Add(random.Next(iMinValue, iMaxValue));
            }
            WriteLine("Austritt Long Term Action");
            return cobjResult.ToArray();
        }

        protected void WriteLine(string strOut)
        {
            Console.WriteLine("{0}: {1}", DateTime.UtcNow.ToString("HH:mm:ss.fff"), strOut);
        }

        #region IwlbDemoService Members

        public IAsyncResult BeginLongTermActionFull(CwlbAsyncData objData, AsyncCallback objAsyncCallback, object objAsyncState)
        {
            WriteLine("Eintritt BeginLongTermActionFull");
            // false marks the result as not completed synchronously, which makes End wait on the
            // handle.
            var objAsyncResult = new CwlbAsyncResult<CwlbAsyncData>(false, objAsyncState);
            // ggf. Initialisierung des Background-Workers
            objAsyncResult.Data = objData;
            // Der Callback wird erst nach der Verarbeitung im Thread ausgelöst, wenn die Daten gesetzt sind
            ThreadPool.QueueUserWorkItem(objState =>
            {
                LongTermActionFullWorker(objState);
                // Runs after the worker has called Complete, so an End call made from this
                // callback finds the handle signalled.
                objAsyncCallback(objAsyncResult);
            }, objAsyncResult);

            WriteLine("Austritt BeginLongTermActionFull");
            return objAsyncResult;
        }

        public CwlbAsyncData EndLongTermActionFull(IAsyncResult objResult)
        {
            WriteLine("Eintritt EndLongTermActionFull");

            var objAsyncResult = objResult as CwlbAsyncResult<CwlbAsyncData>;

            // The wait is bounded at one minute.
            if (!objAsyncResult.CompletedSynchronously)
                if (!objAsyncResult.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(1)))
                {
                    // Clientseitiger Abbruch des Ergebnisses nach einer Minute - kommt in der Demo
                    // -> Service & CwlbLongTermActionWorkerErrorProvider
                    // niemals vor, nur falls z.B. extra was eingebaut wird
                    objAsyncResult.CancellationPending = true;

                    throw new FaultException<string>("Timeout in der Verarbeitung");
                }

            if (objAsyncResult.WorkerException != null)
            {
                // Rethrown on the thread running End, so the client receives the worker's error as
                // a fault of this call.
                throw objAsyncResult.WorkerException;
            }

            WriteLine("Austritt EndLongTermActionFull");
            return objAsyncResult.Data;
        }

        /// <summary>
        /// Asynchrone Methode
        /// </summary>
        private void LongTermActionFullWorker(object objState)
        {
            WriteLine("Eintritt LongTermActionFullWorker");

            var objResult = objState as CwlbAsyncResult<CwlbAsyncData>;

            var objRandom = new Random();

            try
            {
                if (objResult.Data == null)
                {
                     throw new FaultException<string>("Ungültige Verarbeitung", "Der Status enthält keine Daten.");
                }

                // Verarbeitung in Sekunden
                var objComplete = DateTime.UtcNow + TimeSpan.FromSeconds(objResult.Data.Duration);

                // The deadline is checked once per second, so the wait can exceed Duration by up
                // to a second.
                while (objComplete > DateTime.UtcNow)
                {
                    Thread.Sleep(1000);
                }

                // Load is the array length: 0 gives an empty array, and a negative value throws
                // OverflowException, which the catch below records.
                objResult.Data.Data = new int[objResult.Data.Load];
                for (int iRun = 0; iRun < objResult.Data.Data.Length; iRun++)
                {
                    objResult.Data.Data[iRun] = objRandom.Next(objResult.Data.MinimalValue, objResult.Data.MaximalValue);
                }
            }
            catch (Exception objError)
            {
                // Every exception, including the fault thrown above, is rewrapped with its type
                // name as the detail and its message as the reason.
                objResult.WorkerException = new FaultException<string>(objError.GetType().Name, objError.Message);
            }
            finally
            {
                WriteLine("Austritt LongTermActionFullWorker");
                // Called in finally, so End is released even when the worker failed.
                objResult.Complete();
            }
        }

        #endregion IwlbDemoService Members
    }

    /// <summary>
    /// One instance per client session with calls allowed in parallel, which is why the callback
    /// and the timer are guarded by the instance lock.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CwlbDemoServicePerSession : CwlbDemoService, IwlbDemoService, IDisposable
    {
        private IwlbDemoServiceCallback objCallback;

        private Timer objTimer;

        private string _strSessionId;

        public CwlbDemoServicePerSession()
        {
            // Requires an operation context when the instance is created; the session id is kept
            // only for the log lines.
            _strSessionId = System.ServiceModel.OperationContext.Current.SessionId;
            WriteLine(String.Format("Sitzungsobjekt für Sitzung '{0}' erstellt", _strSessionId));
        }

        public override void Dispose()
        {
            this.Unregister();
            WriteLine(String.Format("Sitzungsobjekt für Sitzung '{0}' freigegeben", _strSessionId));
        }

        #region IwlbDemoService Members

        public override void Register()
        {
            lock (this)
            {
                // Register calls after the first one in a session change nothing while the
                // callback is set.
                if (objCallback == null)
                {
                    WriteLine("Registrierung vorgenommen");
                    // mit diesem Client zusammen im Thread arbeiten.
                    objCallback = OperationContext.Current.GetCallbackChannel<IwlbDemoServiceCallback>();
                    // Due time 0 fires the first tick immediately, then one every 1000 ms.
                    objTimer = new Timer(OnTime, null, 0, 1000);
                }
            }
        }

        public override void Unregister()
        {
            lock (this)
            {
                if (objCallback != null)
                {
                    WriteLine("Registrierung aufgehoben");
                    // A tick already blocked on the lock then finds the callback null and sends
                    // nothing.
                    objTimer.Dispose();
                    objCallback = null;
                }
            }
        }

        #endregion IwlbDemoService Members

        private void OnTime(object state)
        {
            lock (this)
            {
                if (objCallback != null)
                {
                    WriteLine("Sende Zeitsignal");
                    try
                    {
                        objCallback.OnTime(DateTime.UtcNow);
                    }
                    catch
                    {
                        // A failed send ends the registration; calling Unregister while holding
                        // the lock works because Monitor locks are reentrant on the same thread.
                        this.Unregister();
                    }
                }
            }
        }
    }
}
