// Stand-in for the studio platform's report format (name and save-dialog filter).
namespace Garletor.ProjectApi
{
    public class ReportFormat
    {
        public ReportFormat(string name, string fileFilter)
        {
            Name = name;
            FileFilter = fileFilter;
        }

        public string Name { get; }

        public string FileFilter { get; }
    }
}
