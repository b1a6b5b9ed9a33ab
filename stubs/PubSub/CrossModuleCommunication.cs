// Stand-in for the host application's toolkit: hands a published message to every subscriber.
namespace PELVOVANCareToolkit.PubSub
{
    using System;
    using System.Collections.Generic;
    using PELVOVANCareToolkit.App;

    /// <summary>
    /// Messages of type T between the host's modules
    /// </summary>
    /// <typeparam name="T">The message type</typeparam>
    public static class CrossModuleCommunication<T>
    {
        /// <summary>
        /// The subscribers
        /// </summary>
        private static readonly List<Action<T>> Subscribers = new List<Action<T>>();

        /// <summary>
        /// Subscribes to the messages of type T.
        /// </summary>
        /// <param name="action">The subscriber</param>
        /// <param name="thread">The thread it is called on; the UI thread is the only one</param>
        public static void Subscribe(Action<T> action, DispatchThread thread)
        {
            lock (Subscribers)
            {
                Subscribers.Add(action);
            }
        }

        /// <summary>
        /// Hands a message to every subscriber on the UI thread.
        /// </summary>
        /// <param name="message">The message</param>
        public static void Publish(T message)
        {
            Action<T>[] subscribers;
            lock (Subscribers)
            {
                subscribers = Subscribers.ToArray();
            }

            foreach (var subscriber in subscribers)
            {
                AppCore.UIDispatcher.Invoke(subscriber, message);
            }
        }
    }
}
