// Stand-in for Crestron's runtime (Crestron.Logos.SplusObjects): the SIMPL+ objects the OBRITRA
// module calls, and the host's side of its signals (Signal, the signals' Set/Append, OutputChanged).
// As on the processor, the module's events, waits and SIMPL# callbacks run one at a time, in the
// order they came; Gather's wait lets the others run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Crestron.Logos.SplusObjects
{
    /// <summary>
    /// Only ASCII exists in this stub, unlike Crestron's enum, which also has other encodings such
    /// as UTF-16.
    /// </summary>
    public enum CrestronStringEncoding { eEncodingASCII }

    // A SIMPL+ STRING[n]: keeps at most n characters; compares and joins by value.
    public class CrestronString
    {
        readonly int maxLength;
        internal string Value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) => this.maxLength = maxLength;

        CrestronString(string value)
        {
            maxLength = int.MaxValue;
            Value = value ?? "";
        }

        public void UpdateValue(CrestronString value) =>
            Value = value.Value.Length > maxLength ? value.Value.Substring(0, maxLength) : value.Value;

        public static implicit operator CrestronString(string value) => new CrestronString(value);

        public static bool operator ==(CrestronString a, CrestronString b) => a?.Value == b?.Value;

        public static bool operator !=(CrestronString a, CrestronString b) => !(a == b);

        public static CrestronString operator +(CrestronString a, CrestronString b) => a.Value + b.Value;

        public override bool Equals(object obj) => obj is CrestronString other && other.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();

        public override string ToString() => Value;
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public class InputChangeHandlerWrapper
    {
        internal readonly Func<object, object> Handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool isTransitionHandler) => Handler = handler;
    }

    // Base of the signals: the host finds them by the module's names for them.
    public abstract class SplusSignal
    {
        internal readonly SplusObject Owner;
        internal string Name;

        protected SplusSignal(SplusObject owner) => Owner = owner;
    }

    public class DigitalInput : SplusSignal
    {
        public DigitalInput(uint join, SplusObject owner) : base(owner) { }

        public ushort Value { get; private set; }

        public List<InputChangeHandlerWrapper> OnDigitalPush { get; } = new();

        public List<InputChangeHandlerWrapper> OnDigitalChange { get; } = new();

        // Host: drives the input; a rising edge is a push, every change a change.
        public void Set(ushort value)
        {
            if (value == Value) return;
            Value = value;
            if (value != 0) Owner.Dispatch(OnDigitalPush);
            Owner.Dispatch(OnDigitalChange);
        }
    }

    public class AnalogInput : SplusSignal
    {
        public AnalogInput(uint join, SplusObject owner) : base(owner) { }

        public ushort UshortValue { get; private set; }

        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new();

        // Host: drives the input, as a SIMPL analog signal propagates each time it is driven.
        public void Set(ushort value)
        {
            UshortValue = value;
            Owner.Dispatch(OnAnalogChange);
        }
    }

    public class BufferInput : SplusSignal
    {
        readonly int maxLength;
        internal string Value = "";
        bool running;

        public BufferInput(uint join, int maxLength, SplusObject owner) : base(owner) => this.maxLength = maxLength;

        public List<InputChangeHandlerWrapper> OnSerialChange { get; } = new();

        // Host: appends received text. An event still running is not started again: its loop reads it.
        public void Append(string text)
        {
            lock (this)
            {
                Value += text;
                if (Value.Length > maxLength) Value = Value.Substring(0, maxLength);
                Monitor.PulseAll(this);
                if (running) return;
                running = true;
            }
            Owner.Dispatch(OnSerialChange, () => { lock (this) return running = Value.Length > 0; });
        }

        internal string Gather(string delimiter)
        {
            while (true)
            {
                lock (this)
                {
                    int end = Value.IndexOf(delimiter, StringComparison.Ordinal);
                    if (end >= 0)
                    {
                        string line = Value.Substring(0, end + delimiter.Length);
                        Value = Value.Substring(line.Length);
                        return line;
                    }
                }
                Owner.Exit();
                lock (this)
                    while (Value.IndexOf(delimiter, StringComparison.Ordinal) < 0) Monitor.Wait(this);
                Owner.Enter(Owner.TakeTicket());
            }
        }
    }

    public class DigitalOutput : SplusSignal
    {
        ushort value;

        public DigitalOutput(uint join, SplusObject owner) : base(owner) { }

        public ushort Value
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                Owner.Changed(this, value.ToString());
            }
        }
    }

    public class AnalogOutput : SplusSignal
    {
        ushort value;

        public AnalogOutput(uint join, SplusObject owner) : base(owner) { }

        public ushort Value
        {
            get => value;
            set
            {
                this.value = value;
                Owner.Changed(this, value.ToString());
            }
        }
    }

    public class StringOutput : SplusSignal
    {
        public StringOutput(uint join, SplusObject owner) : base(owner) { }

        public string Value { get; private set; } = "";

        public void UpdateValue(CrestronString value)
        {
            Value = value.ToString();
            Owner.Changed(this, Value);
        }
    }

    public class StringParameter : SplusSignal
    {
        public StringParameter(uint join, SplusObject owner) : base(owner) { }

        // Set by the host before FunctionMain.
        public string Value { get; set; } = "";
    }

    // 1-based, as SIMPL+ arrays of signals.
    public class InOutArray<T> : IEnumerable
    {
        readonly T[] items;

        public InOutArray(int count, SplusObject owner) => items = new T[count + 1];

        public T this[uint index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }

        public void PopulateCustomAttributeList(bool value) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int id, bool isNvram, bool isGlobal) { }
    }

    public class SplusTcpClient
    {
        /// <summary>
        /// This stub's client keeps nothing and opens no connection, unlike Crestron's
        /// SplusTcpClient, which is a working TCP client.
        /// </summary>
        public SplusTcpClient(int bufferSize, SplusObject owner) { }
    }

    public class Wait
    {
        readonly SplusObject owner;
        readonly string name;
        internal Timer Timer;

        internal Wait(SplusObject owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public void RemoveFromList() => owner.Waits.Remove(name);
    }

    public abstract class SplusObject
    {
        public delegate void WaitFunction(object stateInfo);

        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new();
        protected Dictionary<uint, BufferInput> m_StringInputList = new();
        protected Dictionary<uint, StringParameter> m_ParameterList = new();
        internal readonly Dictionary<string, Wait> Waits = new();
        readonly object gate = new();
        long nextTicket, servedTicket;
        bool heldByStartCode;
        Dictionary<string, SplusSignal> signals;

        protected SplusObject(string instanceName, string referenceID, CrestronStringEncoding encoding) { }

        public SplusStructureBase NVRAM { get; set; }

        // Host: each change of an output, by the module's name for it (TXOUT$, CONFIGUREDCAMERAIDFB[2]).
        public event Action<string, string> OutputChanged;

        public abstract object FunctionMain(object obj);

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        // Host: the module's signal or parameter of that name, null when there is none.
        public SplusSignal Signal(string name) => Signals().GetValueOrDefault(name);

        Dictionary<string, SplusSignal> Signals()
        {
            lock (gate)
            {
                if (signals != null) return signals;
                signals = new();
                foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    string name = field.Name.Replace("__DOLLAR__", "$");
                    object value = field.GetValue(this);
                    if (value is SplusSignal signal) Add(name, signal);
                    else if (value is IEnumerable array and not string)
                    {
                        int index = 0;
                        foreach (var element in array)
                        {
                            if (element is SplusSignal elementSignal) Add($"{name}[{index}]", elementSignal);
                            index++;
                        }
                    }
                }
                return signals;
            }
        }

        void Add(string name, SplusSignal signal)
        {
            signal.Name = name;
            signals[name] = signal;
        }

        internal void Changed(SplusSignal output, string value)
        {
            Signals();
            OutputChanged?.Invoke(output.Name, value);
        }

        // One at a time, in the order of the tickets.
        internal long TakeTicket()
        {
            lock (gate) return nextTicket++;
        }

        internal void Enter(long ticket)
        {
            lock (gate)
                while (servedTicket != ticket) Monitor.Wait(gate);
        }

        internal void Exit()
        {
            lock (gate)
            {
                servedTicket++;
                Monitor.PulseAll(gate);
            }
        }

        void Run(long ticket, Action action)
        {
            Enter(ticket);
            try { action(); }
            finally { Exit(); }
        }

        // Starts the handlers of an input event on their own thread, as the processor does; again
        // tells whether the event is to run once more when it ends.
        internal void Dispatch(List<InputChangeHandlerWrapper> handlers, Func<bool> again = null)
        {
            if (handlers.Count == 0) return;
            long ticket = TakeTicket();
            Task.Run(() =>
            {
                for (long turn = ticket; ; turn = TakeTicket())
                {
                    Run(turn, () => handlers.ForEach(h => h.Handler(new SignalEventArgs())));
                    if (again == null || !again()) return;
                }
            });
        }

        // Runs the callback once after time hundredths of a second, unless cancelled first; a pending
        // wait of the same name is left as it is.
        public void CreateWait(string name, int time, WaitFunction callback)
        {
            if (Waits.ContainsKey(name)) return;
            var wait = Waits[name] = new Wait(this, name);
            wait.Timer = new Timer(_ => Run(TakeTicket(), () =>
            {
                if (Waits.GetValueOrDefault(name) == wait) callback(wait);
            }), null, time * 10, Timeout.Infinite);
        }

        public void CancelWait(string name)
        {
            if (Waits.Remove(name, out var wait)) wait.Timer.Dispose();
        }

        public void Trace(string format, params object[] args) => Console.WriteLine(string.Format(format, args).TrimEnd('\r', '\n'));

        public void MakeString(CrestronString destination, string format, params object[] args) => destination.UpdateValue(string.Format(format, args));

        public SplusExecutionContext SplusThreadStartCode(object eventInfo) => new SplusExecutionContext();

        public SplusExecutionContext SplusFunctionMainStartCode() => SplusSimplSharpDelegateThreadStartCode();

        // A SIMPL# callback or FunctionMain takes its turn here and gives it back in ObjectFinallyHandler.
        public SplusExecutionContext SplusSimplSharpDelegateThreadStartCode()
        {
            Enter(TakeTicket());
            heldByStartCode = true;
            return new SplusExecutionContext();
        }

        public void ObjectFinallyHandler()
        {
            if (!heldByStartCode) return;
            heldByStartCode = false;
            Exit();
        }

        public void ObjectFinallyHandler(SignalEventArgs args) { }

        public void ObjectCatchHandler(Exception e) => Console.WriteLine(e);

        /// <summary>
        /// Returns at once in this stub, unlike Crestron's runtime, where it blocks until the
        /// program's initialization is complete.
        /// </summary>
        public void WaitForInitializationComplete() { }
    }
}
