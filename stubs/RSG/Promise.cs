// Stand-in for RSG.Promise (promises for C#): Resolve, Reject, Then, Catch and Done. Callbacks run as soon as
// the promise settles; a Catch that handles a rejection lets the chain go on resolved, with the default value.
using System;
using System.Collections.Generic;

namespace RSG
{
    public interface IPromise
    {
        IPromise Then(Action onResolved);
        IPromise Catch(Action<Exception> onRejected);
    }

    public interface IPromise<T>
    {
        IPromise<T> Then(Action<T> onResolved);
        IPromise<C> Then<C>(Func<T, IPromise<C>> onResolved);
        IPromise<T> Catch(Action<Exception> onRejected);
        void Done(Action<T> onResolved);
    }

    enum State { Pending, Resolved, Rejected }

    public class Promise<T> : IPromise<T>
    {
        State state;
        T value;
        Exception error;
        readonly List<Action> waiting = new List<Action>();

        public void Resolve(T value) => Settle(State.Resolved, value, null);

        public void Reject(Exception error) => Settle(State.Rejected, default, error);

        public IPromise<T> Then(Action<T> onResolved) => Next<T>((result, value) =>
        {
            onResolved(value);
            result.Resolve(value);
        });

        public IPromise<C> Then<C>(Func<T, IPromise<C>> onResolved) => Next<C>((result, value) =>
            onResolved(value).Then(result.Resolve).Catch(result.Reject));

        public IPromise<T> Catch(Action<Exception> onRejected)
        {
            var result = new Promise<T>();
            OnSettled(() =>
            {
                if (state == State.Resolved)
                {
                    result.Resolve(value);
                    return;
                }
                Run(result, () =>
                {
                    onRejected(error);
                    result.Resolve(default);
                });
            });
            return result;
        }

        /// <summary>Ends a chain: a rejection that nothing handled is reported.</summary>
        public void Done(Action<T> onResolved) =>
            Then(onResolved).Catch(e => Console.Error.WriteLine("Unhandled promise rejection: " + e.Message));

        IPromise<C> Next<C>(Action<Promise<C>, T> onResolved)
        {
            var result = new Promise<C>();
            OnSettled(() =>
            {
                if (state == State.Rejected)
                {
                    result.Reject(error);
                    return;
                }
                Run(result, () => onResolved(result, value));
            });
            return result;
        }

        static void Run<C>(Promise<C> result, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e) when (result.state == State.Pending)
            {
                result.Reject(e);
            }
        }

        void Settle(State state, T value, Exception error)
        {
            if (this.state != State.Pending)
            {
                // RSG throws its own PromiseStateException here; this stub throws
                // InvalidOperationException.
                throw new InvalidOperationException("The promise is already " + this.state);
            }
            this.state = state;
            this.value = value;
            this.error = error;
            var callbacks = waiting.ToArray();
            waiting.Clear();
            Array.ForEach(callbacks, callback => callback());
        }

        void OnSettled(Action callback)
        {
            if (state == State.Pending)
            {
                waiting.Add(callback);
            }
            else
            {
                callback();
            }
        }
    }

    public class Promise : IPromise
    {
        readonly IPromise<bool> core;

        public Promise() : this(new Promise<bool>()) { }

        Promise(IPromise<bool> core)
        {
            this.core = core;
        }

        public void Resolve() => ((Promise<bool>) core).Resolve(true);
        public void Reject(Exception error) => ((Promise<bool>) core).Reject(error);
        public IPromise Then(Action onResolved) => new Promise(core.Then(_ => onResolved()));
        public IPromise Catch(Action<Exception> onRejected) => new Promise(core.Catch(onRejected));
    }
}
