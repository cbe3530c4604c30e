/*
 * Backs the save button for the report chosen elsewhere. Setting SelectedReport recomputes
 * IsButtonsEnabled, which is true whenever a report is set. The save command builds a dialog
 * filter from the report's formats and maps the chosen filter back to a format. It then takes the
 * bytes from the report cache or renders them, and writes them to the picked path. The cache
 * service is also read and filled by ReportContentViewModel, under the same report Guid. Any
 * failure after the dialog closes goes to the exception handling service.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Win32;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

using MideLix.ProjectManagement.UI.Interfaces.Reports;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
	public class ReportButtonsViewModel : ViewModelBase, IReportButtonsViewModel, IDisposable
	{
		private IReport _report;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IReportCacheService _reportCacheService;

		public ReportButtonsViewModel(IExceptionHandlingService exceptionHandlingService, IReportCacheService reportCacheService)
		{
			_exceptionHandlingService = exceptionHandlingService;
			_reportCacheService = reportCacheService;

			SaveReportCommand = new DelegateCommand(SaveReportCommand_Execute, SaveReportCommand_CanExecute);
		}

		public bool IsButtonsEnabled { get; set; }

		public IReport SelectedReport
		{
			get => _report;
			set
			{
				_report = value;
				// IsButtonsEnabled is a plain auto-property, so its change notification has to be
				// raised here by hand.
				IsButtonsEnabled = IsButtonInteractionAllowed();
				RaisePropertyChanged(nameof(IsButtonsEnabled));
			}
		}

		private bool IsButtonInteractionAllowed()
		{
			return _report != null;
		}

		public ICommand SaveReportCommand { get; }

		/// <summary>
		/// Joins each format's FileFilter with '|', leaving no trailing separator, so filters A and
		/// B give "A|B" and an empty array gives an empty string.
		/// </summary>
		private static string CreateReportFormatsFileFilter(ReportFormat[] formats)
		{
			StringBuilder filter = new StringBuilder();
			for (int i = 0; i < formats.Length; i++)
			{
				filter.Append(formats[i].FileFilter);
				if (i < formats.Length - 1) filter.Append('|');
			}
			return filter.ToString();
		}

		private async void SaveReportCommand_Execute()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			ReportFormat[] availableFormats = _report.AvailableFormats;
			dlg.Filter = CreateReportFormatsFileFilter(availableFormats);
			dlg.FilterIndex = 1;
			dlg.Title = "Save Report";
			dlg.FileName = _report.Name;

			bool? result = dlg.ShowDialog();
			// ShowDialog yields false or null when the user cancels, and then nothing is rendered
			// or written.
			if (result.HasValue && result.Value)
			{
				try
				{
					ReportFormat format = availableFormats[dlg.FilterIndex - 1];
					Guid reportGuid = _report.Guid;
					byte[] reportData;
					// The cache holds the preview's rendering (HTML, else XML) under the report
					// Guid, so it serves only a save in that format; another format is rendered
					// and not cached.
					bool isPreviewFormat = format == (availableFormats.FirstOrDefault(f => f.Name == "HTML") ?? availableFormats.FirstOrDefault(f => f.Name == "XML"));
					if (isPreviewFormat && _reportCacheService.TryGetCachedReportData(reportGuid, out byte[] cachedData))
					{
						reportData = cachedData;
					}
					else
					{
						// Rendering runs on a worker thread so the dialog's UI thread stays
						// responsive; a rendering in the preview's format is cached for later
						// views and saves.
						reportData = await Task.Run(() => _report.RenderReport(format));
						if (isPreviewFormat) _reportCacheService.AddToCache(reportGuid, reportData);
					}
					// File.WriteAllBytes replaces any existing file at the chosen path.
					await Task.Run(() => File.WriteAllBytes(dlg.FileName, reportData));
				}
				catch (Exception e)
				{
					// Rendering, cache and write errors all end here. As the method is async void,
					// nothing else would observe them.
					_exceptionHandlingService.HandleException(e, "The report could not be saved");
				}
			}
		}

		private bool SaveReportCommand_CanExecute()
		{
			return true;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
