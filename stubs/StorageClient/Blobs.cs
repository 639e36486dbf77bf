// Stand-in for Microsoft.Samples.ServiceHosting.StorageClient (not served): its blob types, with
// the members the site calls, handed on to WindowsAzure.Storage.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Microsoft.Samples.ServiceHosting.StorageClient
{
    public enum ContainerAccessControl { Private, Public }

    public class BlobStorage
    {
        private readonly CloudBlobClient client;

        private BlobStorage(StorageAccountInfo account)
        {
            client = new CloudBlobClient(account.BaseUri, new StorageCredentials(account.AccountName, account.Base64Key));
        }

        public static BlobStorage Create(StorageAccountInfo account)
        {
            return new BlobStorage(account);
        }

        public IEnumerable<BlobContainer> ListBlobContainers()
        {
            return client.ListContainers().Select(c => new BlobContainer(c)).ToList();
        }

        public BlobContainer GetBlobContainer(string containerName)
        {
            return new BlobContainer(client.GetContainerReference(containerName));
        }
    }

    public class BlobContainer
    {
        private readonly CloudBlobContainer container;

        internal BlobContainer(CloudBlobContainer container)
        {
            this.container = container;
        }

        public string ContainerName { get { return container.Name; } }

        public bool CreateContainer(NameValueCollection metadata, ContainerAccessControl accessControl)
        {
            if (metadata != null)
                foreach (string key in metadata) container.Metadata[key] = metadata[key];
            var access = accessControl == ContainerAccessControl.Public ? BlobContainerPublicAccessType.Blob : BlobContainerPublicAccessType.Off;
            return container.CreateIfNotExists(access);
        }

        public bool DeleteContainer()
        {
            return container.DeleteIfExists();
        }

        public bool CreateBlob(BlobProperties properties, BlobContents contents, bool overwrite)
        {
            CloudBlockBlob blob = container.GetBlockBlobReference(properties.Name);
            if (!overwrite && blob.Exists()) return false;
            if (properties.ContentType != null) blob.Properties.ContentType = properties.ContentType;
            if (properties.Metadata != null)
                foreach (string key in properties.Metadata) blob.Metadata[key] = properties.Metadata[key];
            blob.UploadFromStream(contents.AsStream);
            return true;
        }

        public bool DeleteBlob(string name)
        {
            return container.GetBlockBlobReference(name).DeleteIfExists();
        }

        public IEnumerable<object> ListBlobs(string prefix, bool combineCommonPrefixes)
        {
            return container.ListBlobs(prefix, !combineCommonPrefixes, BlobListingDetails.Metadata)
                .Select(item => item is CloudBlob ? (object)new BlobProperties((CloudBlob)item) : item.Uri.ToString())
                .ToList();
        }

        public BlobProperties GetBlobProperties(string name)
        {
            CloudBlob blob = container.GetBlobReference(name);
            blob.FetchAttributes();
            return new BlobProperties(blob);
        }
    }

    public class BlobProperties
    {
        public BlobProperties(string name)
        {
            Name = name;
            Metadata = new NameValueCollection();
        }

        internal BlobProperties(CloudBlob blob) : this(blob.Name)
        {
            Uri = blob.Uri;
            ContentType = blob.Properties.ContentType;
            if (blob.Properties.LastModified.HasValue) LastModifiedTime = blob.Properties.LastModified.Value.UtcDateTime;
            foreach (var pair in blob.Metadata) Metadata[pair.Key] = pair.Value;
        }

        public string Name { get; private set; }
        public Uri Uri { get; private set; }
        public string ContentType { get; set; }
        public DateTime LastModifiedTime { get; private set; }
        public NameValueCollection Metadata { get; set; }
    }

    public class BlobContents
    {
        public BlobContents(Stream stream)
        {
            AsStream = stream;
        }

        public BlobContents(byte[] value) : this(new MemoryStream(value))
        {
        }

        public Stream AsStream { get; private set; }
    }
}
