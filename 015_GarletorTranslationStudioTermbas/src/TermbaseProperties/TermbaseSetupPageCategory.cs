/*
 * Builds the settings category for one termbase. When the host initialises it, the category reads
 * the termbase setup context from the site, names itself after the termbase, takes the termbase
 * icon and registers nine sub-pages. Each page is named by its type through SettingsPageReference
 * rather than constructed here. Each of the nine references takes a distinct first string, a
 * localised title and description, and the same fourth argument.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.ExportDefinitions;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Fields;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Filters;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.GeneralSettings;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.ImportDefinitions;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.InputModels;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Layouts;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Languages;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
	public class TermbaseSetupPageCategory : AbstractSettingsPageCategory
	{
		/// <summary>
		/// Does no setup, because everything that needs the site happens in OnInit.
		/// </summary>
		public TermbaseSetupPageCategory()
		{
        }


		#region ISettingsPageCategory Members
		
		/// <summary>
		/// site.DataSource must implement ITermbaseSetupContext, or the cast throws
		/// InvalidCastException and no pages are added. A null DataSource passes the cast but then
		/// fails on the property access below with a NullReferenceException.
		/// </summary>
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			var dataSource = (ITermbaseSetupContext)site.DataSource;
			// The label takes the management object's name at init time, and nothing in this class
			// updates it afterwards.
			site.Reference.Name = dataSource.TermbaseManagementObject.Name;
            site.Reference.Icon = ImageResources.Termbase;

			// Add Sub Categories
            this.AddSettingsPage(new SettingsPageReference<GeneralSettingsPage>
							 ("TermbaseSetup_General", StringResources.TermbaseManager_TermbaseSetup_General_Title, StringResources.TermbaseManager_TermbaseSetup_General_Description, "Termbase_Settings"));
			// The pages are registered in the order written, and this one comes after General and
			// before Fields.
			this.AddSettingsPage(new SettingsPageReference<LanguagesSettingsPage>
							 ("TermbaseSetup_Languages", StringResources.TermbaseManager_TermbaseSetup_Languages_Title, StringResources.TermbaseManager_TermbaseSetup_Languages_Description, "Termbase_Settings"));
			this.AddSettingsPage(new SettingsPageReference<FieldsSettingsPage>
							 ("TermbaseSetup_Fields", StringResources.TermbaseManager_TermbaseSetup_Fields_Title, StringResources.TermbaseManager_TermbaseSetup_Fields_Description, "Termbase_Settings"));
            this.AddSettingsPage(new SettingsPageReference<EntryStructureSettingsPage>(
	            "TermbaseSetup_EntryStructure", StringResources.TermbaseManager_TermbaseSetup_EntryStructure_Title,
	            StringResources.TermbaseManager_TermbaseSetup_EntryStructure_Description, "Termbase_Settings"));
			// The layouts page registered here is LayoutsSettingsPage, which creates its grid only
			// when its control is first requested.
			this.AddSettingsPage(new SettingsPageReference<LayoutsSettingsPage>
							 ("TermbaseSetup_Layouts", StringResources.TermbaseManager_TermbaseSetup_Layouts_Title, StringResources.TermbaseManager_TermbaseSetup_Layouts_Description, "Termbase_Settings"));
			this.AddSettingsPage(new SettingsPageReference<FiltersSettingsPage>
							 ("TermbaseSetup_Filters", StringResources.TermbaseManager_TermbaseSetup_Filters_Title, StringResources.TermbaseManager_TermbaseSetup_Filters_Description, "Termbase_Settings"));
			this.AddSettingsPage(new SettingsPageReference<InputModelsSettingsPage>
							 ("TermbaseSetup_InputModels", StringResources.TermbaseManager_TermbaseSetup_InputModels_Title, StringResources.TermbaseManager_TermbaseSetup_InputModels_Description, "Termbase_Settings"));
			this.AddSettingsPage(new SettingsPageReference<ImportDefinitionsSettingsPage>
							 ("TermbaseSetup_ImportDefinitions", StringResources.TermbaseManager_TermbaseSetup_ImportDefinitions_Title, StringResources.TermbaseManager_TermbaseSetup_ImportDefinitions_Description, "Termbase_Settings"));
			// This is the last registration. A new setup page needs another AddSettingsPage call
			// in this method, with a first string unlike the nine used so far.
			this.AddSettingsPage(new SettingsPageReference<ExportDefinitionsSettingsPage>
							 ("TermbaseSetup_ExportDefinitions", StringResources.TermbaseManager_TermbaseSetup_ExportDefinitions_Title, StringResources.TermbaseManager_TermbaseSetup_ExportDefinitions_Description, "Termbase_Settings"));
		}
		#endregion
	}
	
}
