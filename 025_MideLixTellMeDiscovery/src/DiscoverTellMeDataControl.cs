/*
 * A WinForms panel that loads commands, options or project settings from the injected controller
 * into one shared list view with icons, and writes them to a folder the user picks. Each load
 * handler empties the list and its image list, fills both from the controller's pair of arrays,
 * and shows the array length in that kind's counter. The two generate buttons go through SaveData,
 * which asks for a folder, runs the given save method and reports the outcome through the message
 * service. The project-settings button is disabled at construction when the controller reports no
 * project selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Garletor.Desktop.Platform.Services;
using Garletor.Versioning;

namespace MideLix.TellMe.Discovery
{
    public class DiscoverTellMeDataControl : UserControl
    {
        private readonly ITellMeController _tellMeController;
        private readonly IMessageService _messageService;

        private IContainer components;
        private ListView _listView;
        private Button btnGenerateCommands;
        private ImageList imageListActions;
        private ColumnHeader ColumnHeaderName;
        private ColumnHeader columnHeaderCategory;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnLoadCommands;
        private Button options;
        private Button optionSettings;
        private Button ProjectSettings;
        private Button clearData;
        private TableLayoutPanel tableLayoutPanel5;
        private Label totalCommandsLoaded;
        private Label valueTotalCommands;
        private Label _totalOptionsLoaded;
        private Label valueTotalOptionSettings;
        private Label totalProjectSettingsLoaded;
        private Label valueTotalProjectSettings;
        private Label languageLabel;

        #region Constructor

        public DiscoverTellMeDataControl(ITellMeController tellMeController, IMessageService messageService)
        {
            // InitializeComponent must come first: languageLabel and ProjectSettings do not exist
            // until it runs.
            InitializeComponent();
            languageLabel.Text = System.Globalization.CultureInfo.CurrentUICulture.DisplayName;
            _tellMeController = tellMeController;
            _messageService = messageService;
            // Project selection is checked only here, so the button's enabled state is fixed for
            // the life of the control.
            InitializeProjectSettingsButton();
        }

        #endregion

        #region UI Events
        private void LoadCommands_Click(object sender, EventArgs e)
        {
            // Clearing first means the list shows one kind at a time, while the other two counters
            // keep their last values.
            ClearListViewItems();
            var (icons, listViewItems) = _tellMeController.GetCommands();
            Populate(icons, listViewItems);
            valueTotalCommands.Text = listViewItems.Length.ToString();
        }

        private void LoadOptions_Click(object sender, EventArgs e)
        {
            ClearListViewItems();
            var (icons, listViewItems) = _tellMeController.GetOptions();
            Populate(icons, listViewItems);
            valueTotalOptionSettings.Text = listViewItems.Length.ToString();
        }

        private void LoadProjectSettings_Click(object sender, EventArgs e)
        {
            ClearListViewItems();
            var (icons, listViewItems) = _tellMeController.GetProjectSettings();
            Populate(icons, listViewItems);
            valueTotalProjectSettings.Text = listViewItems.Length.ToString();
        }

        private void GenerateCommands_Click(object sender, EventArgs e)
        {
            SaveData(_tellMeController.SaveCommands);
        }

        private void GenerateOptions_Click(object sender, EventArgs e)
        {
            SaveData(_tellMeController.SaveOptionsProjectSettings);
        }

        private void ClearData_Click(object sender, EventArgs e)
        {
            _tellMeController.CleanUp();
            ClearListViewItems();
            // ClearListViewItems has just emptied the list, so the count is 0 and all three
            // counters read "0".
            valueTotalOptionSettings.Text = valueTotalProjectSettings.Text = valueTotalCommands.Text = _listView.Items.Count.ToString();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Both collections are appended to, not replaced, which is why every load handler clears
        /// them first; without that, a second load would stack on the first.
        /// </summary>
        private void Populate(Bitmap[] icons, ListViewItem[] listViewItems)
        {
            imageListActions.Images.AddRange(icons);
            _listView.Items.AddRange(listViewItems);
        }

        private void ClearListViewItems()
        {
            _listView.Items.Clear();
            imageListActions.Images.Clear();
        }

        private void InitializeProjectSettingsButton()
        {
            if (!_tellMeController.IsProjectSelected())
            {
                ProjectSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Returns an empty string when the dialog is not confirmed with OK, which SaveData takes
        /// as "do nothing". Browsing starts at the versioned user app-data folder.
        /// </summary>
        private string SelectFolderPath()
        {
            FolderBrowserDialog folder = new FolderBrowserDialog()
            {
                Description = "Select the directory where you want to save.",
                ShowNewFolderButton = true,
                SelectedPath = VersionedPaths.UserAppDataPath
            };

            if (folder.ShowDialog() != DialogResult.OK) { return string.Empty; }

            return folder.SelectedPath;
        }

        /// <summary>
        /// Matches the controller's save methods, which take a folder path and return a success
        /// flag, so both generate buttons share one dialog and message path.
        /// </summary>
        private delegate bool Save(string filePath);

        private void SaveData(Save saveData)
        {
            var filePath = SelectFolderPath();

            if (!string.IsNullOrEmpty(filePath))
            {
                var isSuccess = saveData(filePath);

                _messageService.ShowInformation(isSuccess ? $"Saved successfully in: {filePath}" : "Failed to save the file");
            }
        }
        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            // The image list was created with this container, so disposing the container also
            // releases it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list view sits in a 450-pixel-wide column with the load and clear buttons below it.
        /// The right column holds the language label, both generate buttons and the counters.
        /// Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _listView = new ListView();
            ColumnHeaderName = new ColumnHeader();
            columnHeaderCategory = new ColumnHeader();
            imageListActions = new ImageList(components);
            btnGenerateCommands = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel3 = new TableLayoutPanel();
            btnLoadCommands = new Button();
            optionSettings = new Button();
            ProjectSettings = new Button();
            clearData = new Button();
            tableLayoutPanel2 = new TableLayoutPanel();
            options = new Button();
            tableLayoutPanel5 = new TableLayoutPanel();
            totalCommandsLoaded = new Label();
            valueTotalCommands = new Label();
            _totalOptionsLoaded = new Label();
            valueTotalOptionSettings = new Label();
            totalProjectSettingsLoaded = new Label();
            valueTotalProjectSettings = new Label();
            languageLabel = new Label();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            SuspendLayout();
            //
            // _listView
            //
            _listView.Columns.AddRange(new ColumnHeader[] { ColumnHeaderName, columnHeaderCategory });
            _listView.Dock = DockStyle.Fill;
            _listView.GridLines = true;
            _listView.LargeImageList = imageListActions;
            _listView.Location = new Point(3, 3);
            _listView.Name = "_listView";
            _listView.ShowItemToolTips = true;
            _listView.Size = new Size(444, 380);
            _listView.SmallImageList = imageListActions;
            _listView.TabIndex = 0;
            _listView.UseCompatibleStateImageBehavior = false;
            _listView.View = View.Details;
            //
            // ColumnHeaderName
            //
            ColumnHeaderName.Text = "Name";
            ColumnHeaderName.Width = 180;
            //
            // columnHeaderCategory
            //
            columnHeaderCategory.Text = "Category";
            columnHeaderCategory.Width = 270;
            //
            // imageListActions
            //
            imageListActions.ColorDepth = ColorDepth.Depth8Bit;
            imageListActions.ImageSize = new Size(16, 16);
            imageListActions.TransparentColor = Color.Transparent;
            //
            // btnGenerateCommands
            //
            btnGenerateCommands.AutoSize = true;
            btnGenerateCommands.Dock = DockStyle.Fill;
            btnGenerateCommands.Location = new Point(3, 36);
            btnGenerateCommands.Name = "btnGenerateCommands";
            btnGenerateCommands.Size = new Size(201, 27);
            btnGenerateCommands.TabIndex = 1;
            btnGenerateCommands.Text = "Generate Commands Json";
            btnGenerateCommands.UseVisualStyleBackColor = true;
            btnGenerateCommands.Click += GenerateCommands_Click;
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 450F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(_listView, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 1, 0);
            tableLayoutPanel1.Location = new Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(663, 425);
            tableLayoutPanel1.TabIndex = 3;
            //
            // tableLayoutPanel3
            //
            tableLayoutPanel3.AllowDrop = true;
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanel3.Controls.Add(btnLoadCommands, 0, 0);
            tableLayoutPanel3.Controls.Add(optionSettings, 1, 0);
            tableLayoutPanel3.Controls.Add(ProjectSettings, 2, 0);
            tableLayoutPanel3.Controls.Add(clearData, 3, 0);
            tableLayoutPanel3.Location = new Point(3, 389);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new Size(444, 33);
            tableLayoutPanel3.TabIndex = 4;
            //
            // btnLoadCommands
            //
            btnLoadCommands.AutoSize = true;
            btnLoadCommands.BackColor = SystemColors.ControlLight;
            btnLoadCommands.Dock = DockStyle.Fill;
            btnLoadCommands.Location = new Point(3, 3);
            btnLoadCommands.Name = "btnLoadCommands";
            btnLoadCommands.Size = new Size(105, 27);
            btnLoadCommands.TabIndex = 2;
            btnLoadCommands.Text = "Load Commands";
            btnLoadCommands.UseVisualStyleBackColor = false;
            btnLoadCommands.Click += LoadCommands_Click;
            //
            // optionSettings
            //
            optionSettings.AutoSize = true;
            optionSettings.Dock = DockStyle.Fill;
            optionSettings.Location = new Point(114, 3);
            optionSettings.Name = "optionSettings";
            optionSettings.Size = new Size(105, 27);
            optionSettings.TabIndex = 3;
            optionSettings.Text = "Load Options";
            optionSettings.UseVisualStyleBackColor = true;
            optionSettings.Click += LoadOptions_Click;
            //
            // ProjectSettings
            //
            ProjectSettings.AllowDrop = true;
            ProjectSettings.AutoSize = true;
            ProjectSettings.Dock = DockStyle.Fill;
            ProjectSettings.Location = new Point(225, 3);
            ProjectSettings.Name = "ProjectSettings";
            ProjectSettings.Size = new Size(127, 27);
            ProjectSettings.TabIndex = 4;
            ProjectSettings.Text = "Load Project Settings";
            ProjectSettings.UseVisualStyleBackColor = true;
            ProjectSettings.Click += LoadProjectSettings_Click;
            //
            // clearData
            //
            clearData.AllowDrop = true;
            clearData.AutoSize = true;
            clearData.Dock = DockStyle.Fill;
            clearData.Location = new Point(358, 3);
            clearData.Name = "clearData";
            clearData.Size = new Size(83, 27);
            clearData.TabIndex = 5;
            clearData.Text = "Clear";
            clearData.UseVisualStyleBackColor = true;
            clearData.Click += ClearData_Click;
            //
            // tableLayoutPanel2
            //
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(btnGenerateCommands, 0, 1);
            tableLayoutPanel2.Controls.Add(options, 0, 2);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel5, 0, 3);
            tableLayoutPanel2.Controls.Add(languageLabel, 0, 0);
            tableLayoutPanel2.Location = new Point(453, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            tableLayoutPanel2.Size = new Size(207, 168);
            tableLayoutPanel2.TabIndex = 3;
            //
            // options
            //
            options.AutoSize = true;
            options.Dock = DockStyle.Fill;
            options.Location = new Point(3, 69);
            options.Name = "options";
            options.Size = new Size(201, 27);
            options.TabIndex = 3;
            options.Text = "Generate Options/ProjectSettings Json";
            options.UseVisualStyleBackColor = true;
            options.Click += GenerateOptions_Click;
            //
            // tableLayoutPanel5
            //
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80.5F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19.5F));
            tableLayoutPanel5.Controls.Add(totalCommandsLoaded, 0, 0);
            tableLayoutPanel5.Controls.Add(valueTotalCommands, 1, 0);
            tableLayoutPanel5.Controls.Add(_totalOptionsLoaded, 0, 1);
            tableLayoutPanel5.Controls.Add(valueTotalOptionSettings, 1, 1);
            tableLayoutPanel5.Controls.Add(totalProjectSettingsLoaded, 0, 2);
            tableLayoutPanel5.Controls.Add(valueTotalProjectSettings, 1, 2);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new Point(3, 119);
            tableLayoutPanel5.Margin = new Padding(3, 20, 3, 3);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 3;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 29.41176F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 35.29412F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 35.29412F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel5.Size = new Size(201, 46);
            tableLayoutPanel5.TabIndex = 4;
            //
            // totalCommandsLoaded
            //
            totalCommandsLoaded.AutoSize = true;
            totalCommandsLoaded.Dock = DockStyle.Fill;
            totalCommandsLoaded.Location = new Point(3, 0);
            totalCommandsLoaded.Name = "totalCommandsLoaded";
            totalCommandsLoaded.Size = new Size(155, 13);
            totalCommandsLoaded.TabIndex = 0;
            totalCommandsLoaded.Text = "Total Commands Loaded";
            totalCommandsLoaded.TextAlign = ContentAlignment.MiddleLeft;
            //
            // valueTotalCommands
            //
            valueTotalCommands.AutoSize = true;
            valueTotalCommands.Dock = DockStyle.Fill;
            valueTotalCommands.Location = new Point(164, 0);
            valueTotalCommands.Name = "valueTotalCommands";
            valueTotalCommands.Size = new Size(34, 13);
            valueTotalCommands.TabIndex = 1;
            valueTotalCommands.Text = "0";
            valueTotalCommands.TextAlign = ContentAlignment.MiddleCenter;
            //
            // _totalOptionsLoaded
            //
            _totalOptionsLoaded.AutoSize = true;
            _totalOptionsLoaded.Dock = DockStyle.Fill;
            _totalOptionsLoaded.Location = new Point(3, 13);
            _totalOptionsLoaded.Name = "_totalOptionsLoaded";
            _totalOptionsLoaded.Size = new Size(155, 16);
            _totalOptionsLoaded.TabIndex = 2;
            _totalOptionsLoaded.Text = "Total Options Loaded";
            _totalOptionsLoaded.TextAlign = ContentAlignment.MiddleLeft;
            //
            // valueTotalOptionSettings
            //
            valueTotalOptionSettings.AutoSize = true;
            valueTotalOptionSettings.Dock = DockStyle.Fill;
            valueTotalOptionSettings.Location = new Point(164, 13);
            valueTotalOptionSettings.Name = "valueTotalOptionSettings";
            valueTotalOptionSettings.Size = new Size(34, 16);
            valueTotalOptionSettings.TabIndex = 3;
            valueTotalOptionSettings.Text = "0";
            valueTotalOptionSettings.TextAlign = ContentAlignment.MiddleCenter;
            //
            // totalProjectSettingsLoaded
            //
            totalProjectSettingsLoaded.AutoSize = true;
            totalProjectSettingsLoaded.Dock = DockStyle.Fill;
            totalProjectSettingsLoaded.Location = new Point(3, 29);
            totalProjectSettingsLoaded.Name = "totalProjectSettingsLoaded";
            totalProjectSettingsLoaded.Size = new Size(155, 17);
            totalProjectSettingsLoaded.TabIndex = 4;
            totalProjectSettingsLoaded.Text = "Total Project Settings Loaded";
            totalProjectSettingsLoaded.TextAlign = ContentAlignment.MiddleLeft;
            //
            // valueTotalProjectSettings
            //
            valueTotalProjectSettings.AutoSize = true;
            valueTotalProjectSettings.Dock = DockStyle.Fill;
            valueTotalProjectSettings.Location = new Point(164, 29);
            valueTotalProjectSettings.Name = "valueTotalProjectSettings";
            valueTotalProjectSettings.Size = new Size(34, 17);
            valueTotalProjectSettings.TabIndex = 5;
            valueTotalProjectSettings.Text = "0";
            valueTotalProjectSettings.TextAlign = ContentAlignment.MiddleCenter;
            //
            // languageLabel
            //
            languageLabel.AutoSize = true;
            languageLabel.Dock = DockStyle.Fill;
            languageLabel.Location = new Point(3, 0);
            languageLabel.Name = "languageLabel";
            languageLabel.Size = new Size(201, 33);
            languageLabel.TabIndex = 5;
            languageLabel.TextAlign = ContentAlignment.MiddleCenter;
            //
            // DiscoverTellMeDataControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "DiscoverTellMeDataControl";
            Size = new Size(668, 428);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

}
