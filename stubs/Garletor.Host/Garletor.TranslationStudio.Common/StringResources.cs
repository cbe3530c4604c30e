// Stand-in for the studio's common UI strings used by the manager view (the captions of the statistics tables).
namespace Garletor.TranslationStudio.Common
{
    public static class StringResources
    {
        public static string AnalysisStatisticsTableControl_Locked => "Locked";
        public static string AnalysisStatisticsTableControl_PerfectMatch => "Perfect Match";
        public static string AnalysisStatisticsTableControl_Repetitions => "Repetitions";
        public static string AnalysisStatisticsTableControl_ContextMatch => "Context Match";
        public static string AnalysisStatisticsTableControl_Exact => "100%";
        public static string AnalysisStatisticsTableControl_New => "New";
        public static string AnalysisStatisticsTableControl_Total => "Total";
    }
}
