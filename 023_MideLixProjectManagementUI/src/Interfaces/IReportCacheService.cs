/*
 * Declares a cache of report bytes keyed by report Guid, read with the Try pattern through an out
 * parameter.
 */
using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IReportCacheService
    {
        bool TryGetCachedReportData(Guid reportGuid, out byte[] cachedData);
        void AddToCache(Guid reportGuid, byte[] data);
    }
}
