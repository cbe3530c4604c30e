/*
 * Adds nothing to the general provider; it only gives local projects their own type.
 */
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI
{
    public class LocalProjectDetailsProvider : GeneralProjectDetailsProvider
    {
    }
}
