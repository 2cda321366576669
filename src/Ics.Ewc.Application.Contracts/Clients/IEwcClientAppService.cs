/*
 * Defines the device service: ABP CRUD over EwcClientDto with Guid keys and one shared
 * create/update input, plus two unpaged list calls and a PenWu operation on a single device chosen
 * by id. The list overload that takes a nullable tenantId lets a caller pass a tenant explicitly.
 */
using Zalvotia.Ics.Ewc.Clients.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Ewc.Clients
{
    public interface IEwcClientAppService :  ICrudAppService< EwcClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateEwcClientDto, CreateUpdateEwcClientDto>
    {
        /// <summary>
        /// 获取所有列表
        /// </summary>
        Task<List<EwcClientDto>> GetAllListAsync();

        /// <summary>
        /// 所有列表
        /// </summary>
        Task<List<EwcClientDto>> GetAllListAsync(Guid? tenantId);

        /// <summary>
        /// 设备盘污
        /// </summary>
        /// <param name="time">抽气时长</param>
        Task PenWuSettingAsync(Guid id,int time);
    }
}
