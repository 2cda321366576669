/*
 * Holds one client's settings as a serializable data object with no logic of its own.
 * EntityDto<Guid> supplies the Guid Id, and every other member is a public settable property that
 * the caller fills in.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Ewc.Clients.Etos
{
    [Serializable]
    public class EwcClientEto: EntityDto<Guid>
    {
        public string DeviceNo { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// AlertId and AlertName are two independent properties, so nothing here keeps the name in
        /// step with the Guid.
        /// </summary>
        public Guid AlertId { get; set; }

        public string AlertName { get; set; }

        public string AsyncUrl { get; set; }

        public string Remark { get; set; }

        public string AsyncId { get; set; }

        /// <summary>
        /// The nine Enable flags are independent booleans that default to false, so any flag left
        /// unset reads as disabled.
        /// </summary>
        public bool EnablePm25 { get; set; }

        public bool EnablePm10 { get; set; }

        public bool EnableNoise { get; set; }

        public bool EnableTemperature { get; set; }

        public bool EnableHumidity { get; set; }

        public bool EnableWindLevel { get; set; }

        public bool EnableWindSpeed { get; set; }

        public bool EnableWindDirection { get; set; }

        public bool EnableTsp { get; set; }
    }
}
