namespace Garletor.TranslationStudio.TermbaseManager.Repository
{
    /// <summary>
    /// Provides methods to create instances of <see cref="ITermbaseRepository"/>.
    /// </summary>
    internal class TermbaseRepositoryFactory : ITermbaseRepositoryFactory
    {
        /// <summary>
        /// Opens and initializes a new instance of the <see cref="TermbaseRepository"/> class.
        /// </summary>
        /// <returns>An instance of <see cref="ITermbaseRepository"/>.</returns>
        public ITermbaseRepository OpenTermbaseRepository()
        {
            var repository = new TermbaseRepository();
            // Loads from disk here; the caller gets a populated list.
            repository.Load();
            return repository;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TermbaseRepository"/> class.
        /// </summary>
        /// <returns>An instance of <see cref="ITermbaseRepository"/>.</returns>
        public ITermbaseRepository CreateTermbaseRepository()
        {
            // Returns an empty repository without loading, used as the fallback when opening
            // fails; its first save overwrites the stored file.
            return new TermbaseRepository();
        }
    }
}
