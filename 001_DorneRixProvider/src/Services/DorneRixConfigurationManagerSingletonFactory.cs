/*
 * Lazily creates the one shared configuration manager on first access, wiring file storage, path
 * info and a default factory backed by an embedded resource reader.
 */
using DorneRix.Provider.Interfaces;

namespace DorneRix.Provider.Services
{
    public static class DorneRixConfigurationManagerSingletonFactory
    {
        private static IConfigurationManager _instance;
        public static IConfigurationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    var fileStorage = new FileStorageService();
                    var resourceReader = new EmbeddedResourceReader();
                    var defaultFactory = new DefaultConfigurationFactory(resourceReader);

                    var configManager = new DorneRixConfigurationManager(
                        new Provider.Model.PathInfo(),
                        fileStorage,
                        defaultFactory);

                    configManager.Load();

                    // Assigned only after Load returns, so an exception from Load leaves the field
                    // null and the next access tries again.
                    _instance = configManager;
                }
                return _instance;
            }
        }
    }
}
