// Stand-in for the studio platform's command bar action: a command the studio can run, named by its metadata.
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
    public interface IAction
    {
        string Id { get; }

        string Name { get; }

        string Description { get; }

        string Category { get; }

        Icon Icon { get; }

        bool Enabled { get; }

        void Execute();
    }
}
