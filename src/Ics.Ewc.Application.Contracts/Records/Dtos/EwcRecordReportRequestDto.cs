/*
 * Unpaged reading filters that share IEwcRecordRequestDto with the paged request, but without
 * ClientId.
 */
using System;


namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    public class EwcRecordReportRequestDto : IEwcRecordRequestDto
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string DeviceNo { get; set; }
    }
}
