/*
 * Wraps blob-container management for the admin page. Each method builds its own BlobStorage
 * client from the default account in configuration, so the calls share no state and can run in any
 * order.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Microsoft.Samples.ServiceHosting.StorageClient;

namespace MediaTube_WebRole
{
    public class Container
    {
        public void CreateContainer(string containerName,bool isPublic)
        {
            BlobStorage blobStorage = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());
            // The flag chooses between public and private access; admin_corner only ever passes
            // true.
            ContainerAccessControl ctrl = isPublic ? ContainerAccessControl.Public : ContainerAccessControl.Private;
            blobStorage.GetBlobContainer(containerName).CreateContainer(null, ctrl);
        }
        
        public IEnumerable<BlobContainer> ListContainers()
        {
            BlobStorage blobStorage = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());
            return blobStorage.ListBlobContainers();
        }

        public void DeleteContainer(string containerName)
        {
            BlobStorage blobStorage = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());
            blobStorage.GetBlobContainer(containerName).DeleteContainer();            
        }
    }
}
