namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>A credential value a provider asks for (its slot name, label and whether it is secret).</summary>
    public class AuthCredentialField
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public bool IsSecret { get; set; }

        public bool IsRequired { get; set; }
    }
}
