/*
 * Marked with the FileTypeCreator attribute, this creator for regular-expression file types
 * reports a localizable description taken from a resource path. It returns a new
 * TemplateRegExFilterComponentBuilder on each read of TemplateComponentBuilder and offers no
 * wizard pages.
 */
using System.Collections.Generic;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	[FileTypeCreator]
	public class RegExFileTypeCreator : FileTypeCreator
	{
		public override Garletor.Core.Globalization.LocalizableString Description
		{
			get { return new LocalizableString(
				"assembly://Garletor.FileTypeSupport.Native.RegEx_1_1/Garletor.FileTypeSupport.Native.RegEx.StringResources/FileTypeCreator_FileTypeName");
			}
		}

		public override IFileTypeComponentBuilder TemplateComponentBuilder
		{
			get { return new TemplateRegExFilterComponentBuilder(); }
		}

		public override IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle)
		{
			// An empty array, so no creation pages are offered for any settings bundle.
			FileTypeCreatorWizardPage[] pages = new FileTypeCreatorWizardPage[0];
			return pages;
		}
	}
}
