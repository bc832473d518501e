/*
 * Application base class. It records the main thread id, registers font names and shared styles,
 * lets the subclass initialize and opens the load screen. Lifecycle events keep CoreStore's
 * stopped flag current and forward sleep and resume to the top page when it implements
 * IAppLifeCycle.
 */
using System;
using Shared.Core;
using Shared.Core.Interface;
using Shared.Business.Utilities;
using Xamarin.Forms;

namespace Shared.Business
{
    public abstract class BaseApp : Application
    {
        protected BaseApp()
        {
            CoreStore.Current.MainThreadId = Environment.CurrentManagedThreadId;
            Resources["RegularFont"] = "Roboto-Regular";
            Resources["BoldFont"] = "Roboto-Bold";
            Resources["ItalicFont"] = "Roboto-Italic";
            GalteTixStyles.Add(Resources);
            // Runs after the fonts and styles are in Resources and before the first screen opens,
            // so subclass setup can use them.
            OnInitialized();
            PageMap.ToLoadScreen();
        }

        protected abstract void OnInitialized();

        protected override void OnStart()
        {
            CoreStore.Current.IsStopped = false;
        }

        protected override void OnSleep()
        {
            CoreStore.Current.IsStopped = true;
            (PageUtils.GetTopPage() as IAppLifeCycle)?.OnSleep();
        }

        protected override void OnResume()
        {
            CoreStore.Current.IsStopped = false;
            (PageUtils.GetTopPage() as IAppLifeCycle)?.OnResume();
        }
    }
}
