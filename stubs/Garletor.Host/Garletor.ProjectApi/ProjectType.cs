// Stand-in for the studio platform's project kinds.
namespace Garletor.ProjectApi
{
    public enum ProjectType
    {
        Local,
        UserProject,
        LanguageCloudProject,
        PackageOnlyServerProject,
        LocalPackageOnlyProject,
        LanguageServerProject,
        GarletorPhraseTmProject,
        GarletorPhraseDocument,
        EmbeddedContentCloudProject,
        Out,
        Return,
        Template,
        Translation,
        BatchTask,
        ProjectTemplate,
        PublicationTemplate,
        ProjectTemplateFolder,
        PublicationTemplateFolder,
        SmartTemplate,
        GlobalSight,
        TmsCloud,
        DdpServer,
        RsuiteServer,
        ThirdParty,
        CloudProject,
        Server
    }
}
