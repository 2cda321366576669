/*
 * A request shape with nullable date and time bounds, an optional closed flag and a device number.
 */
using System;

namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    public interface IEwcRecordAlertRequestDto
    {
        DateTime? BeginDate { get; set; }
        DateTime? EndDate { get; set; }
        DateTime? StartTime { get; set; }
        DateTime? EndTime { get; set; }
        bool? IsClosed { get; set; }
        string DeviceNo { get; set; }
    }
}
