// Stand-in for the studio's built-in TellMe provider module: registers the built-in providers (one, whose actions
// are the studio's registered actions) and the JSON writer of the discovered data.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DI;
using Garletor.Platform.Interfaces.DI;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider
{
    public class TellMeProviderModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<IList<ITellMeProvider>>(() => new List<ITellMeProvider> { new StudioActionsTellMeProvider(container.GetInstance<IActionService>()) });
            ((SimpleInjectorContainerWrapper)container).RegisterGeneric(typeof(IJsonWriter<>), typeof(JsonWriter<>));
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }

        private class StudioActionsTellMeProvider : ITellMeProvider
        {
            private readonly IActionService _actionService;

            public StudioActionsTellMeProvider(IActionService actionService)
            {
                _actionService = actionService;
            }

            public string Name => "Studio";

            public AbstractTellMeAction[] ProviderActions => _actionService.Actions
                .Where(action => !string.IsNullOrEmpty(action.Name))
                .Select(action => (AbstractTellMeAction)new StudioTellMeAction(action))
                .ToArray();
        }

        private class StudioTellMeAction : AbstractTellMeAction
        {
            private readonly IAction _action;

            public StudioTellMeAction(IAction action)
            {
                _action = action;
                Name = action.Name;
                Keywords = new[] { action.Name.ToLowerInvariant() };
            }

            public override string Category => _action.Category;

            public override Icon Icon => _action.Icon;

            public override bool IsAvailable => _action.Enabled;

            public override void Execute() => _action.Execute();
        }
    }
}
