using System.Collections.Generic;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
	/// <summary>
	/// State shared by the settings pages of one termbase while its dialog is open.
	/// </summary>
	public interface ITermbaseSetupContext
	{
		/// <summary>
		/// Gets the <see cref="Api.ITermbaseManagementObject"/> being edited in the settings UI.
		/// </summary>
		Api.ITermbaseManagementObject TermbaseManagementObject { get; }

		/// <summary>
		/// Gets or sets a value indicating whether the termbase languages and fields are read-only.
		/// </summary>
		bool ReadOnly { get; set; }

		/// <summary>
		/// Gets or sets the list of new descriptive fields to add to the current termbase definition.
		/// </summary>
		List<Terminology.FileTermbase.FileTermbaseWizard.Data.DescriptiveField> NewFields { get; set; }

		/// <summary>
		/// Gets or sets the list of new termbase languages to add to the current termbase definition.
		/// </summary>
		List<Terminology.FileTermbase.FileTermbaseWizard.Data.TermbaseLanguage> NewLanguages { get; set; }
	}
}
