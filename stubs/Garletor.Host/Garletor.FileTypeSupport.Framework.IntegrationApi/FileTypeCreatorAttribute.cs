// Stand-in for the studio platform's mark of a new file type creator.
using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FileTypeCreatorAttribute : Attribute
    {
    }
}
