// Stand-in for the studio platform's QuickTag command of a file type.
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IQuickTag
    {
        string CommandId { get; }

        LocalizableString CommandName { get; }

        LocalizableString Description { get; }

        IconDescriptor Icon { get; }
    }
}
