// Stand-in for the XML filter's service registry: an Autofac container with its file system service and node reader
// factory; the caller may add its own registrations.
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;

namespace Garletor.FileTypeSupport.Filters.Xml.Bootstrap
{
    public static class GenericXmlBootRegistry
    {
        public static IContainer Configure(Action<ContainerBuilder> configure)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<FileSystemService>().As<IFileSystemService>().SingleInstance();
            builder.RegisterType<XmlNodeReaderFactory>().As<IXmlNodeReaderFactory>().SingleInstance();
            configure?.Invoke(builder);
            return builder.Build();
        }
    }
}
