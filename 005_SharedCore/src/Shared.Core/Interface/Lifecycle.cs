/*
 * Declares stateless contracts: callbacks for app resume and sleep, Android activity and
 * permission results, and soft keyboard visibility, plus read-only search-text and key members and
 * parameter updates taking one or two arguments.
 */
using System.Collections.Generic;

namespace Shared.Core.Interface
{
    /// <summary>Marks a page whose view model gets the create/appear/disappear calls.</summary>
    public interface ILifecycleView
    {
    }

    public interface IAppLifeCycle
    {
        void OnResume();

        void OnSleep();
    }

    public interface IActivityResultAndroid
    {
        void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null);
    }

    public interface IPermissionsResultAndroid
    {
        void OnPermissionsResult(int requestCode, string[] permissions, int[] grantResults);
    }

    public interface ISoftKeyboardCycle
    {
        void NotifyOnSoftKeyboard(bool isVisible);
    }

    public interface ITextSearched
    {
        string TextSearched { get; }
    }

    /// <summary>
    /// Marking T as out makes it covariant, so an IKey&lt;string&gt; can be used where an
    /// IKey&lt;object&gt; is expected.
    /// </summary>
    public interface IKey<out T>
    {
        T Key { get; }
    }

    public interface IUpdateParam<in T>
    {
        void UpdateParam(T t);
    }

    public interface IUpdateParam<in T, in TValue>
    {
        void UpdateParam(T t, TValue value);
    }
}
