/*
 * A tenant-owned alert configuration with three threshold levels for each of eight monitored
 * values (wind level as integers, the rest as doubles) and a phone number string. Clients refer to
 * it by Id, and the client service copies its Name into their DTOs.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Ewc.Clients
{
    /// <summary>
    /// 告警配置
    /// </summary>
    public class EwcClientAlert : AggregateRoot<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Nothing here requires level 1 to be below level 2 or level 3; the host example uses 75,
        /// 115 and 150.
        /// </summary>
        public double Pm25Alert1 { get; set; }
        public double Pm25Alert2 { get; set; }
        public double Pm25Alert3 { get; set; }
        public double Pm10Alert1 { get; set; }
        public double Pm10Alert2 { get; set; }
        public double Pm10Alert3 { get; set; }
        public double NoiseAlert1 { get; set; }
        public double NoiseAlert2 { get; set; }
        public double NoiseAlert3 { get; set; }
        public double TemperatureAlert1 { get; set; }
        public double TemperatureAlert2 { get; set; }
        public double TemperatureAlert3 { get; set; }
        public double HumidityAlert1 { get; set; }
        public double HumidityAlert2 { get; set; }
        public double HumidityAlert3 { get; set; }
        public int WindLevelAlert1 { get; set; }
        public int WindLevelAlert2 { get; set; }
        public int WindLevelAlert3 { get; set; }
        public double WindSpeedAlert1 { get; set; }
        public double WindSpeedAlert2 { get; set; }
        public double WindSpeedAlert3 { get; set; }
        public double TspAlert1 { get; set; }
        public double TspAlert2 { get; set; }
        public double TspAlert3 { get; set; }
        public string SmsPhoneNumbers { get; set; }
    }
}
