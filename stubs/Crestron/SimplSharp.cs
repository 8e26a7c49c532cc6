// Stand-in for Crestron's runtime (Crestron.SimplSharp): only the members the OBRITRA module and
// the HttpsUtility replacement call, on .NET's own primitives.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        readonly string value;

        public SimplSharpString(string value) => this.value = value ?? "";

        public static implicit operator SimplSharpString(string value) => new SimplSharpString(value);

        public override string ToString() => value;
    }

    /// <summary>
    /// Has no members in this stub, unlike Crestron's CCriticalSection, which provides Enter,
    /// TryEnter and Leave.
    /// </summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        readonly EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.AutoReset);

        public void Close() => handle.Close();

        public bool Reset() => handle.Reset();

        public bool Set() => handle.Set();

        public bool Wait(int timeOutInMs) => handle.WaitOne(timeOutInMs);
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close() => mutex.Close();

        public void ReleaseMutex() => mutex.ReleaseMutex();

        public bool WaitForMutex() => mutex.WaitOne();
    }
}
