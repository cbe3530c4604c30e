/*
 * Adapts the WebView2 preview control to the ISingleFilePreviewControl interface. Refresh copies
 * the current preview file to an .out.html sibling, opens that copy in the control, sets the
 * notification format and subscribes to the control's selections. Each selection becomes a
 * SegmentReference that uses the file id last seen in NavigateToSegment, and is raised as
 * SegmentSelected.
 */
using System;
using System.Drawing;
using System.IO;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using ParagraphUnitId = Garletor.FileTypeSupport.Framework.NativeApi.ParagraphUnitId;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
	internal class WebView2InternalPreviewController : ISingleFilePreviewControl
	{
		private readonly WebView2InternalPreviewControl _control;
		private bool _disposed;
		/// <summary>
		/// Set only by NavigateToSegment, so selections reported before the first navigation carry
		/// its unset value.
		/// </summary>
		private FileId _fileId;
		private bool _isFileOpen;

		public WebView2InternalPreviewController()
		{
			_control = new WebView2InternalPreviewControl();
		}

		~WebView2InternalPreviewController()
		{
			Dispose(false);
		}

		public System.Windows.Forms.Control Control
		{
			get { return _control; }
		}

		public Color PreferredHighlightColor { get; set; }

		public TempFileManager PreviewFile { get; set; }
		public TempFileManager TargetFilePath
		{
			get { return PreviewFile; }
			set { PreviewFile = value; }
		}

		public void AfterFileRefresh()
		{
			Refresh();
		}

		public void BeforeFileRefresh() { }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void NavigateToSegment(SegmentReference segment)
		{
			_fileId = segment.FileId;
			_control.NavigateToSegment(segment);
		}

		public void Refresh()
		{
			if (_isFileOpen)
			{
				// Unsubscribing first keeps repeated refreshes from attaching the handler more
				// than once.
				_control.SelectedSegmentChanged -= ControlSelectedSegmentChanged;
			}

			// PreviewFile must be set before Refresh, since its FilePath is read here.
			var outputHtmlFilePath = ConvertFileToHtml(PreviewFile.FilePath);
			_control.OpenTarget(outputHtmlFilePath);
			_control.CannotNavigateToSegmentNotificationFormat = GetCannotNavigateToSegmentMessageFormat();
			_isFileOpen = true;

			_control.SelectedSegmentChanged += ControlSelectedSegmentChanged;
		}

		protected virtual string ConvertFileToHtml(string filePath)
		{
			// E.g. "a.html" becomes "a.html.out.html"; overwrite is on, so each refresh replaces
			// the previous copy.
			var outputHtmlFilePath = filePath + ".out.html";
			File.Copy(filePath, outputHtmlFilePath, true);
			return outputHtmlFilePath;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			// Only an explicit Dispose releases PreviewFile; the finalizer path just marks the
			// object disposed.
			if (disposing)
			{
				PreviewFile.Dispose();
			}

			_disposed = true;
		}

		protected virtual string GetCannotNavigateToSegmentMessageFormat()
		{
			return StringResources.CannotNavigateToSegmentMessageFormat;
		}

		private void ControlSelectedSegmentChanged(string paragraphUnitId, string segmentId)
		{
			var segment = new SegmentReference(
				_fileId,
				new ParagraphUnitId(paragraphUnitId),
				new SegmentId(segmentId));

			SegmentSelected?.Invoke(this, new SegmentSelectedEventArgs(this, segment));
		}

		public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;
	}
}
