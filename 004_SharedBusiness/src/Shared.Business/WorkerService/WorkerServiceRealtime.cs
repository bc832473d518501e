/*
 * Runs a single background worker through the Instance singleton. Start sets IsRunning and
 * launches a highest-priority thread that sleeps in one-second steps for as long as IsRunning
 * stays true. An interrupt or any other exception ends the loop and is written to the log file,
 * and the finally block clears IsRunning on every exit. Log tags each line with the worker
 * thread's state and the calling thread's managed id.
 */
using System;
using System.Threading;

using Shared.Connect.Tcp;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Business.WorkerService
{
    public class WorkerServiceRealtime
    {
        public static WorkerServiceRealtime Instance { get; } = new WorkerServiceRealtime();
        public bool IsRunning { get; private set; }
        private bool _isPaused;

        private IMessageReceived MessageReceived { get; set; }
        private const int TimeLoopWaitingData = 1000; // 1s
        private Thread WorkThread { get; set; }

        private WorkerServiceRealtime()
        {
            IsRunning = false;
        }
        public void Start()
        {
            WorkThread = new Thread(RunWorkThread)
            {
                Priority = ThreadPriority.Highest,
                Name = "WorkThread"
            };

            // Set before the thread starts, so a caller checking IsRunning right after Start
            // already sees true.
            IsRunning = true;
            WorkThread.Start();
        }
        
        private void RunWorkThread()
        {
            Logger.Debug("WorkThread Bắt đầu thực hiện =>>>>>>>>>>>>>>>");
            IsRunning = true;
            try
            {
                while (IsRunning)
                {
                    // The flag is read at most once a second, so a cleared flag can take up to a
                    // second to end the loop; an interrupt during the sleep lands in the
                    // ThreadInterruptedException branch.
                    Thread.Sleep(TimeLoopWaitingData);
                }
            }
            catch (ThreadInterruptedException e)
            {
                Log("RunWorkThread ThreadInterruptedException: Ngắt thread khi đang thread.sleep", e);
            }
            catch (Exception e)
            {
                Log("RunWorkThread Exception: Lỗi xảy ra", e);
            }
            finally
            {
                // Because this runs on every exit path, IsRunning being false means the loop has
                // finished.
                IsRunning = false;
            }
            Log($"Kết thúc WorkThread.ThreadState = {WorkThread?.ThreadState}");
        }

        private void PublishError(BaMessage sendMessage)
        {
        }


        private void Log(string log, Exception e = null)
        {
            string ex = e != null ? e.ToString() : "";
            // Produces lines shaped like "[Running - 12] message exception text", with the
            // exception part empty when none is given.
            string message = $"[{WorkThread?.ThreadState} - {Thread.CurrentThread.ManagedThreadId}] {log} {ex}";
            Logger.WriteFile(GetType().ToString(), message);
        }
    }
}
