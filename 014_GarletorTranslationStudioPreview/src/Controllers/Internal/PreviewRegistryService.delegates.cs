/*
 * Callback signature reporting which paragraph unit and segment became selected.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
	public delegate void SelectedSegmentChangedHandler(string paragraphUnitId, string segmentId);
    
}
