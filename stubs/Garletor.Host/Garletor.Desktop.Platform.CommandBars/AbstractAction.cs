// Stand-in for the studio platform's command bar action base: the action service names it from its metadata and initialises it once.
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
    public abstract class AbstractAction : IAction
    {
        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public string Category { get; private set; }

        public Icon Icon { get; private set; }

        public bool Enabled { get; set; } = true;

        public Color FontColor { get; set; }

        public Color BackgroundColor { get; set; }

        public Color HoverBackgroundColor { get; set; }

        internal void Initialize(IActionMetaData metaData)
        {
            Id = metaData.Id;
            Name = metaData.Text;
            Description = metaData.TooltipText;
            Category = metaData.Category;
            Icon = metaData.Icon;
            OnInit();
        }

        protected virtual void OnInit()
        {
        }

        public abstract void Execute();
    }
}
