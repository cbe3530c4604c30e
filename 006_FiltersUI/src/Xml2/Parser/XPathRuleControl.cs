/*
 * Edits a single XPath rule in a text box and offers buttons that rewrite it through
 * XpathUpdatingService. The visible buttons are recomputed from the current text when the control
 * is built, when XPathText is assigned and, once typing settles, when the text changes. Each
 * button replaces the whole text and moves the caret to the start.
 */
using Garletor.FileTypeSupport.Filters.Xml.Core.Settings;

namespace Filters.UI.Xml2.Parser
{
    using System;
    using System.Windows.Forms;

    public partial class XPathRuleControl : UserControl
    {
        private readonly XpathUpdatingService _xPathUpdatingService;

        public XPathRuleControl()
        {
            // The service is created before UpdateAvailableEditingActions runs at the end of the
            // constructor, since that method calls into it.
            _xPathUpdatingService = new XpathUpdatingService();

            InitializeComponent();

            UpdateAvailableEditingActions();
        }

        public string XPathText
        {
            get { return _xPathTextBox.Text; }
            set
            {
                _xPathTextBox.Text = value;
                UpdateAvailableEditingActions();
            }
        }

        private async void _xPathTextBox_TextChanged(object sender, EventArgs e)
        {
            // Debounce: after 200 ms the buttons are updated only if the length has not changed.
            // For example, when "ab" is typed quickly, the handler for "a" sees length 2 after the
            // delay and skips, and only the handler for "ab" updates the buttons.
            var textLengthAtStartOfEvent = _xPathTextBox.Text.Length;
            // Awaiting keeps the UI thread free during the delay, and the continuation resumes on
            // the UI thread, so the controls can be touched afterwards.
            await System.Threading.Tasks.Task.Delay(200);
            if (textLengthAtStartOfEvent == _xPathTextBox.Text.Length)
            {
                UpdateAvailableEditingActions();
            }
        }

        private void UpdateAvailableEditingActions()
        {
            var xpathText = _xPathTextBox.Text;

            cleanLocalNameButton.Visible = _xPathUpdatingService.IsElementRule(xpathText);
            // Add is offered only when the text has no prefix yet and the service allows adding
            // prefixes, while Remove appears whenever a prefix is present, so the two are not
            // shown together for the same result.
            addPrefixButton.Visible = !_xPathUpdatingService.HasAnyPrefix(xpathText) && 
                                       _xPathUpdatingService.CanAddPrefixes(xpathText);
            removePrefixButton.Visible = _xPathUpdatingService.HasAnyPrefix(xpathText);
        }


        private void cleanLocalNameButton_Click(object sender, EventArgs e)
        {
            ChangeTextBox(_xPathUpdatingService.SimplifyFromElementRule(_xPathTextBox.Text));
        }

        private void addPrefixButton_Click(object sender, EventArgs e)
        {
            var addPrefixForm = new AddNamespacePrefixForm();
            addPrefixForm.ShowDialog();
            // A null or empty PrefixToAdd leaves the text unchanged.
            if (!string.IsNullOrEmpty(addPrefixForm.PrefixToAdd))
            {
                ChangeTextBox(_xPathUpdatingService.AppendPrefix(_xPathTextBox.Text, addPrefixForm.PrefixToAdd));
            }
        }

        private void removePrefixButton_Click(object sender, EventArgs e)
        {
            ChangeTextBox(_xPathUpdatingService.RemoveAllPrefixes(_xPathTextBox.Text));
        }

        private void ChangeTextBox(string newText)
        {
            _xPathTextBox.Text = newText;
            // Setting Text raises TextChanged when the value differs, and the delayed handler then
            // refreshes the button visibility for the rewritten text.
            _xPathTextBox.SelectionStart = 0;
        }
    }
}
