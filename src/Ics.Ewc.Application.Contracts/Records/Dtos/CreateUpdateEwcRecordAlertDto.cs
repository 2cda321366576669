/*
 * Flat alert-record input that holds identity, timing, peak value and closing fields together, and
 * unlike CreateEwcRecordAlertDto it has no level thresholds. Closer and CloseTime are not
 * nullable, so unless they are set they hold Guid.Empty and DateTime.MinValue.
 */
using Zalvotia.Ics.Ewc.Enum;
using System;

namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    [Serializable]
    public class CreateUpdateEwcRecordAlertDto
    {
        public Guid ClientId { get; set; }
        public Guid AlertId { get; set; }

        public string DeviceNo { get; set; }
        public EwcNodeTypeEnum NodeType { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public int AlertSecond { get; set; }
        public double MaxAlertValue { get; set; }
        public int MaxAlertLevel { get; set; }
        public bool IsEnd { get; set; }
        public bool IsClosed { get; set; }
        public Guid Closer { get; set; }
        public DateTime CloseTime { get; set; }
        public string ClosedContent { get; set; }
    }
}
