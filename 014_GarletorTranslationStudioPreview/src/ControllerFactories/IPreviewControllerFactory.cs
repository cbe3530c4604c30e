/*
 * Shared contract for building preview controllers without naming their concrete types.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Preview.UI.ControllerFactories
{
    internal interface IPreviewControllerFactory
    {
		IAbstractPreviewController Create();
	}
}
