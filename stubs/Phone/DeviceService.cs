// Stand-in for the smart-card readers: none can be reached here, so a small table holds each
// reader and the one code it accepts.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DalteMex.SmartCard.Models;
using DalteMex.SmartCard.Services;

namespace DalteMex.SmartCard.Phone
{
    class DeviceService : IDeviceService
    {
        private static readonly (Device Device, string Code)[] Readers =
        {
            (new Device { Id = "RD-0101", Name = "Front door" }, "4321"),
            (new Device { Id = "RD-0102", Name = "Server room" }, "2580"),
            (new Device { Id = "RD-0103", Name = "Car park" }, "1397"),
        };

        public Task<IEnumerable<Device>> GetDevicesAsync() => Task.FromResult(Readers.Select(r => r.Device));

        public Task<bool> AuthenticateAsync(string deviceId, string code) =>
            Task.FromResult(Readers.Any(r => r.Device.Id == deviceId && r.Code == code));
    }
}
