/*
 * Runs work off the UI thread in four ways: a dedicated thread that clears a busy indicator, a
 * fire-and-forget thread-pool task that logs failures, and two awaitable thread-pool tasks. The
 * work passed to any of them runs off the main thread, so UI changes inside it must go through
 * Device.BeginInvokeOnMainThread.
 */
using PatientPortalMobileApp.Utilities.UtilityClasses;
using System;
using System.Threading;
using System.Threading.Tasks;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace PatientPortalMobileApp.Utill.UtillClasses
{
    public class BackGroundThreadHandler
    {
        public static void DoInBackGround(Action LoadWorkingView, RadBusyIndicator loadingIndicator)
        {
            Thread backGroundThread = new Thread(() =>
               {
                   try
                   {
                    LoadWorkingView.Invoke();
                       // The indicator is cleared on the main thread after success, and in the
                       // catch block after a logged failure, so a failure also stops it.
                       Device.BeginInvokeOnMainThread(()=> 
                       {
                           if (loadingIndicator != null)
                               loadingIndicator.IsBusy = false;
                       });
                   }
                   catch (Exception ex)
                   {
                       LoggerUtility.LogErrorMessage(ex);
                       if (loadingIndicator != null)
                           Device.BeginInvokeOnMainThread(()=> loadingIndicator.IsBusy = false);
                   }
               });
            // A background thread does not keep the process alive when the app exits.
            backGroundThread.IsBackground = true;
            backGroundThread.Start();
        }

        /// <summary>
        /// Does the in await task.
        /// </summary>
        /// <returns>The in await task.</returns>
        /// <param name="function">Function.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static Task<T> DoInAwaitTask<T>(Func<T> function)
        {
            // Exceptions thrown by function are captured in the returned task and surface when the
            // task is awaited.
            return Task.Run(() => function.Invoke());
        }
        /// <summary>
        /// Non Heavy Task On Back Ground Thead
        /// </summary>
        /// <param name="LoadWorkingView"></param>
        public async static void DoInBackGround(Action LoadWorkingView)
        {
            await Task.Run(() =>
            {
                try
                {
                    LoadWorkingView.Invoke();
                }
                catch (Exception ex)
                {
                    // A failure is logged: rethrown after the await, it would crash the app.
                    LoggerUtility.LogErrorMessage(ex);
                }
            });
        }

        public static Task DoInBackGroundTask(Action LoadWorkingView)
        {
            // Unlike the async void overload, this one catches no exceptions; they fault the
            // returned task.
            return Task.Run(() =>
           {
               LoadWorkingView.Invoke();
           });
        }
    }
}
