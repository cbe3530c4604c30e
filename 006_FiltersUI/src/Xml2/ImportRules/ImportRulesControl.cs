/*
 * Lets the user either keep default XML parser settings or import rules from chosen files, and
 * writes the imported settings into the settings bundle. A RuleTypeSelected event from the shared
 * EventContext picks the file filter, texts and rule builder, and it must arrive before any import
 * can run. Save validates the choice, then either reports that nothing was imported, imports plain
 * rule files directly, or, for a single settings file, imports it and swaps this control for an
 * overview control in its parent. Closing that overview swaps this control back through the
 * CloseImportOverview callback.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autofac;
using Filters.UI.Xml2.FileTypeCreator;
using Filters.UI.Xml2.Parser;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Xml2.ImportRules
{
	public partial class ImportRulesControl : UserControl, IFileTypeDefinitionConfiguringControl
	{
		#region Private members
		private readonly ISettingsBundle _settingsBundle;
		/// <summary>
		/// Set after the first browse that is not cancelled and never cleared; FilesWereNotSelected
		/// needs it together with a non-empty file list.
		/// </summary>
		private bool _filesImported;
		private SettingsGenerator _settingsGenerator;
		private string _filesFilter;
		private GeneratedSettings _generatedSettings;
		private readonly EventContext _eventMediator;
		/// <summary>
		/// Non-null only while the overview is shown in place of this control; a Save in that state
		/// returns true at once.
		/// </summary>
		private GarletorSettingsImportOverviewControl _garletorSettingsImportOverviewControl;

		#endregion

		#region Constructors

		public ImportRulesControl(ISettingsBundle settingsBundle, EventContext eventMediator)
		{
			InitializeComponent();
			_settingsBundle = settingsBundle;
			_importTextBox.Enabled = false;
			_browseButton.Enabled = false;
			_eventMediator = eventMediator;

			_eventMediator.RuleTypeSelected += (_, ruleType) =>
			{
				InitializeGeneratorAndControls(ruleType);
			};
		}
		#endregion

		#region IFileTypeDefinitionConfiguringControl
		public FileTypeDefinitionId FileTypeDefintionId { get; set; }

		#endregion

		/// <summary>
		/// Any rule type other than Element gets the XPath filter, texts and builder.
		/// </summary>
		private void InitializeGeneratorAndControls(ParserRuleType ruleType)
		{
			if (ruleType == ParserRuleType.Element)
			{
				_filesFilter = ImportRulesResources.XmlFileTypeImportElementRulesDialogFilter;
				descriptionLable.Text = ImportRulesResources.ChooseFromXmlXsdAndDtdDescription;
				radioButtonImport.Text = ImportRulesResources.DefineSettingsBasedOnXmlXsdAndDtd;
				InitializeSettingsGenerator(new ElementTypeRuleBuilder());
			}
			else
			{
				_filesFilter = ImportRulesResources.XmlFileTypeImportXPathRulesDialogFilter;
				descriptionLable.Text = ImportRulesResources.ChooseFromXmlAnsXsdDescription;
				radioButtonImport.Text = ImportRulesResources.DefineSettingsBasedOnXmlAndXsd;
				InitializeSettingsGenerator(new XPathRuleBuilder());
			}
		}

		private void InitializeSettingsGenerator(IParserRuleBuilder builder)
		{
			// A fresh container is configured on each rule type selection, used here to resolve
			// the file system and node reader services for the generator.
			var container = GenericXmlBootRegistry.Configure(null);
			var fileSystemService = container.Resolve<IFileSystemService>();
			var nodeReaderFactory = container.Resolve<IXmlNodeReaderFactory>();
			_settingsGenerator = new SettingsGenerator(fileSystemService, nodeReaderFactory, builder);
		}

		/// <summary>
		/// Returns true when the host may go on; false after a failed validation, after import
		/// errors, or right after the overview is first shown.
		/// </summary>
		public bool Save()
		{
			if (!ValidateSelectedFiles())
			{
				return false;
			}

			if (radioButtonDefaultSettings.Checked)
			{
				_eventMediator.RulesNotImported?.Invoke(this,
					new RulesEventArgs { FileTypeDefinitionId = FileTypeDefintionId.Id });
				return true;
			}

			if (importSettingsOpenFileDialog.FileNames.Any(IsGarletorSettingsFile))
			{
				return DoImportAndShowOverview();
			}

			return ImportSettings();
		}

		/// <summary>
		/// Returning false after showing the overview keeps the host where it is; the next Save
		/// then finds the overview control and returns true without importing again.
		/// </summary>
		private bool DoImportAndShowOverview()
		{
			if (_garletorSettingsImportOverviewControl != null)
			{
				return true;
			}

			if (!ImportSettings())
			{
				return false;
			}

			if (_garletorSettingsImportOverviewControl == null)
			{
				_garletorSettingsImportOverviewControl = new GarletorSettingsImportOverviewControl(_eventMediator);
				_eventMediator.CloseImportOverview = OnCloseOverview;
				_garletorSettingsImportOverviewControl.Size = this.Size;
			
				ReplaceControls(this, _garletorSettingsImportOverviewControl);
			}

			return false;
		}

		/// <summary>
		/// Clearing the field means a later Save imports the settings file and shows the overview
		/// again.
		/// </summary>
		private void OnCloseOverview(object sender, EventArgs e)
		{
			ReplaceControls(_garletorSettingsImportOverviewControl, this);
			_garletorSettingsImportOverviewControl = null;
		}

		/// <summary>
		/// Expects currentControl to have a parent; the replacement is added to that same parent's
		/// Controls collection.
		/// </summary>
		private void ReplaceControls(UserControl currentControl, UserControl replacement)
		{
			var currentParent = currentControl.Parent;
			currentParent.Controls.Remove(currentControl);
			currentParent.Controls.Add(replacement);
		}

		private bool ValidateSelectedFiles()
		{
			if (radioButtonImport.Checked && FilesWereNotSelected())
			{
				MessageBox.Show(ImportRulesResources.ShouldDefineFilePath,
					ImportRulesResources.ShouldDefineFileLocation,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				return false;
			}

			// Only one settings file may be imported per Save, e.g. a.sdlftsettings plus
			// b.sdlftsettings is rejected, while a.xml plus b.xsd passes.
			if (importSettingsOpenFileDialog.FileNames.Count(IsGarletorSettingsFile) > 1)
			{
				MessageBox.Show(StringResources.ImportGarletorSettingsOneAtATime,
					StringResources.ImportGarletorSettingsOneAtATimeTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Settings are saved and RulesImported is raised before any message appears, so they are
		/// kept even when errors follow; the result is false only when errors were reported.
		/// </summary>
		private bool ImportSettings()
		{
			_generatedSettings = _settingsGenerator.ImportSettings(importSettingsOpenFileDialog.FileNames);

			SaveToSettingsBundle(_generatedSettings);
			TriggerRulesImportedEvent();

			ShowCollectedWarnings();
			return !ShowCollectedErrors();
		}

		private bool ShowCollectedErrors()
		{
			var errorMessages = _settingsGenerator.ErrorMessages();
			if (string.IsNullOrEmpty(errorMessages))
			{
				return false;
			}

			MessageBox.Show(errorMessages, ImportRulesResources.ImportErrorsTitle, MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			return true;
		}

		/// <summary>
		/// Each group is stored under the current FileTypeDefintionId.Id through the
		/// FileTypeSettingsBase overload below.
		/// </summary>
		private void SaveToSettingsBundle(GeneratedSettings settings)
		{
			SaveToSettingsBundle(settings.XmlParserRulesSettings);
			SaveToSettingsBundle(settings.NamespaceMappings);
			SaveToSettingsBundle(settings.DetectionSettings);
			SaveToSettingsBundle(settings.Metadata);
			SaveToSettingsBundle(settings.EntitySettings);
			SaveToSettingsBundle(settings.WhitespaceSettings);
			SaveToSettingsBundle(settings.ValidationSettings);
			SaveToSettingsBundle(settings.WriterSettings);
			SaveToSettingsBundle(settings.QuickInsertsSettings);
			SaveToSettingsBundle(settings.EmbeddedContentSettings);
			SaveToSettingsBundle(settings.EmbeddedContentRegexSettings);
			SaveToSettingsBundle(settings.PreviewSettings);
		}

		private void ShowCollectedWarnings()
		{
			var warningMessages = _settingsGenerator.WarningMessages();
			if (string.IsNullOrEmpty(warningMessages))
			{
				return;
			}

			MessageBox.Show(warningMessages, ImportRulesResources.ImportWarningTitle, MessageBoxButtons.OK,
				MessageBoxIcon.Warning);
		}

		private void TriggerRulesImportedEvent()
		{
			var fileNames = importSettingsOpenFileDialog.FileNames;

			// ImportedOldFilterSettings is true when any chosen file is a settings file, e.g.
			// a.xml plus b.sdlftsettings gives true.
			_eventMediator.RulesImported?.Invoke(this,
				new RulesEventArgs
				{
					FileTypeDefinitionId = FileTypeDefintionId.Id,
					ImportedOldFilterSettings = fileNames.Any(IsGarletorSettingsFile)
				});
		}

		/// <summary>
		/// Case-insensitive suffix test: "Rules.SDLFTSETTINGS" matches, "rules.xml" does not.
		/// </summary>
		private static bool IsGarletorSettingsFile(string fileName)
		{
			return fileName.EndsWith(@"sdlftsettings", StringComparison.InvariantCultureIgnoreCase);
		}

		private void SaveToSettingsBundle(FileTypeSettingsBase settings)
		{
			settings.SaveToSettingsBundle(_settingsBundle, FileTypeDefintionId.Id);
		}

		/// <summary>
		/// True if no browse has completed or the dialog holds no file names.
		/// </summary>
		private bool FilesWereNotSelected()
		{
			return !_filesImported || importSettingsOpenFileDialog.FileNames.Any() == false;
		}

		private void _browseButton_Click(object sender, EventArgs e)
		{
			_importTextBox.ReadOnly = true;
			importSettingsOpenFileDialog.Filter = _filesFilter;
			// Cancelling leaves the previous file selection and text as they were.
			if (importSettingsOpenFileDialog.ShowDialog(this) == DialogResult.Cancel)
			{
				return;
			}

			_filesImported = true;
			var stringBuilder = new StringBuilder();
			// Short names are quoted and separated by spaces, e.g. a.xml and b.xsd become "a.xml"
			// "b.xsd" followed by a trailing space.
			foreach (string t in importSettingsOpenFileDialog.SafeFileNames)
			{
				stringBuilder.Append("\"" + t + "\" ");
			}


			_importTextBox.Text = stringBuilder.ToString();
		}

		/// <summary>
		/// Only this button's event is wired, but switching either radio button in the group
		/// changes this one's state, so the browse button follows the import choice either way.
		/// </summary>
		private void radioButtonDefaultSettings_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonDefaultSettings.Checked)
			{
				_importTextBox.Text = string.Empty;
			}

			_browseButton.Enabled = radioButtonImport.Checked;
		}
	}
}
