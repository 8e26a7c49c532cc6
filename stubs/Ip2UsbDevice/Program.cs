// Stand-in for the SYRILIA IP2USB device, on this machine's loopback only: its HTTPS REST API
// (/api/v1/, bearer token, self-signed certificate made at start) and its RS-232 console carried
// over TCP as a serial-to-IP gateway would. It keeps the state the OBRITRA module reads and changes.
// Usage: Ip2UsbDevice <https port> <serial console port> <api token>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

if (args.Length != 3)
{
    Console.WriteLine("usage: Ip2UsbDevice <https port> <serial console port> <api token>");
    return 2;
}
var app = await Ip2UsbDevice.Start(int.Parse(args[0]), int.Parse(args[1]), args[2], Console.Out);
Console.WriteLine($"IP2USB stand-in: REST API https://127.0.0.1:{args[0]}/api/v1/, RS-232 console 127.0.0.1:{args[1]}");
await app.WaitForShutdownAsync();
return 0;

public class Ip2UsbDevice
{
    const int Major = 1, Minor = 4, Build = 7, Temperature = 42;
    const string Mac = "00:1A:2B:3C:4D:5E", SerialNumber = "SYR-000123", FriendlyName = "IP2USB";
    static readonly string Version = $"{Major}.{Minor}.{Build}";
    const string Ip = "127.0.0.1", Subnet = "255.0.0.0", Gateway = "127.0.0.1";
    const int AllowStandbyMode = 1, EnableAecInterface = 0, EnableCdcNcm = 1, EnableUacIn = 1, EnableUacOut = 0;
    static readonly string[] HdmiResolutions =
    {
        "1920x1080p60Hz", "1920x1080p50Hz", "1280x720p60Hz", "1280x720p50Hz", "3840x2160p24Hz",
        "3840x2160p25Hz", "3840x2160p30Hz", "3840x2160p50Hz", "3840x2160p60Hz",
    };

    readonly TextWriter log;
    int[] cameras;
    int selectedSourceId, hdmiResolution, audioSwitchingMode;

    Ip2UsbDevice(TextWriter log)
    {
        this.log = log;
        Reset();
    }

    void Reset()
    {
        cameras = new[] { 1, 2, 3 };
        selectedSourceId = 1;
        hdmiResolution = 0;
        audioSwitchingMode = 0;
    }

    public static async Task<WebApplication> Start(int httpsPort, int serialPort, string token, TextWriter log)
    {
        var device = new Ip2UsbDevice(log);
        using var key = ECDsa.Create();
        var certificate = new CertificateRequest("CN=IP2USB", key, HashAlgorithmName.SHA256)
            .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        var builder = WebApplication.CreateBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, httpsPort, listen => listen.UseHttps(certificate)));
        var app = builder.Build();
        app.MapGet("/api/v1/{command}", (HttpContext http, string command) =>
        {
            var answer = http.Request.Headers.Authorization != $"Bearer {token}" ? Results.Unauthorized()
                : device.Rest(command, http.Request.Query["id"].FirstOrDefault() ?? http.Request.Query["mode"].FirstOrDefault());
            device.Log($"GET {http.Request.Path}{http.Request.QueryString} -> {((IStatusCodeHttpResult)answer).StatusCode ?? 200}");
            return answer;
        });
        await app.StartAsync();

        var console = new TcpListener(IPAddress.Loopback, serialPort);
        console.Start();
        app.Lifetime.ApplicationStopping.Register(console.Stop);
        _ = Task.Run(async () =>
        {
            while (true) _ = device.Serve(await console.AcceptTcpClientAsync());
        });
        return app;
    }

    void Log(string line)
    {
        lock (log) log.WriteLine(line);
    }

    // true when done, false when it can't be done, null for an unknown command.
    bool? Do(string command, string argument)
    {
        switch (command.ToLowerInvariant())
        {
            case "status":
            case "version":
            // Reboot answers success here but restarts nothing and keeps the selected camera and
            // audio mode, unlike a device that actually reboots.
            case "reboot":
                return true;
            case "rstr":
                Reset();
                return true;
            case "cameraselect":
                if (!int.TryParse(argument, out int id) || !cameras.Contains(id)) return false;
                selectedSourceId = id;
                return true;
            case "audioswitchmode":
                if (!int.TryParse(argument, out int mode)) return false;
                audioSwitchingMode = mode;
                return true;
            default:
                return null;
        }
    }

    IResult Rest(string command, string argument)
    {
        lock (this)
        {
            bool? done = Do(command, argument);
            if (done == null) return Results.NotFound();
            string result = done.Value ? "success" : "failed";
            return Results.Text(command switch
            {
                "status" => StatusJson(result),
                "version" => $"{{\"result\":\"{result}\",\"version\":\"{Version}\"}}",
                _ => $"{{\"result\":\"{result}\"}}",
            }, "application/json");
        }
    }

    string StatusJson(string result) =>
        $"{{\"general\":{{\"major\":{Major},\"minor\":{Minor},\"hwMajor\":2,\"hwMinor\":0,\"mac\":\"{Mac}\",\"serial\":\"{SerialNumber}\"," +
        $"\"dhcp\":0,\"ip\":\"{Ip}\",\"subnet\":\"{Subnet}\",\"gateway\":\"{Gateway}\",\"temperature\":{Temperature},\"friendlyName\":\"{FriendlyName}\",\"build\":{Build}}}," +
        $"\"configuration\":{{\"allowStandbyMode\":{AllowStandbyMode},\"enableAecInterface\":{EnableAecInterface},\"enableCdcNcm\":{EnableCdcNcm},\"enableUacIn\":{EnableUacIn},\"enableUacOut\":{EnableUacOut}," +
        $"\"ndiServerAddress\":\"\",\"uartBaudRate\":115200,\"accessTokenEn\":1,\"httpEn\":0,\"audioSwitchingMode\":{audioSwitchingMode},\"statusCacheEn\":1}}," +
        $"\"video\":{{\"cameras\":[{string.Join(",", cameras.Select(id => $"{{\"sourceId\":{id},\"name\":\"Camera {id}\"}}"))}]," +
        $"\"hdmi\":{{\"resolution\":{hdmiResolution}}},\"selectedSourceId\":{selectedSourceId}," +
        $"\"usb\":{{\"width\":1920,\"height\":1080,\"framerate\":30,\"format\":\"MJPEG\"}}}},\"result\":\"{result}\"}}";

    string Serial(string line)
    {
        string[] words = line.Split(' ', 2);
        lock (this)
        {
            if (Do(words[0], words.Length > 1 ? words[1] : null) != true) return "NACK\n";
            return words[0] switch
            {
                "STATUS" => StatusLines(),
                "VERSION" => $"VERSION={Version}\n",
                _ => "",
            } + "ACK\n";
        }
    }

    string StatusLines() =>
        $"MAJOR={Major}\nMINOR={Minor}\nBUILD={Build}\nMAC={Mac}\nSERIALNUMBER={SerialNumber}\nIP={Ip}\nNETMASK={Subnet}\n" +
        $"GATEWAY={Gateway}\nFRIENDLYNAME={FriendlyName}\nTEMPERATURE={Temperature}\nALLOWSTANDBYMODE={AllowStandbyMode}\n" +
        $"ENABLEAECINTERFACE={EnableAecInterface}\nENABLECDCNCM={EnableCdcNcm}\nENABLEUACIN={EnableUacIn}\nENABLEUACOUT={EnableUacOut}\n" +
        $"SELECTEDSOURCEID={selectedSourceId}\nUSBOUTPUT=1920x1080p30 MJPEG\n" +
        $"HDMIOUTPUT={HdmiResolutions[hdmiResolution]}\nAUDIOSWITCHMODE={audioSwitchingMode}\n" +
        string.Concat(cameras.Select(id => $"index={id},name=Camera {id}\n"));

    // The RS-232 console: commands end in "\r\n", answers are lines ending in "\n", ACK or NACK last.
    async Task Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            string line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                string answer = Serial(line.Trim());
                Log($"RS-232 {line.Trim()} -> {answer.Split('\n')[^2]}");
                await stream.WriteAsync(Encoding.ASCII.GetBytes(answer));
            }
        }
    }
}
