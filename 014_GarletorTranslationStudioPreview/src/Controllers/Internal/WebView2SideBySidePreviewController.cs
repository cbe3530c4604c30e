using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Preview.UI.Controllers.Internal;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal;

/// <summary>
/// Provides a base for a controller which will operate with a WebView2SideBySidePreviewControl to
/// display source and target files side by side in two WebView2 instances with proper navigation.
/// Can be derived from to implement custom or proprietary formats for the display of interactive,
/// progressive or real-time output of a translation.
/// </summary>
internal class WebView2SideBySidePreviewController :
    ISourceAndTargetFilePreviewControl, ISourceAndTargetFilePreviewController,
    INavigablePreview, IPreviewUpdatedViaRefresh, IDisposable
{
    private readonly WebView2SideBySidePreviewControl _control;
    private bool _disposed;
    private FileId _fileId;
    private bool _isFileOpen;

    /// <summary>
    /// Occurs when a segment is selected in the preview.
    /// </summary>
    public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

    /// <summary>
    /// Initializes a new instance of a <see cref="WebView2SideBySidePreviewController"/>.
    /// </summary>
    public WebView2SideBySidePreviewController()
    {
        // Virtual call from the constructor: an override runs before the derived class's
        // constructor body has run.
        _control = GetSideBySidePreviewControl();
    }

    ~WebView2SideBySidePreviewController()
    {
        // The finalizer path leaves the temp file managers alone, since they may already be
        // finalized.
        Dispose(false);
    }

    /// <summary>
    /// Represents of the control associated with the preview.
    /// </summary>
    public Control Control => _control;

    /// <summary>
    /// Represents the source preview file.
    /// </summary>
    public TempFileManager SourcePreviewFile { get; set; }

    /// <summary>
    /// Represents the target file path.
    /// </summary>
    public TempFileManager TargetFilePath
    {
        // Alias: both properties share the same backing value.
        get => TargetPreviewFile;
        set => TargetPreviewFile = value;
    }

    /// <summary>
    /// Represents the target preview file.
    /// </summary>
    public TempFileManager TargetPreviewFile { get; set; }

    /// <summary>
    /// Gets or sets the preferred highlight color.
    /// </summary>
    public Color PreferredHighlightColor { get; set; }

    /// <summary>
    /// Occurs after a file is refreshed.
    /// </summary>
    public void AfterFileRefresh()
    {
        Refresh();
    }

    /// <summary>
    /// Occurs before a file is refreshed.
    /// </summary>
    public void BeforeFileRefresh()
    {
    }

    /// <summary>
    /// Navigates to a given segment reference.
    /// </summary>
    /// <param name="segment">The segment reference to navigate to.</param>
    public void NavigateToSegment(SegmentReference segment)
    {
        // Kept for the references built later from clicks in the preview. Until the first
        // navigation it holds the default FileId.
        _fileId = segment.FileId;

        _control.NavigateToSegment(segment);
    }

    /// <summary>
    /// Refreshes the preview.
    /// </summary>
    public void Refresh()
    {
        // Unsubscribe first so repeated refreshes do not attach the handler several times and
        // raise SegmentSelected more than once per click.
        if (_isFileOpen)
        {
            _control.SelectedSegmentChanged -= ControlSelectedSegmentChanged;
        }

        // Both preview files must be set before refreshing. Each conversion overwrites the
        // previous output file.
        var sourceHtmlPath = ConvertFileToHtml(SourcePreviewFile.FilePath);
        var targetHtmlPath = ConvertFileToHtml(TargetPreviewFile.FilePath);

        // Set before opening so notices from the new pages use the current format.
        _control.CannotNavigateToSegmentNotificationFormat =
            GetCannotNavigateToSegmentMessageFormat();
        _control.OpenFiles(sourceHtmlPath, targetHtmlPath);

        // Set even if OpenFiles ignored the call because a pane was not initialized.
        _isFileOpen = true;

        _control.SelectedSegmentChanged += ControlSelectedSegmentChanged;
    }

    /// <summary>
    /// Dispose of all resources.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Returns the message format to use when a segment fails to navigate because it is disabled.
    /// </summary>
    /// <returns></returns>
    protected virtual string GetCannotNavigateToSegmentMessageFormat()
    {
        return StringResources.CannotNavigateToSegmentMessageFormat;
    }

    /// <summary>
    /// Returns a control to use within this controller.
    /// </summary>
    /// <returns>The control to use.</returns>
    protected virtual WebView2SideBySidePreviewControl GetSideBySidePreviewControl()
    {
        return new WebView2SideBySidePreviewControl();
    }

    /// <summary>
    /// Converts a file to HTML.
    /// </summary>
    /// <param name="filePath">The path to the file to convert.</param>
    /// <returns>The path to the converted HTML file.</returns>
    protected virtual string ConvertFileToHtml(string filePath)
    {
        // Example: "doc.xml" becomes "doc.xml.out.html"; an existing copy is overwritten.
        var outputFilePath = filePath + ".out.html";
        File.Copy(filePath, outputFilePath, true);
        return outputFilePath;
    }

    /// <summary>
    /// Allows a derived class to be informed when the <see cref="IDisposable.Dispose"/> method has been called.
    /// </summary>
    /// <param name="disposing">A value indicating whether the <see cref="IDisposable.Dispose"/> method has been called.</param>
    protected virtual void Dispose(bool disposing)
    {
        // Repeated calls do nothing after the first.
        if (_disposed)
        {
            return;
        }

        if (disposing)
        {
            // dispose managed resources
            SourcePreviewFile.Dispose();
            TargetPreviewFile.Dispose();
        }

        _disposed = true;
    }

    /// <summary>
    /// Turns the split id strings from the control into a typed reference, using the file of the
    /// last editor navigation.
    /// </summary>
    private void ControlSelectedSegmentChanged(string paragraphUnitId, string segmentId)
    {
        var segmentReference = new SegmentReference(
            _fileId,
            new ParagraphUnitId(paragraphUnitId),
            new SegmentId(segmentId)
        );

        SegmentSelected?.Invoke(this, new SegmentSelectedEventArgs(this, segmentReference));
    }
}
