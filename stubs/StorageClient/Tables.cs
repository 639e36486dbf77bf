// Stand-in for Microsoft.Samples.ServiceHosting.StorageClient (not served): the table entity and
// the data service context, built on the framework's own DataServiceContext.
using System;
using System.Data.Services.Client;
using System.Data.Services.Common;

namespace Microsoft.Samples.ServiceHosting.StorageClient
{
    [DataServiceKey("PartitionKey", "RowKey")]
    public abstract class TableStorageEntity
    {
        protected TableStorageEntity(string partitionKey, string rowKey)
        {
            PartitionKey = partitionKey;
            RowKey = rowKey;
        }

        protected TableStorageEntity()
        {
        }

        public string PartitionKey { get; set; }
        public string RowKey { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class TableStorageDataServiceContext : DataServiceContext
    {
        public TableStorageDataServiceContext(StorageAccountInfo account) : base(account.BaseUri)
        {
            IgnoreMissingProperties = true;
        }
    }
}
