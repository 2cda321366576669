using System.Threading.Tasks;

namespace Zalvotia.Ics.Ewc.Clients
{
    /// <summary>
    /// 喷淋设备
    /// </summary>
    public interface IPenlinDevice
    {
        /// <summary>
        /// 发送喷淋命令
        /// </summary>
        Task SprayAsync(string penlinDeviceNo, int time);
    }
}
