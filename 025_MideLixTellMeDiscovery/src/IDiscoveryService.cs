/*
 * Declares the discovery operations that gather actions, options and project settings as
 * TellMeActionData lists.
 */
using System.Collections.Generic;

namespace MideLix.TellMe.Discovery
{
    internal interface IDiscoveryService
    {
        bool IsProjectSelected();

        IList<TellMeActionData> DiscoverActions();

        IList<TellMeActionData> DiscoverOptions();

        IList<TellMeActionData> DiscoverProjectSettings();
    }
}
