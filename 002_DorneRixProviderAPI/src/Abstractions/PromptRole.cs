namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>The layer of a composed prompt a preview segment shows.</summary>
    public enum PromptRole
    {
        Header,
        Persona,
        Guideline,
        UserGuidelines,
        OutputContract,
        Lead,
        Context,
        Source,
        Translation,
        Terms,
        UserPrompt,
        CommentPrompt
    }
}
