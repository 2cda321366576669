/*
 * Holds one record's measured values, two timestamps and alert details as a serializable data
 * object with no logic. EntityDto<Guid> supplies the Guid Id.
 */
using Zalvotia.Ics.Ewc.Enum;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Ewc.Records.Etos
{
    [Serializable]
    public class EwcRecordEto : EntityDto<Guid>
    {
        public string DeviceNo { get; set; }

        /// <summary>
        /// ClientTime and ServerTime are separate values, and nothing here relates one to the
        /// other.
        /// </summary>
        public DateTime ClientTime { get; set; }

        public DateTime ServerTime { get; set; }

        public double Pm25 { get; set; }

        public double Pm10 { get; set; }

        public double Noise { get; set; }

        public double Temperature { get; set; }

        public double Humidity { get; set; }

        /// <summary>
        /// WindLevel and WindDirection are int, while the other measured values are double.
        /// </summary>
        public int WindLevel { get; set; }

        public double WindSpeed { get; set; }

        public int WindDirection { get; set; }

        public double Tsp { get; set; }

        /// <summary>
        /// IsAlert and AlertMessage are set independently of each other.
        /// </summary>
        public bool IsAlert { get; set; }

        public string AlertMessage { get; set; }

        public string ClientName { get; set; }
    }
}
