/*
 * Keeps two side-by-side WebView2 previews in step by relaying script messages from one view to
 * the other. When a sheet is activated in one view, the other view runs activateSheet with the
 * same name. When a container scrolls, the other view runs scrollContainer with the same offsets.
 * Both views share the two stored scroll positions, which stops a relayed scroll from being echoed
 * back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
    internal class VisioSideBySidePreviewController : WebView2SideBySidePreviewController
    {
        protected override WebView2SideBySidePreviewControl GetSideBySidePreviewControl()
        {
            return new VisioSideBySidePreviewControl();
        }
    }

    internal class VisioSideBySidePreviewControl : WebView2SideBySidePreviewControl
    {
        /// <summary>
        /// One position is kept per view. Each is checked only for messages from its own view, but
        /// both are overwritten on every forwarded scroll.
        /// </summary>
        private readonly ScrollPosition _lastLeftScroll = new ScrollPosition();
        private readonly ScrollPosition _lastRightScroll = new ScrollPosition();

        protected override void HandleCustomMessageForWebViewLeft(string type, JObject message)
        {
            switch (type)
            {
                case "sheetActivated":
                    OnSheetActivated(message, ExecuteScriptOnWebViewRight);
                    break;
                case "containerScrolled":
                    OnContainerScrolled(message, _lastLeftScroll, ExecuteScriptOnWebViewRight);
                    break;
            }
        }

        protected override void HandleCustomMessageForWebViewRight(string type, JObject message)
        {
            switch (type)
            {
                case "sheetActivated":
                    OnSheetActivated(message, ExecuteScriptOnWebViewLeft);
                    break;
                case "containerScrolled":
                    OnContainerScrolled(message, _lastRightScroll, ExecuteScriptOnWebViewLeft);
                    break;
            }
        }

        private void OnSheetActivated(JObject message, Action<string> executeScript)
        {
            string sheetName = message["name"].Value<string>();
            // JsonConvert.ToString turns the name into a quoted, escaped JavaScript string
            // literal, so quotes or backslashes in a sheet name cannot break the script.
            executeScript($"activateSheet({JsonConvert.ToString(sheetName)});");
        }

        private void OnContainerScrolled(JObject message, ScrollPosition currentContainerScrollPosition,
            Action<string> executeScript)
        {
            int scrollLeft = message["scrollLeft"].Value<int>();
            int scrollTop = message["scrollTop"].Value<int>();

            // A report that matches what this view last saw is dropped. Example: left reports (0,
            // 120), so both positions become (0, 120) and the right view scrolls. When the right
            // view then reports (0, 120), it matches _lastRightScroll and goes no further.
            if (currentContainerScrollPosition.Equals(scrollLeft, scrollTop))
            {
                return;
            }

            // Both positions are updated before the other view is told to scroll, so its resulting
            // report is already recorded as seen.
            SetCurrentScrollPosition(scrollLeft, scrollTop);

            // The script receives the offsets as top then left, the reverse of the order the
            // message is read in.
            executeScript($"scrollContainer({scrollTop}, {scrollLeft});");
        }

        private void SetCurrentScrollPosition(int scrollLeft, int scrollTop)
        {
            _lastRightScroll.Set(scrollLeft, scrollTop);
            _lastLeftScroll.Set(scrollLeft, scrollTop);
        }
    }
}
