/*
 * A request shape with required date and time bounds and a device number.
 */
using System;

namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    public interface IEwcRecordRequestDto
    {
        DateTime BeginDate { get; set; }
        DateTime EndDate { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        string DeviceNo { get; set; }
    }
}
