/*
 * Shows a note after an import with a Back button. Back raises the shared context's
 * CloseImportOverview so that whichever page subscribed can restore the import view.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Xml2.FileTypeCreator;

namespace Filters.UI.Xml2.ImportRules
{
    /// <summary>
    /// Shown in place of the import page after a saved settings file was imported: tells that the imported rules are
    /// to be reviewed on the parser rules page; Back returns to the import page (CloseImportOverview).
    /// </summary>
    public class GarletorSettingsImportOverviewControl : UserControl
    {
        /// <summary>
        /// This context is shared with the other pages; the control only raises events on it.
        /// </summary>
        private readonly EventContext _eventMediator;
        private GroupBox _groupBox;
        private Label _descriptionLabel;
        private Button _backButton;

        public GarletorSettingsImportOverviewControl(EventContext eventMediator)
        {
            _eventMediator = eventMediator;
            InitializeComponent();
        }

        private void _backButton_Click(object sender, EventArgs e)
        {
            // If no page has subscribed, the click does nothing.
            _eventMediator.CloseImportOverview?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            _groupBox = new GroupBox();
            _descriptionLabel = new Label();
            _backButton = new Button();
            _groupBox.SuspendLayout();
            SuspendLayout();
            // _groupBox
            _groupBox.Controls.Add(_descriptionLabel);
            _groupBox.Controls.Add(_backButton);
            _groupBox.Dock = DockStyle.Fill;
            _groupBox.Name = "_groupBox";
            _groupBox.Text = StringResources.WizardCreateNew_SettingsImportName;
            // _descriptionLabel
            _descriptionLabel.Location = new System.Drawing.Point(10, 22);
            _descriptionLabel.Name = "_descriptionLabel";
            _descriptionLabel.Size = new System.Drawing.Size(440, 40);
            _descriptionLabel.Text = StringResources.ReviewParserRules;
            // _backButton
            _backButton.Location = new System.Drawing.Point(10, 70);
            _backButton.Name = "_backButton";
            _backButton.Size = new System.Drawing.Size(75, 23);
            _backButton.Text = "< Back";
            _backButton.Click += _backButton_Click;
            // GarletorSettingsImportOverviewControl
            Controls.Add(_groupBox);
            Name = "GarletorSettingsImportOverviewControl";
            Size = new System.Drawing.Size(460, 110);
            _groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
