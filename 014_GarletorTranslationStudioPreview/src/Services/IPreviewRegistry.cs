/*
 * Public contract for building a preview controller from a string id, plus an initialization step.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
    public interface IPreviewRegistry
    {
		IAbstractPreviewController BuildPreview(string id);
		void Initialize();
	}
}
