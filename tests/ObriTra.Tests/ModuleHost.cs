/*
 * Test harness that builds the OBRITRA module and plays the SIMPL program's part. Tests drive its
 * inputs through Set, Pulse, Receive and Answer, and read its outputs through Sent, Logged, Output
 * and WaitFor. Every output change is appended to a log as "NAME=value", and each TXOUT$ value is
 * also queued, so Sent returns commands in the order the module sent them. Input handlers and
 * waits run on other threads, so results may appear after Set returns; WaitFor polls for them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Crestron.Logos.SplusObjects;
using UserModule_OBRITRA;
using Xunit;

namespace ObriTra.Tests
{
    // Loads the module as the processor does and plays its SIMPL program's part.
    sealed class ModuleHost
    {
        readonly UserModuleClass_OBRITRA module = new("OBRITRA", "1", CrestronStringEncoding.eEncodingASCII);
        readonly BlockingCollection<string> sent = new();
        readonly List<string> log = new();

        /// <summary>
        /// The parameters are set after LogosSplusInitialize and before LogosSimplSharpInitialize.
        /// OutputChanged is subscribed before FunctionMain, so outputs written during start-up are
        /// logged too.
        /// </summary>
        public ModuleHost(string commMode, string ip = "", string apiToken = "")
        {
            module.LogosSplusInitialize();
            ((StringParameter)module.Signal("COMMMODE")).Value = commMode;
            ((StringParameter)module.Signal("IP")).Value = ip;
            ((StringParameter)module.Signal("APITOKEN")).Value = apiToken;
            module.LogosSimplSharpInitialize();
            module.OutputChanged += (name, value) =>
            {
                lock (log) log.Add($"{name}={value}");
                if (name == "TXOUT$") sent.Add(value);
            };
            module.FunctionMain(null);
        }

        public static ModuleHost Enabled(string commMode = "Serial", string ip = "", string apiToken = "")
        {
            var host = new ModuleHost(commMode, ip, apiToken);
            host.Set("MODULEENABLE", 1);
            return host;
        }

        public void Set(string name, ushort value)
        {
            // A name that is no signal leaves a null AnalogInput and throws
            // NullReferenceException. Any other signal kind throws InvalidCastException. Setting
            // the value an input already has does nothing.
            if (module.Signal(name) is DigitalInput digital) digital.Set(value);
            else ((AnalogInput)module.Signal(name)).Set(value);
        }

        public void Pulse(string name)
        {
            // If the input is already 1, the first Set does nothing, so only the falling edge and
            // its change handlers happen.
            Set(name, 1);
            Set(name, 0);
        }

        public void Receive(string text) => ((BufferInput)module.Signal("RXIN$")).Append(text);

        // The HTTPS library's answer to the module's GET, as the device would give it.
        public void Answer(ushort code, string body) => module.SIMPLHTTPSCLIENTRESPONSEHANDLER(code, "", body, body.Length);

        // The next command on TXOUT$, null when none comes within the time.
        public string Sent(double seconds = 5) => sent.TryTake(out var command, TimeSpan.FromSeconds(seconds)) ? command : null;

        public int Logged(string entry)
        {
            // Gives the index of the first identical entry, or -1 when there is none, so tests can
            // check that one output change came before another.
            lock (log) return log.IndexOf(entry);
        }

        public string Output(string name) => module.Signal(name) switch
        {
            DigitalOutput digital => digital.Value.ToString(),
            AnalogOutput analog => analog.Value.ToString(),
            var signal => ((StringOutput)signal).Value,
        };

        public void WaitFor(string name, string value, double seconds = 5)
        {
            var clock = Stopwatch.StartNew();
            while (Output(name) != value && clock.Elapsed.TotalSeconds < seconds) Thread.Sleep(20);
            Assert.Equal(value, Output(name));
        }
    }
}
