// Stand-in for the studio platform's formatting group: the formatting items applied together.
using System.Collections.ObjectModel;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    public class FormattingGroup : Collection<IFormattingItem>
    {
    }
}
