// Stand-in for the studio platform's TellMe provider API: the base of the actions that providers offer.
using System.Drawing;

namespace Garletor.TellMe.ProviderApi
{
    public abstract class AbstractTellMeAction : ITellMeAction
    {
        public string Name { get; set; }

        public string[] Keywords { get; set; } = new string[0];

        public abstract string Category { get; }

        public virtual Icon Icon => null;

        public abstract bool IsAvailable { get; }

        public abstract void Execute();
    }
}
