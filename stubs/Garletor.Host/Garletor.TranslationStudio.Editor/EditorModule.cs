// Stand-in for the studio's editor module: registers the editor service and the file openers.
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor
{
    public class EditorModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<IEditorService, EditorService>(Lifestyle.Singleton);
            container.Register<IOpenFileExecuterFactory, OpenFileExecuterFactory>(Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
