namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>One layer of a prompt preview: its role and its text.</summary>
    public class PromptSegment
    {
        public PromptSegment(PromptRole role, string text)
        {
            Role = role;
            Text = text;
        }

        public PromptRole Role { get; }

        public string Text { get; }
    }
}
