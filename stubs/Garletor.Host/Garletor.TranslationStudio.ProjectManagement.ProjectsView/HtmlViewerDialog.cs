// Stand-in for the studio's HTML viewer dialog. A plain stand-in: it writes its title and document to the console.
using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public class HtmlViewerDialog
    {
        private string _document;

        public string Text { get; set; }

        public Task SetDocumentTextAsync(string html)
        {
            _document = html;
            return Task.CompletedTask;
        }

        public void ShowDialog() => Console.WriteLine(Text + ": " + _document);
    }
}
