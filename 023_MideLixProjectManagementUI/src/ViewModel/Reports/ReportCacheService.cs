/*
 * In-memory store of rendered report bytes keyed by report Guid, read and filled by both report
 * view models.
 */
using System;
using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
	public class ReportCacheService : IReportCacheService
	{		
		private readonly Dictionary<Guid, byte[]> _reportDataCache = new Dictionary<Guid, byte[]>();

		public bool TryGetCachedReportData(Guid reportGuid, out byte[] cachedData)
		{
			return _reportDataCache.TryGetValue(reportGuid, out cachedData);
		}

		public void AddToCache(Guid reportGuid, byte[] data)
		{
			// Indexer assignment replaces any earlier entry for the same Guid instead of throwing.
			_reportDataCache[reportGuid] = data;
		}
	}
}
