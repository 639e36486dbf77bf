// Stand-in for Microsoft.Samples.ServiceHosting.StorageClient (not served): the account and
// endpoint that the site's Web.config names.
using System;
using System.Configuration;

namespace Microsoft.Samples.ServiceHosting.StorageClient
{
    public class StorageAccountInfo
    {
        public Uri BaseUri { get; private set; }
        public string AccountName { get; private set; }
        public string Base64Key { get; private set; }

        public StorageAccountInfo(Uri baseUri, string accountName, string base64Key)
        {
            BaseUri = baseUri;
            AccountName = accountName;
            Base64Key = base64Key;
        }

        public static StorageAccountInfo GetDefaultBlobStorageAccountFromConfiguration()
        {
            return FromConfiguration("BlobStorageEndpoint");
        }

        public static StorageAccountInfo GetDefaultTableStorageAccountFromConfiguration()
        {
            return FromConfiguration("TableStorageEndpoint");
        }

        private static StorageAccountInfo FromConfiguration(string endpointSetting)
        {
            var settings = ConfigurationManager.AppSettings;
            string name = settings["AccountName"];
            // The account name is always added as a path segment, while the sample library also
            // reads UsePathStyleUris and can put the name in the host.
            return new StorageAccountInfo(new Uri(settings[endpointSetting].TrimEnd('/') + "/" + name), name, settings["AccountSharedKey"]);
        }
    }
}
