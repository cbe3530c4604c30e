// Stand-in for the studio platform's attribute that marks a file type creator.
using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FileTypeCreatorAttribute : Attribute
    {
    }
}
