// Stand-in for the studio platform's Guid extensions: the text form of an object id.
using System;

namespace Garletor.Desktop.Platform.Extensions
{
    public static class GuidExtensions
    {
        public static string ToId(this Guid id)
        {
            return id.ToString();
        }
    }
}
