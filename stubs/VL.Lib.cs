// Stand-in for the VL libraries this library's patches use: spreads and their builders
// (VL.Lib.Collections), the font list (VL.Lib.Text), the async task and hold-latest regions
// (VL.Lib.Reactive, on System.Reactive), and the generated operation classes of the CoreLib,
// Collections and Reactive libraries (_CoreLibBasics_, _VL_Collections_, _VL_Reactive_).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using VL.Core;

namespace VL.Lib.Collections
{
    /// <summary>An immutable list.</summary>
    public sealed class Spread<T> : IReadOnlyList<T>
    {
        public static readonly Spread<T> Empty = new Spread<T>(Array.Empty<T>());

        readonly T[] items;

        internal Spread(T[] items) => this.items = items;

        public int Count => items.Length;

        public T this[int index] => items[index];

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>
    /// Collects the items of a spread. Commit hands back the previous spread when the items are
    /// the same, so downstream caches see no change.
    /// </summary>
    public sealed class SpreadBuilder<T>
    {
        readonly Spread<T> previous;
        readonly List<T> items;

        public SpreadBuilder(Spread<T> previous, int capacity)
        {
            this.previous = previous;
            items = new List<T>(capacity);
        }

        public void Add(T item) => items.Add(item);

        public Spread<T> Commit()
        {
            if (previous != null && previous.SequenceEqual(items))
                return previous;
            return items.Count == 0 ? Spread<T>.Empty : new Spread<T>(items.ToArray());
        }
    }
}

namespace VL.Lib.Text
{
    /// <summary>The name of a font family, chosen from the installed ones.</summary>
    public sealed class FontList : IEquatable<FontList>
    {
        public FontList(string value) => Value = value;

        public string Value { get; }

        public bool Equals(FontList other) => other is not null && other.Value == Value;

        public override bool Equals(object obj) => Equals(obj as FontList);

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;

        public override string ToString() => Value;
    }
}

namespace VL.Lib.Reactive
{
    /// <summary>
    /// Runs its work on a worker thread each time it is triggered, one run after the other, and
    /// publishes the result of every run that was not cancelled by a newer trigger.
    /// </summary>
    public sealed class AsyncTask<T> : IDisposable
    {
        readonly Subject<T> results = new Subject<T>();
        readonly object gate = new object();
        Task running = Task.CompletedTask;
        CancellationTokenSource cancellation;
        object state;

        public IObservable<T> Results => results;

        public bool InProgress => !running.IsCompleted;

        public void Trigger<TState>(Func<TState> createState, Func<TState, CancellationToken, Tuple<TState, T>> update)
        {
            lock (gate)
            {
                cancellation?.Cancel();
                var token = (cancellation = new CancellationTokenSource()).Token;
                running = running.ContinueWith(_ => Run(createState, update, token), TaskScheduler.Default);
            }
        }

        public void Cancel()
        {
            lock (gate)
                cancellation?.Cancel();
        }

        void Run<TState>(Func<TState> createState, Func<TState, CancellationToken, Tuple<TState, T>> update, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;
            try
            {
                state ??= createState();
                var result = update((TState)state, token);
                state = result.Item1;
                if (!token.IsCancellationRequested)
                    results.OnNext(result.Item2);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"Async task failed: {e}");
            }
        }

        public void Dispose()
        {
            Cancel();
            running.Wait();
            (state as IDisposable)?.Dispose();
            results.Dispose();
        }
    }

    /// <summary>Keeps the latest value an observable sent.</summary>
    public sealed class HoldLatest<T> : IDisposable
    {
        readonly T initial;
        readonly object gate = new object();
        IObservable<T> source;
        IDisposable subscription;
        T value;
        bool hasValue;

        public HoldLatest(T initial) => value = this.initial = initial;

        public void SetSource(IObservable<T> source, bool reset)
        {
            lock (gate)
            {
                if (reset)
                    (value, hasValue) = (initial, false);
                if (ReferenceEquals(source, this.source))
                    return;
                subscription?.Dispose();
                this.source = source;
            }
            subscription = source?.Subscribe(v => { lock (gate) (value, hasValue) = (v, true); });
        }

        public (T Value, bool HasValue) Latest
        {
            get { lock (gate) return (value, hasValue); }
        }

        public void Dispose() => subscription?.Dispose();
    }
}

namespace _CoreLibBasics_.Math
{
    public interface IAdaptiveOperatorGreater<T>
    {
        void OperatorGreater(T Input_In, T Input_2_In, out bool Result_Out);
    }
}

namespace _CoreLibBasics_.Math.Ranges.Generic
{
    public static class _Operations_
    {
        public static void Max<T, TAdaptive>(T Input_In, T Input_2_In, out T Output_Out)
            where TAdaptive : struct, global::_CoreLibBasics_.Math.IAdaptiveOperatorGreater<T>
        {
            default(TAdaptive).OperatorGreater(Input_In, Input_2_In, out var greater);
            Output_Out = greater ? Input_In : Input_2_In;
        }
    }
}

namespace _CoreLibBasics_.Primitive
{
    public static class _Operations_
    {
        public static void CreateDefault_Generic<T>(out T Output_Out) => Output_Out = default;
    }
}

namespace _CoreLibBasics_.Primitive.Integer32
{
    public static class _Operations_
    {
        public static void OperatorGreater(int Input_In, int Input_2_In, out bool Result_Out) => Result_Out = Input_In > Input_2_In;
    }
}

namespace _CoreLibBasics_.Primitive.Float32
{
    public static class _Operations_
    {
        public static void OperatorGreater(float Input_In, float Input_2_In, out bool Result_Out) => Result_Out = Input_In > Input_2_In;
    }
}

namespace _CoreLibBasics_.Primitive.Object
{
    public static class _Operations_
    {
        public static void IsAssigned(object Input_In, out bool Result_Out, out bool Not_Assigned_Out)
        {
            Result_Out = Input_In is not null;
            Not_Assigned_Out = !Result_Out;
        }
    }
}

namespace _CoreLibBasics_.Control
{
    public static class _Operations_
    {
        public static void Switch_Boolean<T>(bool Condition_In, T False_In, T True_In, out T Output_Out) => Output_Out = Condition_In ? True_In : False_In;
    }
}

namespace _CoreLibBasics_.Text.FontList
{
    public static class _Operations_
    {
        /// <summary>The font's family name, and whether a family of that name is installed.</summary>
        public static void TryGetValue(global::VL.Lib.Text.FontList Input_In, out string Value_Out, out bool Success_Out)
        {
            Value_Out = Input_In?.Value;
            Success_Out = Value_Out is not null && SixLabors.Fonts.SystemFonts.TryGet(Value_Out, out _);
        }
    }
}

namespace _VL_Collections_.Collections.Sequence
{
    public static class _Operations_
    {
        public static void FirstOrDefault<TSequence, T>(TSequence Input_In, T Default_In, out TSequence Output_Out, out T Result_Out)
            where TSequence : IEnumerable<T>
        {
            Output_Out = Input_In;
            using var e = Input_In.GetEnumerator();
            Result_Out = e.MoveNext() ? e.Current : Default_In;
        }
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static class _Operations_
    {
        public static global::VL.Lib.Collections.Spread<T> CreateDefault<T>() => global::VL.Lib.Collections.Spread<T>.Empty;
    }
}

namespace _VL_Reactive_.Reactive.AsyncTask
{
    public static class _Operations_
    {
        public static void Create_H<T>(NodeContext Node_Context, out global::VL.Lib.Reactive.AsyncTask<T> Output_Out)
            => Output_Out = new global::VL.Lib.Reactive.AsyncTask<T>();

        /// <summary>
        /// Starts a run of update when triggered (cancelling the runs before it), aborts the
        /// running one when asked, and hands out the observable of the results.
        /// </summary>
        public static void Update_H<T, TState>(global::VL.Lib.Reactive.AsyncTask<T> Input_In, Func<TState> Create_State_In, Func<TState, CancellationToken, Tuple<TState, T>> Update_In,
            bool Trigger_In, bool Abort_In, out global::VL.Lib.Reactive.AsyncTask<T> Output_Out, out IObservable<T> Result_Out, out bool In_Progress_Out)
        {
            if (Abort_In)
                Input_In.Cancel();
            if (Trigger_In)
                Input_In.Trigger(Create_State_In, Update_In);
            Output_Out = Input_In;
            Result_Out = Input_In.Results;
            In_Progress_Out = Input_In.InProgress;
        }
    }
}

namespace _VL_Reactive_.Reactive.HoldLatest
{
    public static class _Operations_
    {
        public static void Create_H<T>(NodeContext Node_Context, T Initial_Result_In, out global::VL.Lib.Reactive.HoldLatest<T> Output_Out)
            => Output_Out = new global::VL.Lib.Reactive.HoldLatest<T>(Initial_Result_In);

        public static void Update_H<T>(global::VL.Lib.Reactive.HoldLatest<T> Input_In, IObservable<T> Async_Notifications_In, bool Reset_In, out global::VL.Lib.Reactive.HoldLatest<T> Output_Out)
        {
            Input_In.SetSource(Async_Notifications_In, Reset_In);
            Output_Out = Input_In;
        }

        public static void GetData_H<T>(global::VL.Lib.Reactive.HoldLatest<T> Input_In, out global::VL.Lib.Reactive.HoldLatest<T> Output_Out, out T Value_Out, out bool Has_Value_Out)
        {
            Output_Out = Input_In;
            (Value_Out, Has_Value_Out) = Input_In.Latest;
        }
    }
}
