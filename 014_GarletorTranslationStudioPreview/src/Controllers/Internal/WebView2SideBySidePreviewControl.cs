using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.Desktop.Platform.Extensions;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Microsoft.Web.WebView2.Core;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal;

/// <summary>
/// Provides a base for a control displaying source and target files side-by-side as two WebView2 instances with the possibility to communicate between them. Can be extended to implement custom or proprietary formats for the display of interactive, progessive or real-time output of a translation.
/// </summary>
[ComVisible(true)]
[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
internal class WebView2SideBySidePreviewControl : UserControl
{
    /// <summary>
    /// Counts "applyInitialSelection" messages from both panes. It goes back to 0 after every
    /// second message, so each pair of page loads triggers one reselection.
    /// </summary>
    private int _applyInitialSelectionCallCount;
    /// <summary>
    /// Last known scroll position per pane. A mirrored scroll sets both to the same pair, so the
    /// echo the other pane reports back matches and is not sent back again.
    /// </summary>
    private ScrollPosition _lastScrollLeft;
    private ScrollPosition _lastScrollRight;

    private IContainer components;
    private SplitContainer splitContainer1;
    private TableLayoutPanel tableLayoutPanel1;
    private Label notificationLabel;
    private Microsoft.Web.WebView2.WinForms.WebView2 _webViewLeft;
    private Microsoft.Web.WebView2.WinForms.WebView2 _webViewRight;

    /// <summary>
    /// Occurs when the selected segment is changed.
    /// </summary>
    public event SelectedSegmentChangedHandler SelectedSegmentChanged;

    /// <summary>
    /// The format of the message displayed in the yellow ribbon when an editor attempt to navigate to a disabled segment.
    /// </summary>
    public string CannotNavigateToSegmentNotificationFormat { get; set; }

    /// <summary>
    /// The ID of the last segment selected. It's used in order to preserve the selected segment between selection attempts.
    /// </summary>
    private string _selectedElementId = string.Empty;

    /// <summary>
    /// Initializes a new instance of <see cref="WebView2SideBySidePreviewControl"/>.
    /// </summary>
    public WebView2SideBySidePreviewControl()
    {
        InitializeComponent();
        // The label exists only after InitializeComponent, so the notice starts hidden from here.
        HideNotification();

        // WebMessageReceived can only be hooked once CoreWebView2 exists, which is why
        // subscription happens in these completion handlers.
        _webViewLeft.CoreWebView2InitializationCompleted +=
            WebViewLeft_CoreWebView2InitializationCompleted;
        _webViewRight.CoreWebView2InitializationCompleted +=
            WebViewRight_CoreWebView2InitializationCompleted;

        WebView2Helpers.WaitForInitialization(_webViewLeft);
        WebView2Helpers.WaitForInitialization(_webViewRight);
    }

    private void WebViewLeft_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
    {
        // CoreWebView2 stays null when initialization failed; that pane then never receives
        // messages.
        if (_webViewLeft.CoreWebView2 != null)
        {
            _webViewLeft.CoreWebView2.WebMessageReceived += WebViewLeft_WebMessageReceived;
        }
    }

    private void WebViewRight_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
    {
        if (_webViewRight.CoreWebView2 != null)
        {
            _webViewRight.CoreWebView2.WebMessageReceived += WebViewRight_WebMessageReceived;
        }
    }

    private void WebViewLeft_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
        // Unparsable JSON, non-object payloads and objects without "type" are dropped without
        // notice.
        if (!TryParseMessage(e.WebMessageAsJson, out var type, out var message))
            return;

        switch (type)
        {
            case "applyInitialSelection":
                ApplyInitialSelection();
                break;
            case "selectSegment":
                SelectSegmentFromPreview(message["segmentId"].Value<string>());
                break;
            case "cannotNavigateToSegment":
                PreviewCannotNavigateToSegment(message["segmentId"].Value<string>());
                break;
            case "windowScrolled":
                // Coordinates must be integral JSON values; Value<int> is applied to both.
                OnLeftWindowScrolled(message["x"].Value<int>(), message["y"].Value<int>());
                break;
            default:
                // Every unrecognised type goes to the subclass hook, including misspelt built-in
                // names.
                HandleCustomMessageForWebViewLeft(type, message);
                break;
        }
    }

    /// <summary>
    /// Implemented by subclasses of this class to handle custom messages from WebView 2 instance for source file.
    /// </summary>
    /// <param name="type">The message type.</param>
    /// <param name="message">The received message.</param>
    protected virtual void HandleCustomMessageForWebViewLeft(string type, JObject message)
    {
    }

    private void WebViewRight_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
        if (!TryParseMessage(e.WebMessageAsJson, out var type, out var message))
            return;

        switch (type)
        {
            case "applyInitialSelection":
                ApplyInitialSelection();
                break;
            case "selectSegment":
                SelectSegmentFromPreview(message["segmentId"].Value<string>());
                break;
            case "cannotNavigateToSegment":
                PreviewCannotNavigateToSegment(message["segmentId"].Value<string>());
                break;
            case "windowScrolled":
                OnRightWindowScrolled(message["x"].Value<int>(), message["y"].Value<int>());
                break;
            default:
                HandleCustomMessageForWebViewRight(type, message);
                break;
        }
    }

    /// <summary>
    /// Implemented by subclasses of this class to handle custom messages from WebView 2 instance for target file.
    /// </summary>
    /// <param name="type">The message type.</param>
    /// <param name="message">The received message.</param>
    protected virtual void HandleCustomMessageForWebViewRight(string type, JObject message)
    {
    }

    /// <summary>
    /// Any exception from parsing or reading "type" yields false with both outputs null. A posted
    /// plain string is not a JSON object, so JObject.Parse throws for it.
    /// </summary>
    private bool TryParseMessage(string messageText, out string type, out JObject message)
    {
        type = null;
        message = null;

        try
        {
            message = JObject.Parse(messageText);
            if (message == null || !message.ContainsKey("type"))
            {
                return false;
            }

            type = message["type"].Value<string>();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Occurs when scrolled.
    /// </summary>
    public void OnLeftWindowScrolled(int x, int y)
    {
        // Only a position that differs from this pane's last known one is mirrored. Example: left
        // reports (0, 400), so both fields become (0, 400). The right pane's own (0, 400) report
        // then equals its field and stops there.
        if (!_lastScrollLeft.Equals(x, y))
        {
            _lastScrollLeft.Set(x, y);
            _lastScrollRight.Set(x, y);
            // Not awaited; the scroll may run after this method returns.
            _webViewRight.ExecuteScriptAsync(
                $"window.scroll({x}, {y});"
            ).Forget();
        }
    }

    /// <summary>
    /// Occurs when scrolled.
    /// </summary>
    public void OnRightWindowScrolled(int x, int y)
    {
        if (!_lastScrollRight.Equals(x, y))
        {
            _lastScrollRight.Set(x, y);
            _lastScrollLeft.Set(x, y);
            _webViewLeft.ExecuteScriptAsync(
                $"window.scroll({x}, {y});"
            ).Forget();
        }
    }

    /// <summary>
    /// Preselects the last segment selected in this session.
    /// </summary>
    public void ApplyInitialSelection()
    {
        // Each pane is expected to send one message per load.
        _applyInitialSelectionCallCount++;

        // Cait until both source and target control have sent the message to ensure that they both have loaded.
        if (_applyInitialSelectionCallCount == 2)
        {
            SelectSegment(_selectedElementId);
            _applyInitialSelectionCallCount = 0;
        }
    }

    /// <summary>
    /// Indicates that a segment was selected by clicking in the preview.
    /// </summary>
    /// <param name="id">The ID of the selected element/segment.</param>
    public void SelectSegmentFromPreview(string id)
    {
        // The id must have the form "<paragraphUnitId>DELIMITER<segmentId>", as built by
        // NavigateToSegment. Without the marker IndexOf gives -1 and Substring(0, -1) throws.
        _selectedElementId = id;

        // Split the ID into paragraph unit ID and segment ID.
        int delimiterPosition = id.IndexOf("DELIMITER", StringComparison.InvariantCulture);
        // Example: "p12DELIMITER3" has the marker at 3 and a length of 9, giving "p12" and, from
        // index 12, "3".
        var delimiterLength = "DELIMITER".Length;
        string paragraphUnitId = id.Substring(0, delimiterPosition);
        string segmentId = id.Substring(delimiterPosition + delimiterLength);

        // Echoes the selection to both panes before the editor is told, and hides any notice.
        SelectSegment(id);
        SelectedSegmentChanged?.Invoke(paragraphUnitId, segmentId);
    }

    /// <summary>
    /// Indicates that the preview attempted to navigate to a disabled segment.
    /// </summary>
    /// <param name="id">The ID of the disabled element/segment.</param>
    public void PreviewCannotNavigateToSegment(string id)
    {
        // Without a format no notice is shown at all.
        if (CannotNavigateToSegmentNotificationFormat == null)
            return;

        // Only the segment part is shown. The format is expected to use {0}.
        int delimiterPosition = id.IndexOf("DELIMITER", StringComparison.InvariantCulture);
        var delimiterLength = "DELIMITER".Length;
        string segmentId = id.Substring(delimiterPosition + delimiterLength);

        ShowNotification(
            string.Format(
                CannotNavigateToSegmentNotificationFormat,
                segmentId));
    }

    /// <summary>
    /// Open a pair of source and target files, and display them.
    /// </summary>
    /// <param name="sourcePath">The full path of the source file to preview.</param>
    /// <param name="targetPath">The full path of the target file to preview.</param>
    public void OpenFiles(string sourcePath, string targetPath)
    {
        // WebView2 and WinForms controls must be used on the UI thread. Invoke blocks the caller
        // until the call runs there.
        if (InvokeRequired)
        {
            Invoke(new Action<string, string>(OpenFiles), sourcePath, targetPath);
            return;
        }

        // If either pane is not initialized yet, the call is ignored and nothing is queued.
        if (_webViewLeft.CoreWebView2 != null && _webViewRight.CoreWebView2 != null)
        {
            // Reset so the new pages' first scroll reports are not compared with positions from
            // the previous documents.
            _lastScrollLeft = new ScrollPosition();
            _lastScrollRight = new ScrollPosition();

            _webViewLeft.CoreWebView2.Navigate(sourcePath);
            _webViewRight.CoreWebView2.Navigate(targetPath);
        }
    }

    /// <summary>
    /// Navigate to the passed segment.
    /// </summary>
    /// <param name="segment"></param>
    public void NavigateToSegment(SegmentReference segment)
    {
        if (InvokeRequired)
        {
            Invoke(new Action<SegmentReference>(NavigateToSegment), segment);
            return;
        }

        // Same marker format that SelectSegmentFromPreview splits.
        SelectSegment(
            $"{segment.ParagraphUnitId}DELIMITER{segment.SegmentId}"
        );
    }

    private void SelectSegment(string segmentId)
    {
        HideNotification();

        _selectedElementId = segmentId;

        // SerializeObject turns the id into a quoted, escaped JavaScript string literal, so quotes
        // or backslashes in it cannot break the script. Both pages must define
        // onSegmentSelectedInEditor.
        var script =
            $"onSegmentSelectedInEditor(" +
            $"{JsonConvert.SerializeObject(_selectedElementId)});";
        _webViewLeft.ExecuteScriptAsync(script).Forget();
        _webViewRight.ExecuteScriptAsync(script).Forget();
    }

    /// <summary>
    /// Executes script on webview instance for source file.
    /// Can only be used when no delay is required for the call.
    /// </summary>
    /// <param name="script">The script to execute.</param>
    protected async void ExecuteScriptOnWebViewLeft(string script) => 
        await _webViewLeft.ExecuteScriptAsync(script);

    /// <summary>
    /// Executes script on webview instance for target file.
    /// Can only be used when no delay is required for the call.
    /// </summary>
    /// <param name="script">The script to execute.</param>
    protected async void ExecuteScriptOnWebViewRight(string script) =>
        await _webViewRight.ExecuteScriptAsync(script);

    /// <summary>
    /// Displays a notification about the current situation to the user.
    /// </summary>
    /// <param name="text">The text of the notification to show.</param>
    protected void ShowNotification(string text)
    {
        notificationLabel.Text = text;
        notificationLabel.Visible = true;
    }

    /// <summary>
    /// Hides the currently visible notification.
    /// </summary>
    protected void HideNotification()
    {
        notificationLabel.Visible = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // The web views are child controls and are disposed by base.Dispose, not through
        // components.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(WebView2SideBySidePreviewControl));
        splitContainer1 = new SplitContainer();
        tableLayoutPanel1 = new TableLayoutPanel();
        notificationLabel = new Label();
        _webViewLeft = new Microsoft.Web.WebView2.WinForms.WebView2();
        _webViewRight = new Microsoft.Web.WebView2.WinForms.WebView2();
        ((ISupportInitialize)splitContainer1).BeginInit();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.Panel2.SuspendLayout();
        splitContainer1.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((ISupportInitialize)_webViewLeft).BeginInit();
        ((ISupportInitialize)_webViewRight).BeginInit();
        SuspendLayout();

        // splitContainer1
        resources.ApplyResources(splitContainer1, "splitContainer1");
        splitContainer1.Name = "splitContainer1";
        splitContainer1.Panel1.Controls.Add(_webViewLeft);
        splitContainer1.Panel2.Controls.Add(_webViewRight);

        // tableLayoutPanel1
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(splitContainer1, 0, 1);
        tableLayoutPanel1.Controls.Add(notificationLabel, 0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";

        // notificationLabel
        resources.ApplyResources(notificationLabel, "notificationLabel");
        notificationLabel.BackColor = Color.FromArgb(255, 224, 192);
        notificationLabel.Name = "notificationLabel";

        // _webViewLeft
        _webViewLeft.CreationProperties = null;
        resources.ApplyResources(_webViewLeft, "webViewLeft");
        _webViewLeft.Name = "webViewLeft";
        _webViewLeft.ZoomFactor = 1d;

        // _webViewRight
        _webViewRight.CreationProperties = null;
        resources.ApplyResources(_webViewRight, "webViewRight");
        _webViewRight.Name = "webViewRight";
        _webViewRight.ZoomFactor = 1d;

        // WebView2SideBySidePreviewControl
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel1);
        Name = "WebView2SideBySidePreviewControl";
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel2.ResumeLayout(false);
        ((ISupportInitialize)splitContainer1).EndInit();
        splitContainer1.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((ISupportInitialize)_webViewLeft).EndInit();
        ((ISupportInitialize)_webViewRight).EndInit();
        ResumeLayout(false);
    }
}
