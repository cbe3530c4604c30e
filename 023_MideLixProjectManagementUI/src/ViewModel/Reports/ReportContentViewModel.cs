/*
 * Shows the selected report as an HTML page in the system temp folder. Assigning SelectedReport
 * starts a load that reuses cached bytes for the report Guid, or renders HTML (else XML), caches
 * them and writes them to "<Guid>.html". IsReportLoading is true during the load, and
 * IsWebViewVisible follows it and whether a report is set. Afterwards ReportHtmlUri points at the
 * page and ReportHtmlContentChanged is published. Print and DeleteReport act on that page. A
 * render failure writes a cancelled-loading page at the same path instead.
 */
using Garletor.Desktop.Platform.MVVM;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Reports;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
	public class ReportContentViewModel : ViewModelBase, IReportContentViewModel, IDisposable
	{
		private const string HTMLExtension = ".html";

		private IReport _report;
		private readonly IEventAggregator _eventAggregator;
		private readonly IReportCacheService _reportCacheService;
		private readonly IFile _fileWrapper;

		public ReportContentViewModel(IEventAggregator eventAggregator, IReportCacheService reportCacheService, IFile fileWrapper)
		{
			_eventAggregator = eventAggregator;
			_reportCacheService = reportCacheService;
			_fileWrapper = fileWrapper;
		}

		public IEventAggregator EventAggregator
		{
			get { return _eventAggregator; }
		}

		public IReport SelectedReport
		{
			get { return this._report; }
			set
			{
				this._report = value;
				// The load task is not awaited, so the setter returns and notifies before loading
				// ends. A null report leaves ReportHtmlUri at its previous page.
				if (_report != null) LoadReportAsync();
				RaisePropertyChanged(nameof(SelectedReport));
			}
		}

		public string ReportHtmlUri
		{
			get => Get(() => ReportHtmlUri);
			set => Set(() => ReportHtmlUri, value);
		}

		[DependsUpon("SelectedReport")]
		public bool IsReportAvaliable => _report != null;

		public bool IsReportLoading
		{
			get => Get(() => IsReportLoading);
			set
			{
				Set(() => IsReportLoading, value);
				// IsWebViewVisible is computed from this value, so its notification is raised
				// alongside the Set.
				RaisePropertyChanged(nameof(IsWebViewVisible));
			}
		}

		[DependsUpon(nameof(IsReportLoading))]
		[DependsUpon(nameof(IsReportAvaliable))]
		public bool IsWebViewVisible => !IsReportLoading && IsReportAvaliable;

		public void Print()
		{
			_eventAggregator.Publish(new PrintUIEvent());
		}

		public void DeleteReport()
		{
			// Any error while deleting the temp page is swallowed, so the caller never sees it.
			if (_fileWrapper.Exists(ReportHtmlUri))
			{
				try { _fileWrapper.Delete(ReportHtmlUri); }
				catch { }
			}
		}

		private async Task LoadReportAsync()
		{
			if (_report == null)
			{
				IsReportLoading = false;
				return;
			}

			IsReportLoading = true;

			var reportId = _report.Guid;

			if (_reportCacheService.TryGetCachedReportData(reportId, out byte[] cachedData))
			{				
				// Cached bytes, whether HTML or XML, are written under the .html name without
				// rendering again.
				await SaveReportToFileAsync(cachedData);
				IsReportLoading = false;
				_eventAggregator.Publish(new ReportHtmlContentChanged());
				return;
			}

			await GenerateAndCacheReportAsync(reportId);
			IsReportLoading = false;
			_eventAggregator.Publish(new ReportHtmlContentChanged());
		}

		private async Task GenerateAndCacheReportAsync(Guid reportGuid)
		{
			// HTML is preferred and XML is looked up only when no HTML format exists, the same
			// order the save button uses to decide which format the cache holds.
			ReportFormat htmlFormat = _report.AvailableFormats.FirstOrDefault(format => format.Name == "HTML");
			ReportFormat xmlFormat = null;
			if (htmlFormat == null)
			{
				xmlFormat = _report.AvailableFormats.FirstOrDefault(format => format.Name == "XML");
			}

			try
			{
				if (htmlFormat == null && xmlFormat == null)
				{
					// Thrown inside the try block, so a report with neither format gets the
					// cancelled page.
					throw new InvalidOperationException(StringResources.ReportRendererNotFound);
				}

				byte[] reportData = await Task.Run(() => _report.RenderReport(htmlFormat ?? xmlFormat));
				// The bytes are cached before the file write. If writing fails, the cache keeps
				// them while the catch replaces the page with the cancelled one.
				_reportCacheService.AddToCache(reportGuid, reportData);
				await SaveReportToFileAsync(reportData); 
			}
			catch
			{
				// The cancelled page takes the same Guid path, so the load still ends normally
				// with a page to show.
				ReportHtmlUri = WriteCancelledPage();
			}
		}

		private async Task SaveReportToFileAsync(byte[] reportData)
		{
			// The path depends only on the Guid, so reloading a report overwrites its earlier temp
			// file.
			ReportHtmlUri = Path.Combine(Path.GetTempPath(), $"{_report.Guid}{HTMLExtension}");
			await Task.Run(() => _fileWrapper.WriteAllBytes(ReportHtmlUri, reportData));		
		}

		private string WriteCancelledPage()
		{
			// Create the html report
			var uri = Path.Combine(Path.GetTempPath(), _report.Guid.ToString() + HTMLExtension);
			using (var writer = new StreamWriter(File.Create(uri)))
			{
				writer.WriteLine("<html><head><title>Cancelled loading report</title></head><body><p style=\"font:Verdana 10pt;color:red\"><pre>");
				writer.WriteLine("Report loading cancelled.");
				writer.WriteLine("</pre></p></body></html>");
			}
			return uri;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
