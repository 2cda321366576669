// Stand-in for the sprinkler (Penlin) devices on site, which these machines lack: it keeps and prints each command it receives.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Ewc.Clients
{
    public class PenlinDeviceStub : IPenlinDevice
    {
        public List<(string PenlinDeviceNo, int Time)> Commands { get; } = new();

        public Task SprayAsync(string penlinDeviceNo, int time)
        {
            Commands.Add((penlinDeviceNo, time));
            Console.WriteLine($"Sprinkler {penlinDeviceNo} received: spray, time {time}");
            return Task.CompletedTask;
        }
    }
}
