// Example host: does the Crestron processor's part for the OBRITRA module. It loads the module,
// sets its parameters, wires its signals to typed lines and prints each output change.
// Usage: ObriTraHost Serial <host:port of the device's RS-232 console>
//        ObriTraHost "REST API" <host:port of the device> <API token>
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Crestron.Logos.SplusObjects;
using UserModule_OBRITRA;

if (!(args.Length == 2 && args[0] == "Serial" || args.Length == 3 && args[0] == "REST API"))
{
    Console.WriteLine("usage: ObriTraHost Serial <host:port> | ObriTraHost \"REST API\" <host:port> <API token>");
    return 2;
}

var module = new UserModuleClass_OBRITRA("OBRITRA", "1", CrestronStringEncoding.eEncodingASCII);
module.LogosSplusInitialize();
((StringParameter)module.Signal("COMMMODE")).Value = args[0];
if (args.Length == 3)
{
    ((StringParameter)module.Signal("IP")).Value = args[1];
    ((StringParameter)module.Signal("APITOKEN")).Value = args[2];
}
module.LogosSimplSharpInitialize();

// Serial: TXOUT$ goes to the device's RS-232 console, what it sends comes in on RXIN$.
NetworkStream serial = null;
if (args[0] == "Serial")
{
    int colon = args[1].LastIndexOf(':');
    serial = new TcpClient(args[1].Substring(0, colon), int.Parse(args[1].Substring(colon + 1))).GetStream();
    var rx = (BufferInput)module.Signal("RXIN$");
    _ = Task.Run(async () =>
    {
        var buffer = new byte[4096];
        int count;
        while ((count = await serial.ReadAsync(buffer)) > 0) rx.Append(Encoding.ASCII.GetString(buffer, 0, count));
    });
}
module.OutputChanged += (name, value) =>
{
    if (name == "TXOUT$") serial?.Write(Encoding.ASCII.GetBytes(value));
    Console.WriteLine($"{name} = {value.TrimEnd('\r', '\n')}");
};
module.FunctionMain(null);

// A digital input alone is pulsed, with 0 or 1 it is set; an analog input takes the number given.
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    ushort value = 0;
    bool number = words.Length > 1 && ushort.TryParse(words[1], out value);
    switch (module.Signal(words[0]))
    {
        case DigitalInput digital when words.Length == 1:
            digital.Set(1);
            digital.Set(0);
            break;
        case DigitalInput digital when number && value <= 1:
            digital.Set(value);
            break;
        case AnalogInput analog when number:
            analog.Set(value);
            break;
        case DigitalInput:
            Console.WriteLine($"{words[0]}: give 0 or 1, or nothing for a pulse");
            break;
        case AnalogInput:
            Console.WriteLine($"{words[0]}: give a number from 0 to 65535");
            break;
        default:
            Console.WriteLine($"{words[0]}: no such input");
            break;
    }
}
return 0;
