// Stand-in for the host suite's SDK: runs an action on a background thread at a fixed interval.
using System;
using System.Threading;
using KKMGMSuite.SDK.Mi.Context;

namespace KKMGMSuite.SDK
{
    public class Poller
    {
        private readonly int _interval;
        private readonly Action _action;
        private readonly ILogger _log;
        private readonly object _startLock = new object();
        private readonly object _runLock = new object();
        private CancellationTokenSource _stop;

        public Poller(int interval, Action action, ILogger log)
        {
            _interval = interval;
            _action = action;
            _log = log;
        }

        public void Start()
        {
            lock (_startLock)
            {
                if (IsRunning())
                    return;
                var stop = _stop = new CancellationTokenSource();
                new Thread(() => Run(stop.Token)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Does not wait for a running action, so the action itself may call it.
        /// </summary>
        public void Stop()
        {
            lock (_startLock)
            {
                _stop?.Cancel();
            }
        }

        public bool IsRunning()
        {
            var stop = _stop;
            return stop != null && !stop.IsCancellationRequested;
        }

        private void Run(CancellationToken token)
        {
            while (!token.WaitHandle.WaitOne(_interval))
            {
                // A thread left over from an earlier Start waits here, so two runs never overlap.
                lock (_runLock)
                {
                    if (token.IsCancellationRequested)
                        return;
                    try
                    {
                        _action();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(this, ex.Message);
                    }
                }
            }
        }
    }
}
