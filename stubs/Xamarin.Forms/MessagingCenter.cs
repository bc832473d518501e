// Stand-in for Xamarin.Forms: MessagingCenter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    public interface IMessagingCenter
    {
        void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class;
        void Send<TSender>(TSender sender, string message) where TSender : class;
        void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class;
        void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class;
        void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class;
        void Unsubscribe<TSender>(object subscriber, string message) where TSender : class;
    }

    public class MessagingCenter : IMessagingCenter
    {
        sealed class Subscription
        {
            public string Key;
            /// <summary>
            /// Holds the subscriber by a strong reference, so a subscriber that never unsubscribes
            /// stays reachable and keeps receiving messages; Xamarin.Forms holds subscribers
            /// through weak references, so collected ones stop being called.
            /// </summary>
            public object Subscriber;
            public Action<object, object> Callback;
        }

        readonly List<Subscription> subscriptions = new List<Subscription>();

        public static IMessagingCenter Instance { get; } = new MessagingCenter();

        /// <summary>
        /// A null message is accepted in this stub and simply becomes part of the key, whereas
        /// Xamarin.Forms throws ArgumentNullException for a null message when sending or
        /// subscribing.
        /// </summary>
        static string Key(string message, Type sender, Type args) => message + "|" + sender.FullName + "|" + args?.FullName;

        void Add(object subscriber, string key, Action<object, object> callback)
        {
            if (subscriber == null)
                throw new ArgumentNullException(nameof(subscriber));
            lock (subscriptions)
                subscriptions.Add(new Subscription { Key = key, Subscriber = subscriber, Callback = callback });
        }

        void Remove(object subscriber, string key)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => s.Key == key && s.Subscriber == subscriber);
        }

        void Raise(string key, object sender, object args)
        {
            List<Subscription> targets;
            lock (subscriptions)
                targets = subscriptions.Where(s => s.Key == key).ToList();
            foreach (var s in targets)
            {
                bool alive;
                lock (subscriptions)
                    alive = subscriptions.Contains(s);
                if (alive)
                    s.Callback(sender, args);
            }
        }

        void IMessagingCenter.Send<TSender, TArgs>(TSender sender, string message, TArgs args)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            Raise(Key(message, typeof(TSender), typeof(TArgs)), sender, args);
        }

        void IMessagingCenter.Send<TSender>(TSender sender, string message)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            Raise(Key(message, typeof(TSender), null), sender, null);
        }

        void IMessagingCenter.Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            Add(subscriber, Key(message, typeof(TSender), typeof(TArgs)), (s, a) =>
            {
                if (source == null || s == source)
                    callback((TSender)s, (TArgs)a);
            });
        }

        void IMessagingCenter.Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            Add(subscriber, Key(message, typeof(TSender), null), (s, a) =>
            {
                if (source == null || s == source)
                    callback((TSender)s);
            });
        }

        void IMessagingCenter.Unsubscribe<TSender, TArgs>(object subscriber, string message) => Remove(subscriber, Key(message, typeof(TSender), typeof(TArgs)));

        void IMessagingCenter.Unsubscribe<TSender>(object subscriber, string message) => Remove(subscriber, Key(message, typeof(TSender), null));

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class =>
            Instance.Send(sender, message, args);

        public static void Send<TSender>(TSender sender, string message) where TSender : class => Instance.Send(sender, message);

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null)
            where TSender : class => Instance.Subscribe(subscriber, message, callback, source);

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null)
            where TSender : class => Instance.Subscribe(subscriber, message, callback, source);

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class =>
            Instance.Unsubscribe<TSender, TArgs>(subscriber, message);

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class =>
            Instance.Unsubscribe<TSender>(subscriber, message);
    }
}
