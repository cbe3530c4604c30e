// Stand-in for the XML filter's file serializer: a file's content as the text kept in settings (Base64).
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public static class FileSerializer
    {
        public static string SerializeFile(string fileName) => Convert.ToBase64String(File.ReadAllBytes(fileName));
    }
}
