/*
 * Runs the automatic reply loop on a repeating timer: StartCronjob schedules AutoReplyTask, and
 * each pass stops the timer, restarts it, or does one round of work and then restarts it. Static
 * flags in VariableClass decide what a pass does: IsAutoReplyRunning says whether to continue at
 * all, and IsAutoReplyChecking marks that a pass holds the work. A pass checks the schedule
 * settings, checks the license through LicenseClass when due, then awaits
 * WhatsAppAutoSendMessage.AutoReplyChecking on the browser from StartChrome. Stopping means
 * disposing the timer, so the loop resumes only when StartCronjob is called again.
 */
using System;
using System.Linq;
using System.Threading;
using TordeTec.Databases;
using TordeTec.Models;
using TordeTec.Repositories;

namespace TordeTec.Libraries
{
    public class AutoReplyThreading
    {
        /// <summary>
        /// Single timer shared by every pass; StartCronjob swaps it in and AutoReplyTask disposes
        /// whichever one is stored.
        /// </summary>
        private static Timer autoReplyTimer;
        /// <summary>
        /// Passes since the last license check; 0 makes the next pass check the license.
        /// </summary>
        private static int autoReplyCount = 0;
        private static Boolean licenseIsExpired = false;
        /// <summary>
        /// Consecutive failed license checks, one per 5 s tick; past 17280 ticks (17280 × 5 s =
        /// 86400 s, about 24 hours) the loop stops.
        /// </summary>
        private static int licenseExpiredMaximumCheck = 0;
        /// <summary>
        /// The first run is after 5 s, then every 5 s. Each pass disposes of the timer and creates
        /// a new one, so the next run is counted from the end of a pass. The new timer replaces
        /// the stored one and disposes of it in one step, so two restarts that meet leave one
        /// timer running.
        /// </summary>
        public static void StartCronjob()
        {
            TimeSpan FirstCheck = TimeSpan.FromSeconds(5);
            TimeSpan NextCheck = TimeSpan.FromSeconds(5);
            Interlocked.Exchange(ref autoReplyTimer, new Timer(x => {
                AutoReplyTask();
            }, null, FirstCheck, NextCheck))?.Dispose();
        }
        /// <summary>
        /// Declared async void, so the timer callback does not wait for it, and errors inside the
        /// try are handled here.
        /// </summary>
        public async static void AutoReplyTask()
        {
            if (!VariableClass.IsAutoReplyRunning)
            {
                VariableClass.IsAutoReplyChecking = false;
                autoReplyTimer.Dispose();
                return;
            }
            // While the checking flag is set, this tick does no work and only replaces the timer,
            // which pushes the next run 5 s away.
            if (VariableClass.IsAutoReplyChecking)
            {
                autoReplyTimer.Dispose();
                StartCronjob();
                return;
            }
            VariableClass.IsAutoReplyChecking = true;
            if (licenseExpiredMaximumCheck > 17280) 
            { //17280 times is 24 hours
                licenseExpiredMaximumCheck = 0;
                autoReplyTimer.Dispose();
                VariableClass.IsAutoReplyChecking = false;
                return;
            }
         
            try
            {
                if (SettingRepository.Read("AND name = 'Schedule time'").First().value == "true") 
                {
                    DateTime startTime = Convert.ToDateTime(SettingRepository.Read("AND name = 'Start time'").First().value);
                    DateTime endTime = Convert.ToDateTime(SettingRepository.Read("AND name = 'End time'").First().value);
                    DateTime now = DateTime.Now;
                    // Overnight window, e.g. start 22:00 and end 06:00: at 23:00 the end moves to
                    // tomorrow 06:00, at 03:00 the start moves to yesterday 22:00, so both moments
                    // fall inside.
                    if (startTime > endTime)
                    {
                        if (now > startTime) {
                            endTime = endTime.AddDays(1);
                        } else {
                            startTime = startTime.AddDays(-1);
                        }
                    }

                    // Outside the window the timer is stopped, not restarted, so nothing runs
                    // until StartCronjob is called again.
                    if (now <= startTime || now >= endTime) {
                        licenseExpiredMaximumCheck = 0;
                        autoReplyTimer.Dispose();
                        VariableClass.IsAutoReplyChecking = false;
                        return;
                    }
                }

                // The license is checked on the first pass after a counter reset and on every pass
                // while it is marked expired.
                if (autoReplyCount == 0 || licenseIsExpired == true)
                {
                    var checkLicense = LicenseClass.CheckIsLicensed();
                    // A failed check returns without disposing the timer, so it keeps ticking
                    // every 5 s and each tick adds to licenseExpiredMaximumCheck.
                    if (checkLicense.result != "true")
                    {
                        licenseIsExpired = true;
                        licenseExpiredMaximumCheck++;
                        VariableClass.IsAutoReplyChecking = false;
                        return;
                    }
                    else
                    {
                        licenseIsExpired = false;
                        licenseExpiredMaximumCheck = 0;
                    }
                }
                autoReplyCount++;
                // The counter takes values 0 to 500, so a valid license is rechecked once every
                // 501 passes.
                if (autoReplyCount > 500)
                {
                    autoReplyCount = 0;
                }
                await WhatsAppAutoSendMessage.AutoReplyChecking(WhatsAppAutoSendMessage.StartChrome());
                autoReplyTimer.Dispose();
                StartCronjob();
            }
            catch (Exception ex)
            {
                // Any error in the pass clears the checking flag and restarts the timer, so the
                // loop retries 5 s later.
                VariableClass.IsAutoReplyChecking = false;
                autoReplyTimer.Dispose();
                StartCronjob();
            }
        }
    }
}
