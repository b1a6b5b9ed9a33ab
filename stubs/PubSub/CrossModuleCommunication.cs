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
        /// The subscribers and their threads
        /// </summary>
        private static readonly List<KeyValuePair<Action<T>, DispatchThread>> Subscribers = new List<KeyValuePair<Action<T>, DispatchThread>>();

        /// <summary>
        /// Subscribes to the messages of type T.
        /// </summary>
        /// <param name="action">The subscriber</param>
        /// <param name="thread">The thread it is called on</param>
        public static void Subscribe(Action<T> action, DispatchThread thread)
        {
            lock (Subscribers)
            {
                Subscribers.Add(new KeyValuePair<Action<T>, DispatchThread>(action, thread));
            }
        }

        /// <summary>
        /// Hands a message to every subscriber.
        /// </summary>
        /// <param name="message">The message</param>
        public static void Publish(T message)
        {
            KeyValuePair<Action<T>, DispatchThread>[] subscribers;
            lock (Subscribers)
            {
                subscribers = Subscribers.ToArray();
            }

            foreach (var subscriber in subscribers)
            {
                if (subscriber.Value == DispatchThread.UIThread)
                {
                    AppCore.UIDispatcher.Invoke(subscriber.Key, message);
                }
                else
                {
                    subscriber.Key(message);
                }
            }
        }
    }
}
