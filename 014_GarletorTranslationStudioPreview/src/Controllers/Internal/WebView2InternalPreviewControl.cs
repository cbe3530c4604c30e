/*
 * Hosts a WebView2 page for translation preview and links it to the editor in both directions.
 * Page messages arrive as JSON through WebMessageReceived and are routed by their "type" field.
 * Selections made in the page are split into paragraph unit and segment ids and raised as
 * SelectedSegmentChanged. Editor navigation joins the two ids with "DELIMITER", remembers the
 * result in _selectedElementId and passes it to the page's onSegmentSelectedInEditor function.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	internal partial class WebView2InternalPreviewControl : UserControl
	{
		public event SelectedSegmentChangedHandler SelectedSegmentChanged;
		/// <summary>
		/// Last combined id sent to or received from the page; it is replayed when the page asks
		/// for the initial selection.
		/// </summary>
		private string _selectedElementId = string.Empty;

		public WebView2InternalPreviewControl()
		{
			InitializeComponent();
			HideNotification();
			webView2.CoreWebView2InitializationCompleted += WebView2_CoreWebView2InitializationCompleted; ;
			WebView2Helpers.WaitForInitialization(webView2);
		}
		
		private void WebView2_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
		{
			// The core can still be null here, so the message handler is attached only when one
			// exists.
			if (webView2.CoreWebView2 != null)
			{
				webView2.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
			}
		}

		private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
		{
			JObject message;
			// Anything that does not parse as a JSON object, or that lacks a "type" key, is
			// dropped silently.
			try
			{
				message = JObject.Parse(e.WebMessageAsJson);
				if (message == null || !message.ContainsKey("type"))
				{
					return;
				}
			}
			catch
			{
				return;
			}
			var type = message["type"].Value<string>();
			var segmentId = message.ContainsKey("segmentId") ? message["segmentId"].Value<string>() : null;

			switch (type)
			{
				case "applyInitialSelection":
					ApplyInitialSelection();
					break;
				case "selectSegment":
					SelectSegmentFromPreview(segmentId);
					break;
				case "cannotNavigateToSegment":
					PreviewCannotNavigateToSegment(segmentId);
					break;
				// Unknown types go to HandleCustomMessage so subclasses can handle their own
				// messages.
				default:
					HandleCustomMessage(type, message);
					break;
			}
		}

		protected virtual void HandleCustomMessage(string type, JObject message)
		{
			// nothing to do at this level
		}
		
		public void OpenTarget(string fileName)
		{
			if (InvokeRequired)
			{
				// Re-enters itself on the UI thread, since WebView2 must be used from the thread
				// that created it.
				Invoke(new Action<string>(OpenTarget), fileName);
				return;
			}

			webView2.CoreWebView2?.Navigate(fileName);
		}

		public void ApplyInitialSelection()
		{
			SelectSegment(_selectedElementId);
		}

		public void SelectSegmentFromPreview(string id)
		{
			_selectedElementId = id;
			// The id must contain "DELIMITER": e.g. "p1DELIMITERs2" gives index 2, paragraph unit
			// "p1", and a segment id starting at 2 + 9 = 11, which is "s2".
			var separatorIndex = id.IndexOf("DELIMITER", StringComparison.InvariantCulture);
			var separatorLength = "DELIMITER".Length;
			var paragraphUnitId = id.Substring(0, separatorIndex);
			var segmentId = id.Substring(separatorIndex + separatorLength);
			SelectedSegmentChanged?.Invoke(paragraphUnitId, segmentId);
		}

		public void PreviewCannotNavigateToSegment(string id)
		{
			if (CannotNavigateToSegmentNotificationFormat == null)
			{
				return;
			}

			var separatorIndex = id.IndexOf("DELIMITER", StringComparison.InvariantCulture);
			var separatorLength = "DELIMITER".Length;
			// Only the segment part after "DELIMITER" is inserted into the notification text.
			var segmentId = id.Substring(separatorIndex + separatorLength);
			ShowNotification(string.Format(CannotNavigateToSegmentNotificationFormat, segmentId));
		}

		public void NavigateToSegment(SegmentReference segment)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<SegmentReference>(NavigateToSegment), segment);
				return;
			}

			SelectSegment(string.Format("{0}DELIMITER{1}", segment.ParagraphUnitId, segment.SegmentId));
		}

		private void SelectSegment(string segmentId)
		{
			HideNotification();
			_selectedElementId = segmentId;
			// SerializeObject turns the id into a quoted, escaped JavaScript string literal, so
			// quotes in the id cannot end the argument early.
			var js = "onSegmentSelectedInEditor(" + JsonConvert.SerializeObject(_selectedElementId) + ");";
			ExecuteScript(js);
		}
		
		protected void ExecuteScript(string js)
		{
			webView2.ExecuteScriptAsync(js);
		}

		protected void ShowNotification(string text)
		{
			notificationLabel.Text = text;
			notificationLabel.Visible = true;
		}

		protected void HideNotification()
		{
			notificationLabel.Visible = false;
		}

		public string CannotNavigateToSegmentNotificationFormat { get; set; }
	}
}
