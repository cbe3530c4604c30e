// Stand-in for the studio platform's TellMe provider API: an action that a TellMe search can find and run.
using System.Drawing;

namespace Garletor.TellMe.ProviderApi
{
    public interface ITellMeAction
    {
        string Name { get; }

        string Category { get; }

        Icon Icon { get; }

        bool IsAvailable { get; }

        void Execute();
    }
}
