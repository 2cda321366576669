/*
 * Holds one alert record as a serializable data object with no logic. The Guid Id comes from
 * EntityDto<Guid>, and all other members are public settable properties that nothing here
 * validates against each other.
 */
using Zalvotia.Ics.Ewc.Enum;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Ewc.Records.Etos
{
    [Serializable]
    public class EwcRecordAlertEto : EntityDto<Guid>
    {

        public Guid ClientId { get; set; }

        public string ClientName { get; set; }

        public Guid AlertId { get; set; }

        public string DeviceNo { get; set; }

        public EwcNodeTypeEnum NodeType { get; set; }

        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// AlertSecond is stored on its own, and no code here derives it from BeginTime and
        /// EndTime.
        /// </summary>
        public int AlertSecond { get; set; }

        public double MaxAlertValue { get; set; }

        public int MaxAlertLevel { get; set; }

        /// <summary>
        /// The three level values sit beside MaxAlertValue and MaxAlertLevel, but nothing here
        /// checks their order or ties them together.
        /// </summary>
        public double AlertLevel1Value { get; set; }
        public double AlertLevel2Value { get; set; }
        public double AlertLevel3Value { get; set; }

        public bool IsEnd { get; set; }

        public bool IsClosed { get; set; }

        /// <summary>
        /// Closer and CloseTime are non-nullable, so an unclosed record holds Guid.Empty and
        /// DateTime.MinValue unless they are set.
        /// </summary>
        public Guid Closer { get; set; }

        public DateTime CloseTime { get; set; }

        public string CloserName { get; set; }

        public string ClosedContent { get; set; }

    }
}
