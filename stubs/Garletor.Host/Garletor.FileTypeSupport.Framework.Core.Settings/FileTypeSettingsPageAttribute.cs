// Stand-in for the studio platform's attribute that marks a file type settings page.
using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FileTypeSettingsPageAttribute : Attribute
    {
    }
}
