/*
 * Contract for a table that maps string keys to the factories that build preview controllers.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Preview.UI.ControllerFactories;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
	internal interface IPreviewMapper
	{
		Dictionary<string, IPreviewControllerFactory> GetMapping();
	}
}
