/*
 * Holds the fields set when an alert record is updated or closed. CreateEwcRecordAlertDto inherits
 * them, so any field added here also becomes part of the create input.
 */
using System;

namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    [Serializable]
    public class UpdateEwcRecordAlertDto
    {
        public DateTime EndTime { get; set; }
        public int AlertSecond { get; set; }
        public double MaxAlertValue { get; set; }
        public int MaxAlertLevel { get; set; }
        public bool IsEnd { get; set; }
        public bool IsClosed { get; set; }
        public DateTime CloseTime { get; set; }
        public Guid Closer { get; set; }
        public string ClosedContent { get; set; }
    }
}
