/*
 * Tests the module in serial mode with no network. The test feeds device text in through Receive
 * and reads each line the module transmits through Sent, so it controls every step of the
 * request/reply exchange. Commands end in CR LF, while replies are LF-separated key=value lines
 * closed by ACK or NACK. WithStatus brings a host to the connected state by answering one
 * GETSTATUS with a reply split in two. Several tests time the reply timeout and the delayed status
 * requests with a stopwatch.
 */
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace ObriTra.Tests
{
    // COMMMODE "Serial": the tests play the device on RXIN$ and read TXOUT$.
    public class SerialTests
    {
        /// <summary>
        /// Field lines come first, then camera entries by index, then ACK. Only indexes 1 and 3
        /// appear, so CONFIGUREDCAMERAIDFB[2] is expected to read 0.
        /// </summary>
        const string StatusReply =
            "MAJOR=1\nMINOR=4\nBUILD=7\nMAC=00:1A:2B:3C:4D:5E\nSERIALNUMBER=SYR-000123\nIP=192.168.1.50\n" +
            "NETMASK=255.255.255.0\nGATEWAY=192.168.1.1\nFRIENDLYNAME=Boardroom\nTEMPERATURE=42\n" +
            "ALLOWSTANDBYMODE=1\nENABLEAECINTERFACE=0\nENABLECDCNCM=1\nENABLEUACIN=0\nENABLEUACOUT=1\n" +
            "SELECTEDSOURCEID=2\nUSBOUTPUT=1920x1080p30 MJPEG\nHDMIOUTPUT=3840x2160p30Hz\nAUDIOSWITCHMODE=1\n" +
            "index=1,name=cam one\nindex=3,name=cam three\nACK\n";

        static ModuleHost WithStatus()
        {
            var host = ModuleHost.Enabled();
            host.Pulse("GETSTATUS");
            Assert.Equal("STATUS\r\n", host.Sent());
            // The cut falls right after "NETM", in the middle of a key. IP is complete in the
            // first part, so IPADDRESS must update before the rest arrives, and the NETMASK key
            // has to be joined across the split.
            int cut = StatusReply.IndexOf("NETM") + 4;
            host.Receive(StatusReply.Substring(0, cut));
            host.WaitFor("IPADDRESS", "192.168.1.50");
            host.Receive(StatusReply.Substring(cut));
            // Awaited after the second part, which carries the ACK.
            host.WaitFor("DEVICECONNECTEDFB", "1");
            return host;
        }

        [Fact]
        public void GetStatusFillsTheFeedbackFromTheReply()
        {
            var host = WithStatus();
            foreach (var (name, value) in new[]
            {
                ("FIRMWAREVERSION", "1.4.7"), ("MACADDRESS", "00:1A:2B:3C:4D:5E"), ("SERIALNUMBERFB", "SYR-000123"),
                ("IPADDRESS", "192.168.1.50"), ("IPSUBNETMASK", "255.255.255.0"), ("IPGATEWAY", "192.168.1.1"),
                ("FRIENDLYNAME", "Boardroom"), ("DEVICETEMPERATUREFB", "42"), ("ALLOWSTANDBYMODEFB", "1"),
                ("ENABLEAECINTERFACEFB", "0"), ("ENABLECDCNCMFB", "1"), ("ENABLEUACINFB", "0"), ("ENABLEUACOUTFB", "1"),
                ("CAMERASELECTFB", "2"), ("USBRESOLUTIONFB", "1920x1080p30 MJPEG"), ("HDMIOUTRESOLUTIONFB", "3840x2160p30Hz"),
                ("AUDIOMODEFB", "1"), ("CONFIGUREDCAMERAIDFB[1]", "1"), ("CONFIGUREDCAMERAIDFB[2]", "0"), ("CONFIGUREDCAMERAIDFB[3]", "1"),
            })
                host.WaitFor(name, value);
        }

        [Fact]
        public void GetStatusShowsAFirmwareVersionLongerThanFiveCharacters()
        {
            var host = ModuleHost.Enabled();
            host.Pulse("GETSTATUS");
            Assert.Equal("STATUS\r\n", host.Sent());
            // Version parts of 2, 2 and 3 digits give the 9-character text "12.10.123".
            host.Receive("MAJOR=12\nMINOR=10\nBUILD=123\nACK\n");
            host.WaitFor("FIRMWAREVERSION", "12.10.123");
        }

        [Fact]
        public void CameraSelectSendsTheCameraUnlessItIsAlreadySelected()
        {
            var host = WithStatus();
            // The status has already selected camera 2, so the next line sent must be the one for
            // camera 3.
            host.Set("CAMERASELECT", 2);
            host.Set("CAMERASELECT", 3);
            Assert.Equal("CAMERASELECT 3\r\n", host.Sent());
        }

        [Fact]
        public void AudioModeSendsTheSwitchingMode()
        {
            var host = ModuleHost.Enabled();
            host.Set("AUDIOMODE", 2);
            Assert.Equal("AUDIOSWITCHMODE 2\r\n", host.Sent());
        }

        [Fact]
        public void GetVersionAsksForTheVersion()
        {
            var host = ModuleHost.Enabled();
            host.Pulse("GETVERSION");
            Assert.Equal("VERSION\r\n", host.Sent());
        }

        [Theory]
        [InlineData("REBOOT", "REBOOT\r\n")]
        [InlineData("FACTORYRESET", "RSTR 0\r\n")]
        public void RebootAndFactoryResetAskForTheStatusAboutFourSecondsAfterTheirAck(string input, string command)
        {
            var host = ModuleHost.Enabled();
            host.Pulse(input);
            Assert.Equal(command, host.Sent());
            // The ACK starts the delay. Sent(8) allows a longer wait than the other calls, and the
            // follow-up STATUS must arrive 3.5 to 6 s after the ACK.
            host.Receive("ACK\n");
            var clock = Stopwatch.StartNew();
            Assert.Equal("STATUS\r\n", host.Sent(8));
            Assert.InRange(clock.Elapsed.TotalSeconds, 3.5, 6);
        }

        [Fact]
        public void PollingAsksForTheStatusOnlyWhenIdle()
        {
            var host = ModuleHost.Enabled();
            host.Pulse("POLLINGENABLE");
            Assert.Equal("STATUS\r\n", host.Sent());
            // Pulsed while STATUS awaits its ACK, so it must not send or queue a STATUS: the next
            // line sent after the ACK is VERSION.
            host.Pulse("POLLINGENABLE");
            host.Receive("ACK\n");
            host.Pulse("GETVERSION");
            Assert.Equal("VERSION\r\n", host.Sent());
        }

        [Fact]
        public void CommandsGivenWhileOneAwaitsItsReplyAreSentAfterItInOrder()
        {
            var host = ModuleHost.Enabled();
            host.Pulse("GETSTATUS");
            host.Pulse("GETVERSION");
            host.Set("AUDIOMODE", 2);
            Assert.Equal("STATUS\r\n", host.Sent());
            host.Receive("ACK\n");
            Assert.Equal("VERSION\r\n", host.Sent());
            // The earlier Logged position shows the status ACK set DEVICECONNECTEDFB before
            // VERSION was written to TXOUT$.
            Assert.True(host.Logged("DEVICECONNECTEDFB=1") < host.Logged("TXOUT$=VERSION\r\n"));
            host.Receive("ACK\n");
            Assert.Equal("AUDIOSWITCHMODE 2\r\n", host.Sent());
        }

        [Fact]
        public void NackFreesTheModuleForTheNextCommand()
        {
            var host = ModuleHost.Enabled();
            host.Pulse("GETVERSION");
            host.Pulse("GETSTATUS");
            Assert.Equal("VERSION\r\n", host.Sent());
            // The NACK lets the queued STATUS go out but leaves DEVICECONNECTEDFB at 0.
            host.Receive("NACK\n");
            Assert.Equal("STATUS\r\n", host.Sent());
            Assert.Equal("0", host.Output("DEVICECONNECTEDFB"));
        }

        [Fact]
        public void NoReplyWithinTenSecondsDropsTheConnectionAndTheQueue()
        {
            var host = WithStatus();
            Thread.Sleep(3000); // the answered STATUS's own timeout would fall 3 s before VERSION's
            host.Pulse("GETVERSION");
            // Queued behind VERSION and expected to be dropped, because the first line sent after
            // the timeout is the new STATUS.
            host.Pulse("REBOOT");
            Assert.Equal("VERSION\r\n", host.Sent());
            var clock = Stopwatch.StartNew();
            host.WaitFor("DEVICECONNECTEDFB", "0", 12);
            // Measured from the moment VERSION is sent, the 9 to 12 s range brackets the
            // ten-second reply timeout.
            Assert.InRange(clock.Elapsed.TotalSeconds, 9, 12);
            host.Pulse("GETSTATUS");
            Assert.Equal("STATUS\r\n", host.Sent());
        }

        [Fact]
        public void AStatusWithoutReplyLeavesTheNextCommandsAckToThatCommand()
        {
            var host = WithStatus();
            // This STATUS gets no reply, and its timeout sets DEVICECONNECTEDFB to 0.
            host.Pulse("GETSTATUS");
            Assert.Equal("STATUS\r\n", host.Sent());
            host.WaitFor("DEVICECONNECTEDFB", "0", 12);
            host.Set("CAMERASELECT", 3);
            Assert.Equal("CAMERASELECT 3\r\n", host.Sent());
            // The ACK must be taken as CAMERASELECT's reply, not as the end of a status. The
            // camera list from the earlier status therefore stays intact, and VERSION goes out
            // next.
            host.Receive("ACK\n");
            host.Pulse("GETVERSION");
            Assert.Equal("VERSION\r\n", host.Sent()); // sent once the ACK is handled
            Assert.Equal("1", host.Output("CONFIGUREDCAMERAIDFB[1]"));
        }

        [Fact]
        public void NothingIsSentWhileTheModuleIsDisabled()
        {
            // Built disabled with only the mode. The GETSTATUS pulsed now must not be queued
            // either, since the first line sent after enabling is VERSION.
            var host = new ModuleHost("Serial");
            host.Pulse("GETSTATUS");
            host.Set("MODULEENABLE", 1);
            host.Pulse("GETVERSION");
            Assert.Equal("VERSION\r\n", host.Sent());
        }
    }
}
