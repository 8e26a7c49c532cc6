/*
 * Tests the module in its REST mode against a device that the constructor starts on loopback.
 * xUnit builds a new class instance for each test, so every test gets its own device, ports and
 * log. Each test creates an enabled module host aimed at that device and drives its inputs by
 * name. The tests then check two things: the feedback outputs, which they await because answers
 * arrive asynchronously, and the device's request log, whose entries read as path -> status code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ObriTra.Tests
{
    // COMMMODE "REST API", against a device stand-in of the test's own on free loopback ports.
    public class RestTests
    {
        /// <summary>
        /// The device is started with this token. Tests that pass it expect accepted requests, and
        /// the wrong-token test depends on its own token differing from it.
        /// </summary>
        const string Token = "obritra-test-token";
        /// <summary>
        /// Given to the device as its log and read only through DeviceLog.
        /// </summary>
        readonly StringWriter deviceLog = new();
        readonly string address;

        public RestTests()
        {
            // Port 0 makes the OS choose a free port. Both listeners are stopped before the device
            // starts, so the device can bind those same ports.
            var https = new TcpListener(IPAddress.Loopback, 0);
            var serial = new TcpListener(IPAddress.Loopback, 0);
            https.Start();
            serial.Start();
            int httpsPort = ((IPEndPoint)https.LocalEndpoint).Port, serialPort = ((IPEndPoint)serial.LocalEndpoint).Port;
            https.Stop();
            serial.Stop();
            // Blocks until the device's start task completes, so each test begins with the device
            // already listening.
            Ip2UsbDevice.Start(httpsPort, serialPort, Token, deviceLog).GetAwaiter().GetResult();
            address = $"127.0.0.1:{httpsPort}";
        }

        string DeviceLog()
        {
            // Returns a snapshot of everything logged so far, taken under the writer's own lock.
            lock (deviceLog) return deviceLog.ToString();
        }

        [Fact]
        public void GetStatusFillsTheFeedbackFromTheJson()
        {
            // The arguments are the mode, the host:port address built in the constructor, and the
            // token.
            var host = ModuleHost.Enabled("REST API", address, Token);
            host.Pulse("GETSTATUS");
            // Each pair is an output name and the text it must reach after one status request. For
            // example, camera IDs 1 to 3 read 1 and ID 4 reads 0.
            foreach (var (name, value) in new[]
            {
                ("DEVICECONNECTEDFB", "1"), ("FIRMWAREVERSION", "1.4.7"), ("MACADDRESS", "00:1A:2B:3C:4D:5E"),
                ("SERIALNUMBERFB", "SYR-000123"), ("IPADDRESS", "127.0.0.1"), ("IPSUBNETMASK", "255.0.0.0"),
                ("IPGATEWAY", "127.0.0.1"), ("FRIENDLYNAME", "IP2USB"), ("DEVICETEMPERATUREFB", "42"),
                ("ALLOWSTANDBYMODEFB", "1"), ("ENABLEAECINTERFACEFB", "0"), ("ENABLECDCNCMFB", "1"), ("ENABLEUACINFB", "1"),
                ("ENABLEUACOUTFB", "0"), ("CAMERASELECTFB", "1"), ("USBRESOLUTIONFB", "1920x1080p30 MJPEG"),
                ("HDMIOUTRESOLUTIONFB", "1920x1080p60Hz"), ("AUDIOMODEFB", "0"), ("CONFIGUREDCAMERAIDFB[1]", "1"),
                ("CONFIGUREDCAMERAIDFB[2]", "1"), ("CONFIGUREDCAMERAIDFB[3]", "1"), ("CONFIGUREDCAMERAIDFB[4]", "0"),
            })
                host.WaitFor(name, value);
        }

        [Theory]
        [InlineData("CAMERASELECT", 3, "CAMERASELECTFB")]
        [InlineData("AUDIOMODE", 2, "AUDIOMODEFB")]
        public void CameraSelectAndAudioModeThenStatusShowTheNewSetting(string input, ushort value, string feedback)
        {
            var host = ModuleHost.Enabled("REST API", address, Token);
            // The setting goes out first, so the status that follows must report it. For example,
            // AUDIOMODE 2 must make AUDIOMODEFB read "2".
            host.Set(input, value);
            host.Pulse("GETSTATUS");
            host.WaitFor(feedback, value.ToString());
        }

        [Fact]
        public void AWrongTokenLeavesTheDeviceDisconnectedAndDropsTheQueue()
        {
            var host = ModuleHost.Enabled("REST API", address, "wrong-token");
            host.Pulse("GETSTATUS");
            // Queued behind the rejected status request.
            host.Set("CAMERASELECT", 2);
            var clock = Stopwatch.StartNew();
            // Once the 401 is handled the module is free again, and GETVERSION goes out.
            while (!DeviceLog().Contains("/api/v1/version -> 401") && clock.Elapsed.TotalSeconds < 5)
            {
                // Repeated every 200 ms for at most 5 s, because the test cannot see when the 401
                // has been handled. If the deadline passes, the asserts below fail.
                host.Pulse("GETVERSION");
                Thread.Sleep(200);
            }
            Assert.Contains("/api/v1/status -> 401", DeviceLog());
            Assert.Contains("/api/v1/version -> 401", DeviceLog());
            // No cameraSelect entry in the log shows that the queued setting was dropped rather
            // than delayed.
            Assert.DoesNotContain("cameraSelect", DeviceLog());
            Assert.Equal("0", host.Output("DEVICECONNECTEDFB"));
        }

        [Fact]
        public void AnAnswerWithoutAResultFreesTheModuleForTheNextCommand()
        {
            // A device that takes each GET and never answers: the test gives the reboot's answer.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            // The listener accepts connections but never reads or answers, so the module's request
            // stays open.
            silent.Start();
            var host = ModuleHost.Enabled("REST API", $"127.0.0.1:{((IPEndPoint)silent.LocalEndpoint).Port}", Token);
            host.Pulse("REBOOT");
            // Wait(5000) returns false if no connection arrives within 5 s, which fails the test.
            Assert.True(silent.AcceptTcpClientAsync().Wait(5000));
            // Supplies a 200 with an empty JSON object for the open REBOOT request. The second
            // accepted connection then proves that GETVERSION went out after that answer.
            host.Answer(200, "{}");
            host.Pulse("GETVERSION");
            Assert.True(silent.AcceptTcpClientAsync().Wait(5000));
            silent.Stop();
        }

        [Fact]
        public void AFailedAnswerFreesTheModuleForTheQueuedCommands()
        {
            var host = ModuleHost.Enabled("REST API", address, Token);
            host.Set("CAMERASELECT", 9);
            host.Set("AUDIOMODE", 1);
            host.Pulse("GETSTATUS");
            // AUDIOMODEFB reaching 1 shows that the commands queued after the camera selection
            // were still handled.
            host.WaitFor("AUDIOMODEFB", "1");
            Assert.Contains("/api/v1/cameraSelect?id=9 -> 200", DeviceLog());
            // The status reports camera 1, although the device logged a 200 for the request to
            // select 9.
            Assert.Equal("1", host.Output("CAMERASELECTFB"));
        }

        [Fact]
        public void AQueuedCommandIsTracedAsItIsSent()
        {
            var trace = new StringWriter();
            // The synchronized wrapper serializes console writes from any thread. The final read
            // locks the same wrapper, so it does not interleave with a write.
            var output = TextWriter.Synchronized(trace);
            var console = Console.Out;
            // Redirects Console.Out for the whole process. The finally block restores it even when
            // WaitFor throws.
            Console.SetOut(output);
            try
            {
                var host = ModuleHost.Enabled("REST API", address, Token);
                host.Set("DEBUGENABLE", 1);
                host.Pulse("GETSTATUS");
                // Set while the first GETSTATUS is outstanding, so this command waits in the
                // queue, which is where the traced line comes from.
                host.Set("CAMERASELECT", 3);
                host.Pulse("GETSTATUS");
                host.WaitFor("CAMERASELECTFB", "3");
            }
            finally
            {
                Console.SetOut(console);
            }
            lock (output) Assert.Contains("Command cameraSelect?id=3 From memory 1", trace.ToString());
        }
    }
}
