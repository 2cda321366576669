/*
 * A tenant-owned monitoring device record. It holds identifiers, the alert configuration it uses
 * by AlertId, one on/off switch per monitored value, the PenlinDeviceNo used by the spray service,
 * and two PenlinTime values.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Ewc.Clients
{
    /// <summary>
    /// 监测设备
    /// </summary>
    public class EwcClient : AggregateRoot<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        public string DeviceNo { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Holds an EwcClientAlert Id, but no link is enforced; an Id that matches nothing gives a
        /// null AlertName in the client DTOs.
        /// </summary>
        public Guid AlertId { get; set; }
        public string AsyncUrl { get; set; }
        public string Remark { get; set; }
        public string AsyncId { get; set; }
        public bool EnablePm25 { get; set; }
        public bool EnablePm10 { get; set; }
        public bool EnableNoise { get; set; }
        public bool EnableTemperature { get; set; }
        public bool EnableHumidity { get; set; }
        public bool EnableWindLevel { get; set; }
        public bool EnableWindSpeed { get; set; }
        public bool EnableWindDirection { get; set; }
        public bool EnableTsp { get; set; }
        public bool EnablePressure { get; set; }
        /// <summary>
        /// EwcClientAppService.PenWuSettingAsync passes this unchecked to IPenlinDevice.SprayAsync.
        /// </summary>
        public string PenlinDeviceNo { get; set; }
        public int PenlinTimePm25 { get; set; }
        public int PenlinTimePm10 { get; set; }
        /// <summary>
        /// 气象区域
        /// </summary>
        public Guid? WeatherAreaId { get; set; }
        /// <summary>
        /// 消息中心组Id
        /// </summary>
        public Guid? MessageCenterGroupId { get; set; }
    }
}
