// Stand-in for the studio platform's action service: pairs each registered action with its metadata (by ActionType)
// and initialises it the first time the actions are asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
    public class ActionService : IActionService
    {
        private readonly Lazy<IList<IAction>> _actions;

        public ActionService(IEnumerable<IAction> actions, IEnumerable<IActionMetaData> metaData)
        {
            _actions = new Lazy<IList<IAction>>(() => Initialize(actions, metaData));
        }

        public IEnumerable<IAction> Actions => _actions.Value;

        private static IList<IAction> Initialize(IEnumerable<IAction> actions, IEnumerable<IActionMetaData> metaData)
        {
            var infos = metaData.ToList();
            var initialized = new List<IAction>();
            foreach (var action in actions)
            {
                var info = infos.FirstOrDefault(i => i.ActionType == action.GetType());
                if (info == null)
                {
                    continue;
                }
                (action as AbstractAction)?.Initialize(info);
                initialized.Add(action);
            }
            return initialized;
        }
    }
}
