/*
 * Forwards soft-keyboard visibility changes from a platform service to at most one observer. The
 * first use of Current creates the instance, and creating it registers the callback with the
 * ISoftKeyboard implementation that DependencyService resolves. Subscribe replaces any earlier
 * observer.
 */
using System;
using System.Threading;
using Shared.Core.Dependency;
using Shared.Core.Interface;
using Xamarin.Forms;

namespace Shared.Business.Components.General
{
    /// <summary>
    /// Link tham khảo android: https://stackoverflow.com/questions/42051221/how-to-detect-when-soft-keyboard-is-hidden-in-android
    /// Link tham khảo IOS Native code: https://stackoverflow.com/questions/14862444/detect-when-uitextview-is-dismissed
    /// </summary>
    public class SoftKeyboardHandler
    {
        /// <summary>
        /// No locking is used, so the first access should come from a single thread.
        /// </summary>
        private static readonly Lazy<SoftKeyboardHandler> Lazy = new Lazy<SoftKeyboardHandler>(() => new SoftKeyboardHandler(), LazyThreadSafetyMode.None);
        public static SoftKeyboardHandler Current => Lazy.Value;

        private ISoftKeyboardCycle Observers { get; set; }

        /// <summary>
        /// Each new instance, not only Current, calls Registry again.
        /// </summary>
        public SoftKeyboardHandler()
        {
            Init();
        }

        public void Init()
        {
            DependencyService.Get<ISoftKeyboard>().Registry(NotifyOnSoftKeyboard);
        }

        public void Subscribe(ISoftKeyboardCycle observer)
        {
            Observers = observer;
        }
        
        /// <summary>
        /// The argument is ignored, so this clears whichever observer is currently set.
        /// </summary>
        public void UnSubscribe(ISoftKeyboardCycle observer)
        {
            Observers = null;
        }

        private void NotifyOnSoftKeyboard(bool isVisible)
        {
            Observers?.NotifyOnSoftKeyboard(isVisible);
        }
    }
}
