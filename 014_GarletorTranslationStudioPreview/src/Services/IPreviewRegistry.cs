using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Preview.UI.Services
{
    public interface IPreviewRegistry
    {
		/// <summary>
		/// Builds a new preview controller for the given id.
		/// </summary>
		IAbstractPreviewController BuildPreview(string id);
		void Initialize();
	}
}
