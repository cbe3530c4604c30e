// Stand-in for the studio platform's workflow: its batch tasks and task sequences.
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    public class Workflow : IWorkflow
    {
        private const string Prefix = "Garletor.ProjectApi.AutomaticTasks.";

        public static Workflow Default { get; } = new Workflow();

        private Workflow()
        {
            var convert = new TaskTemplate(Prefix + "Conversion", "Convert to Translatable Format", TaskFileType.Native);
            var split = new TaskTemplate(Prefix + "Split", "Split Translatable Files", TaskFileType.GarletorXliff);
            var analyze = new TaskTemplate(Prefix + "Analysis", "Analyze Files");
            var translate = new TaskTemplate(Prefix + "Translate", "Pre-translate Files");
            var translateAndAnalyze = new TaskTemplate(Prefix + "TranslateAndAnalysis", "Translate and Analyze");
            var wordCount = new TaskTemplate(Prefix + "WordCount", "Word Count");
            var finalize = new TaskTemplate(Prefix + "GenerateTargetTranslations", "Generate Target Translations");
            var retrofit = new TaskTemplate(Prefix + "Retrofit", "Retrofit");
            AutomaticTaskTemplates = new ITaskTemplate[] { convert, split, analyze, translate, translateAndAnalyze, wordCount, finalize, retrofit };
            ComplexTaskTemplates = new IComplexTaskTemplate[]
            {
                new ComplexTaskTemplate(Prefix + "Prepare", "Prepare", convert, analyze, translate),
                new ComplexTaskTemplate(Prefix + "Finalize", "Finalize", finalize)
            };
        }

        public IComplexTaskTemplate[] ComplexTaskTemplates { get; }

        public ITaskTemplate[] AutomaticTaskTemplates { get; }

        public ITaskTemplate Find(string id) =>
            AutomaticTaskTemplates.Concat(ComplexTaskTemplates).FirstOrDefault(t => t.Id == id || t.Id == Prefix + id);
    }
}
