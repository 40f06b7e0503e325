using System.Collections.Generic;
using System.Threading.Tasks;
using DalteMex.SmartCard.Models;

namespace DalteMex.SmartCard.Services
{
    public interface IDeviceService
    {
        Task<IEnumerable<Device>> GetDevicesAsync();

        /// <summary>True when the reader accepts the code.</summary>
        Task<bool> AuthenticateAsync(string deviceId, string code);
    }
}
