// Stand-in for the studio platform's page of the new file type wizard: id, title, description, help topic and the
// control it shows.
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class FileTypeCreatorWizardPage
    {
        public FileTypeCreatorWizardPage(string id, string name, string description, string helpTopic, Control control)
        {
            Id = id;
            Name = name;
            Description = description;
            HelpTopic = helpTopic;
            Control = control;
        }

        public string Id { get; }

        public string Name { get; }

        public string Description { get; }

        public string HelpTopic { get; }

        public Control Control { get; }
    }
}
