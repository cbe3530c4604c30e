// Stand-in for the studio platform's new file type wizard, reduced to a creator's pages: shows one page at a time
// (title, description, control) with Back, Next, Finish and Cancel. Leaving a page forward hands its control the new
// file type's definition id and saves it (a control that refuses keeps the wizard on its page); Finish saves the
// last page and closes with OK.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Desktop.Platform.Settings
{
    public class FileTypeCreatorWizardForm : Form
    {
        private readonly List<FileTypeCreatorWizardPage> _pages;
        private readonly FileTypeDefinitionId _fileTypeDefinitionId;
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 24, Font = new System.Drawing.Font(Control.DefaultFont, System.Drawing.FontStyle.Bold) };
        private readonly Label _description = new Label { Dock = DockStyle.Top, Height = 36 };
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill };
        private readonly Button _back = new Button { Name = "backButton", Text = "< Back" };
        private readonly Button _next = new Button { Name = "nextButton", Text = "Next >" };

        public FileTypeCreatorWizardForm(IEnumerable<FileTypeCreatorWizardPage> pages, FileTypeDefinitionId fileTypeDefinitionId, string title)
        {
            _pages = pages.ToList();
            _fileTypeDefinitionId = fileTypeDefinitionId;
            Text = title;
            ClientSize = new System.Drawing.Size(700, 600);
            StartPosition = FormStartPosition.CenterScreen;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            _back.Click += (sender, e) => ShowPage(PageIndex - 1);
            _next.Click += (sender, e) => Next();
            buttons.Controls.AddRange(new Control[] { cancel, _next, _back });
            Controls.Add(_content);
            Controls.Add(_description);
            Controls.Add(_title);
            Controls.Add(buttons);
            CancelButton = cancel;
            ShowPage(0);
        }

        public int PageIndex { get; private set; }

        public FileTypeCreatorWizardPage CurrentPage => _pages[PageIndex];

        private void ShowPage(int index)
        {
            PageIndex = index;
            _title.Text = CurrentPage.Name;
            _description.Text = CurrentPage.Description;
            _content.Controls.Clear();
            CurrentPage.Control.Dock = DockStyle.Fill;
            _content.Controls.Add(CurrentPage.Control);
            _back.Enabled = index > 0;
            _next.Text = index == _pages.Count - 1 ? "Finish" : "Next >";
        }

        /// <summary>Saves the page and shows the next one (on the last page: closes with OK); false when the page refuses.</summary>
        public bool Next()
        {
            if (CurrentPage.Control is IFileTypeDefinitionConfiguringControl configuring)
            {
                configuring.FileTypeDefintionId = _fileTypeDefinitionId;
                if (!configuring.Save())
                {
                    return false;
                }
            }
            if (PageIndex == _pages.Count - 1)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                ShowPage(PageIndex + 1);
            }
            return true;
        }
    }
}
