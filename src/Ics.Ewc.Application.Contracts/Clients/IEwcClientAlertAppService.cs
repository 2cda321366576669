/*
 * Defines the alert-profile service: the standard ABP CRUD operations with EwcClientAlertDto as
 * output, Guid keys, paged and sorted list input and one shared create/update input, plus a call
 * that returns the full unpaged list.
 */
using Zalvotia.Ics.Ewc.Clients.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Ewc.Clients
{
    public interface IEwcClientAlertAppService :ICrudAppService< EwcClientAlertDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateEwcClientAlertDto, CreateUpdateEwcClientAlertDto>
    {
        /// <summary>
        /// 获取所有列表
        /// </summary>
        Task<List<EwcClientAlertDto>> GetAllListAsync();
    }
}
