/*
 * Runs alert models once a day at a set time of day on a background worker thread. The constructor
 * also starts a second background thread running a HiddenForm message loop, so a system clock
 * change can call ResubscribeToAlerts. SubscribeForAlerts starts the worker, which arms a one-shot
 * timer for the next check time. The timer signals an auto-reset event, the worker runs every
 * enabled model, then re-arms the timer for 24 hours. UnsubscribeToAlerts clears the continue
 * flag, wakes the worker, waits for it to exit and disposes the timer; the flag, event and timer
 * are shared across these threads.
 */
using Obvilix.Console.Common;
using Obvilix.Console.SDK;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Obvilix.Console.MMC.AntiVirus
{
    public class AlertModelManager
    {
        private Tracing _Tracer = new Tracing("AntiVirus Velmeto", "AlertModelManager");
        private Thread _AlertModelDetectionThread;
        private AutoResetEvent _AlertModelAutoResetEvent;
        private System.Threading.Timer _AlertModelTimer;
        private bool _ContinueAlertModelDetectionThread;
        /// <summary>
        /// Only its Hours and Minutes are used; seconds and whole days are ignored when the daily
        /// check time is computed.
        /// </summary>
        private TimeSpan _AlertModelCheckTime;

        private Dictionary<AlertModelId, AlertModelBase> _AntiVirusAlertModels;
        
        /// <summary>
        /// Detection does not start here; SubscribeForAlerts must be called before any check runs.
        /// </summary>
        public AlertModelManager(Dictionary<AlertModelId, AlertModelBase> antiVirusAlertModels, TimeSpan checkTime)
        {
            _AntiVirusAlertModels = antiVirusAlertModels;
            _AlertModelCheckTime = checkTime;
            
            Thread t = new Thread(RunMessagePump);
            t.IsBackground = true; // allow application to end
            t.Start();
        }

        private void RunMessagePump() // Wierdest Part of the program, using a dummy window to get the SystemEvent.
        {
            HiddenForm hiddenForm = new HiddenForm(this);
            System.Windows.Forms.Application.Run(hiddenForm);
        }

        public void SubscribeForAlerts()
        {
            try
            {
                // A fresh event and thread for each subscription let ResubscribeToAlerts tear
                // everything down and start again.
                _AlertModelAutoResetEvent = new AutoResetEvent(false);
                _ContinueAlertModelDetectionThread = true;
                _AlertModelDetectionThread = new Thread(CheckIfAlertNeedsToBeAddedThread);
                _AlertModelDetectionThread.IsBackground = true; // allow application to end
                _AlertModelDetectionThread.Start();
            }
            catch (Exception e)
            {
                _Tracer.Error("Got exception in SubscribeForAlert()", e);
            }
        }

        private void CheckIfAlertNeedsToBeAddedThread()
        {
            // A period of -1 ms is Timeout.Infinite, so the timer fires once at its due time and
            // the loop re-arms it by hand after each pass.
            TimeSpan interval = new TimeSpan(0, 0, 0, 0, -1);

            DateTime currentTime = DateTime.Now;
            DateTime todayCheckTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day,
                                                    _AlertModelCheckTime.Hours, _AlertModelCheckTime.Minutes, 0);

            // If today's check time has already been reached, the next check is tomorrow. With a
            // 10:00 check time, 09:30 gives today at 10:00, 30 minutes away, while 14:15 gives
            // tomorrow at 10:00, 19 h 45 min away.
            if ((currentTime.Hour > _AlertModelCheckTime.Hours) ||
                (currentTime.Hour == _AlertModelCheckTime.Hours && currentTime.Minute >= _AlertModelCheckTime.Minutes))
            {
                todayCheckTime = todayCheckTime.AddDays(1);
            }

            // Always positive, because the step above moves the target to tomorrow once today's
            // time has passed.
            TimeSpan timeNow = todayCheckTime - currentTime;

            // Create a timer callback wired to the auto reset event
            _AlertModelTimer = new Timer(evt => ((AutoResetEvent)evt).Set(), _AlertModelAutoResetEvent, timeNow, interval);

            try
            {
                while (true)
                {
                    // Blocks until the timer or UnsubscribeToAlerts signals; the auto-reset event
                    // clears itself on release, so each signal leads to at most one pass.
                    if (WaitHandle.WaitAll(new WaitHandle[] { _AlertModelAutoResetEvent }) && _ContinueAlertModelDetectionThread)
                    {
                        // ActiveProtectionDisableAlert, FirewallProtectionDisableAlert and
                        // HighThreatDetectedAlerts trace their own exceptions, so a failure in one
                        // of them does not end this loop.
                        foreach (AlertModelBase alertModel in _AntiVirusAlertModels.Values)
                        {
                            if (alertModel.IsEnabled)
                            {
                                alertModel.CheckAndAddAlertIfRequired();
                            }
                        }

                        // The next run is 24 hours from this point, counted from when the models
                        // finish rather than from the scheduled time.
                        var nextDay = new TimeSpan(24,0,0);
                        _AlertModelTimer.Change(nextDay, interval);
                    }
                    // After a stop signal the pass above is skipped because the flag is already
                    // false, and the loop ends here.
                    if (!_ContinueAlertModelDetectionThread) //stop
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here ends the worker, and no further checks run until the next
                // subscription.
                _Tracer.Error("Got exception in CheckIfAlertNeedsToBeAddedThread().", ex);
            }
        }

        /// <summary>
        /// Unknown ids are ignored; a change takes effect on the next daily pass.
        /// </summary>
        public void ConfigureAlertDetection(AlertModelId alertModelId, bool bEnableAlert) 
        {
            if (_AntiVirusAlertModels.ContainsKey(alertModelId))
            {
                _AntiVirusAlertModels[alertModelId].IsEnabled = bEnableAlert;
            }            
        }

        public void UnsubscribeToAlerts()
        {
            // Does nothing if detection was never started or has already been stopped.
            if (_AlertModelDetectionThread != null)
            {
                try
                {
                    // The flag must be cleared before the event is set, so the woken worker skips
                    // the model pass and exits.
                    _ContinueAlertModelDetectionThread = false;
                    if (_AlertModelAutoResetEvent != null)
                    {
                        _AlertModelAutoResetEvent.Set();
                    }
                    // Waiting for the worker to finish before disposing the timer means the worker
                    // is no longer using it.
                    _AlertModelDetectionThread.Join();
                }
                catch (Exception e)
                {
                    _Tracer.Error("Got exception in UnSubscribeToAlert() while aborting thread.", e);
                }

                if (_AlertModelTimer != null)
                {
                    _AlertModelTimer.Dispose();
                    _AlertModelTimer = null;
                }

                _AlertModelDetectionThread = null;
            }
        }

        /// <summary>
        /// Called from HiddenForm when the system clock changes, so the next due time is computed
        /// again from the new clock.
        /// </summary>
        public void ResubscribeToAlerts()
        {
            UnsubscribeToAlerts();
            SubscribeForAlerts();
        }
    }
}
