/*
 * Input for opening an alert record. It inherits every field of UpdateEwcRecordAlertDto and adds
 * the device, the alert profile, the measurement type, the start time and the three level
 * thresholds.
 */
using Zalvotia.Ics.Ewc.Enum;
using System;

namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    [Serializable]
    public class CreateEwcRecordAlertDto : UpdateEwcRecordAlertDto
    {
        public Guid ClientId { get; set; }
        public Guid AlertId { get; set; }
        public string DeviceNo { get; set; }
        public EwcNodeTypeEnum NodeType { get; set; }
        public DateTime BeginTime { get; set; }
        public double AlertLevel1Value { get; set; }
        public double AlertLevel2Value { get; set; }
        public double AlertLevel3Value { get; set; }

    }
}
