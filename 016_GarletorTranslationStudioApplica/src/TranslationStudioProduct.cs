/*
 * Defines the product's plugin policy. RequiredPlugins names the plugins the product depends on:
 * licensing providers, file type filters and native file types, studio components, packaging
 * convertors, translation providers and verifiers. AllowThirdPartyPlugins is set to true.
 * TranslationStudioProductPluginStateHandler uses RequiredPlugins to stop any listed plugin from
 * being disabled.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.Application
{
	internal class TranslationStudioProduct : IProduct
	{
		#region Implementation of IProduct
		/// <summary>
		/// Each get builds and returns a new array, so changes a caller makes to the result do not
		/// affect later reads, and every call allocates the whole list again.
		/// </summary>
		public PluginId[] RequiredPlugins
		{
			get
			{
				// Entries are compared with plugin ids through PluginId.Equals, so each string
				// must match the plugin's id exactly as PluginId compares it. An id added here
				// makes that plugin impossible to disable. A removed or misspelled id never
				// matches, so that plugin becomes disableable. The order of entries does not
				// matter, because lookups search the whole array and a duplicate changes nothing.
				var result = new[]
				{
					new PluginId("Garletor.BestMatchService.TranslationProvider"),
					new PluginId("Garletor.Common.Licensing.Provider.SafeNetEMS"),
					new PluginId("Garletor.Common.Licensing.Provider.SafeNetRMS"),
					new PluginId("Garletor.Desktop.IntegrationApi"),
					new PluginId("Garletor.FileTypeSupport.Bilingual.GarletorXliff"),
					new PluginId("Garletor.FileTypeSupport.Filters.BilingualExcel"),
					new PluginId("Garletor.FileTypeSupport.Filters.Doc"),
					new PluginId("Garletor.FileTypeSupport.Filters.GenericDelimited"),
					new PluginId("Garletor.FileTypeSupport.Filters.Html"),
					new PluginId("Garletor.FileTypeSupport.Filters.Icml"),
					new PluginId("Garletor.FileTypeSupport.Filters.Idml"),
					new PluginId("Garletor.FileTypeSupport.Filters.Inx"),
					new PluginId("Garletor.FileTypeSupport.Filters.JavaResource"),
					new PluginId("Garletor.FileTypeSupport.Filters.Json"),
					new PluginId("Garletor.FileTypeSupport.Filters.MicrosoftOffice_2"),
					new PluginId("Garletor.FileTypeSupport.Filters.Odf"),
					new PluginId("Garletor.FileTypeSupport.Filters.PO"),
					new PluginId("Garletor.FileTypeSupport.Filters.Ppt"),
					new PluginId("Garletor.FileTypeSupport.Filters.QuarkXPress"),
					new PluginId("Garletor.FileTypeSupport.Filters.Visio"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xliff"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xliff.MXliff"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xliff.MemoQ"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xliff2"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xls"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.AuthorIt"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Dita"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.MadCap"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.DocBook"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Its"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Resx"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Template"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.AemSites"),
					new PluginId("Garletor.FileTypeSupport.Filters.Xml_2.Xhtml"),
					new PluginId("Garletor.FileTypeSupport.Native.FrameMaker_2"),
					new PluginId("Garletor.FileTypeSupport.Native.PDF"),
					new PluginId("Garletor.FileTypeSupport.Native.RegEx_1_1"),
					new PluginId("Garletor.FileTypeSupport.Native.RTF_2"),
					new PluginId("Garletor.FileTypeSupport.Filters.Yaml"),
					new PluginId("Garletor.FileTypeSupport.Filters.Markdown"),
					new PluginId("Garletor.FileTypeSupport.Filters.Photoshop"),
					new PluginId("Garletor.FileTypeSupport.Filters.Subtitles"),
					new PluginId("Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker"),
					new PluginId("Garletor.FileTypeSupport.Filters.Email"),
					new PluginId("Garletor.FileTypeSupport.Filters.DotNetLibraries"),
					new PluginId("Garletor.TranslationStudio.Common"),
					new PluginId("Garletor.TranslationStudio.Editor"),
					new PluginId("Garletor.TranslationStudio.Packaging.Convertors.TeamWorks"),
					new PluginId("Garletor.TranslationStudio.Packaging.Convertors.Tms"),
					new PluginId("Garletor.TranslationStudio.Packaging.Convertors.WorldServer"),
					new PluginId("Garletor.TranslationStudio.Plugins.AnyTM"),
					new PluginId("Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider"),
					new PluginId("Garletor.TranslationStudio.TranslationMemoryMigration.UI"),
					new PluginId("Garletor.TranslationStudioAutomation.IntegrationApi"),
					new PluginId("Garletor.Verification.QAChecker"),
					new PluginId("Garletor.Verification.TagVerifier"),
					new PluginId("Garletor.Verification.TermVerifier"),
				};

				// The array is not cached; the next read builds another one with the same
				// contents.
				return result;
			}
		}

		/// <summary>
		/// A constant, so unlike RequiredPlugins it involves no allocation and is the same on every
		/// read.
		/// </summary>
		public bool AllowThirdPartyPlugins => true;
		#endregion
	}
}
