/*
 * Paged and sorted reading query. Its filters are not nullable, so an unset date arrives as
 * DateTime.MinValue and an unset ClientId arrives as Guid.Empty.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Ewc.Records.Dtos
{
    public class EwcRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto, IEwcRecordRequestDto
    {
        public Guid ClientId { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string DeviceNo { get; set; }
    }
}
