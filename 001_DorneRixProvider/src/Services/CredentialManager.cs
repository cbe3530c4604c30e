/*
 * Keeps one API key per service address in the Windows credential store, keyed by the address's
 * string form; updates delete any old entry before saving.
 */
using DorneRix.Provider.API.Models;
using DorneRix.Provider.WindowsCredentialStore;
using System;

namespace DorneRix.Provider.Services
{
    public class CredentialManager
    {

        private static readonly Lazy<CredentialManager> _instance = new Lazy<CredentialManager>(() => new CredentialManager());
        public static CredentialManager Instance => _instance.Value;

        public void GetAndAssignCredentials(ModelConnection modelConnection, Uri uri)
        {
            if (modelConnection == null)
            {
                return;
            }
            var key = CredentialStore.Load(uri.ToString());

            // A missing or empty stored value leaves the connection's current ApiKey as it was, so
            // a read never blanks an existing key.
            if (!string.IsNullOrEmpty(key))
            {
                modelConnection.ApiKey = key;
            }
        }

        public void UpdateCredentials(Uri uri, string apiKey)
        {
            var webApp = uri.ToString();
            CredentialStore.Delete(webApp);
            CredentialStore.Save(webApp, apiKey);
        }
    }
}
