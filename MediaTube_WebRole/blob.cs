/*
 * Wraps blob storage behind per-container helpers that upload, delete, list and search blobs. Each
 * method reads the account from configuration and looks up its container by name, so no state is
 * shared between calls. Uploads tag a blob with an About metadata value, and genImageandThumnail
 * stores each image twice: the full picture under fileName plus a generated id, and a 100 by 100
 * JPEG under that name plus "small". The search and listing methods depend on that scheme,
 * matching on the first metadata value or picking thumbnails by a URI ending in "small".
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Samples.ServiceHosting.StorageClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MediaTube_WebRole
{
    public class blob
    {
        /// <summary>
        /// Uploads the stream under mediaName with the given content type and a single About
        /// metadata entry, which the searches later read back as the first metadata value; a blob
        /// of the same name is replaced.
        /// </summary>
        public void CreateBlob(string containerName, Stream mediaStream, string mediaName, string contentType, string metadataAbout)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            BlobProperties properties = new BlobProperties(mediaName);
            properties.Metadata = new NameValueCollection { { "About", metadataAbout } };
            properties.ContentType = contentType;

            // upload blob
            BlobContents contents = new BlobContents(mediaStream);

            // true for overwrite
            container.CreateBlob(properties, contents, true);
        }

        /// <summary>
        /// Same upload as the stream overload, for content already held in a byte array;
        /// genImageandThumnail uses it for the thumbnail bytes.
        /// </summary>
        public void CreateBlob(string containerName, byte[] mediaStream, string mediaName, string contentType, string metadataAbout)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            BlobProperties properties = new BlobProperties(mediaName);
            properties.Metadata = new NameValueCollection { { "About", metadataAbout } };
            properties.ContentType = contentType;

            // upload blob
            BlobContents contents = new BlobContents(mediaStream);

            // true for overwrite
            container.CreateBlob(properties, contents, true);
        }

        public void DeleteBlob(string containerName, string blobName)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            container.DeleteBlob(blobName);

        }

        /// <summary>
        /// Returns the raw listing with an empty prefix; the items are plain objects, and the other
        /// methods here keep only those that are BlobProperties.
        /// </summary>
        public IEnumerable<object> ListBlobs(string containerName)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);
            return container.ListBlobs(String.Empty, false);
        }

        public string blobProperties(string containerName, string blobFilename)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            // Properties are fetched only to read the blob's address; genImageandThumnail calls
            // this after its upload, so the blob exists by then.
            BlobProperties properties = container.GetBlobProperties(blobFilename);
            return properties.Uri.ToString();

        }

        /// <summary>
        /// Maps blob name to URI for each blob whose first metadata value starts with the same two
        /// characters as searchString, ignoring case: a search for "Beach" matches a blob tagged
        /// "beta", since "Be" and "be" compare equal.
        /// </summary>
        public Dictionary<string, string> blobSearch(string containerName, string searchString, string smallorlarge)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            Dictionary<string, string> imgList = new Dictionary<string, string>();

            IEnumerable<object> blobs = container.ListBlobs(String.Empty, false);
            foreach (object blob in blobs)
            {
                BlobProperties info = blob as BlobProperties;
                if (info != null)
                {
                    // The listing entry supplies name and URI, but the metadata needs this
                    // separate properties request, one request per blob.
                    BlobProperties properties = container.GetBlobProperties(info.Name);

                    NameValueCollection metadata = properties.Metadata;
                    string searchStart = "";
                    string tagStart = "";
                    try
                    {
                        // A null or one-character search, a blob with no metadata, or a tag
                        // shorter than two characters makes one of these lines throw, and the
                        // catch skips that blob, so a one-letter or missing search returns an
                        // empty dictionary.
                        searchStart = searchString.Substring(0, 2);
                        tagStart = metadata[0].Substring(0, 2);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    
                    if (string.Compare(searchStart, tagStart, true) == 0)
                    {
                        // With "large" every match is kept, full image and thumbnail alike, since
                        // genImageandThumnail gives both the same About value; any other value
                        // keeps only URIs ending in "small".
                        if (smallorlarge == "large")
                        {
                            imgList[info.Name] = info.Uri.ToString();
                        }
                        else
                        {
                            if (info.Uri.ToString().EndsWith("small")) imgList[info.Name] = info.Uri.ToString();
                        }
                    }
                }
            }
            return imgList;
        }

        /// <summary>
        /// Lists names that start with searchString, compared case-sensitively under the current
        /// culture; an empty search returns every name, and a null one throws from StartsWith,
        /// which nothing here catches.
        /// </summary>
        public List<string> blobSearchReturnName(string containerName, string searchString)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            List<string> OptionsList = new List<string>();

            IEnumerable<object> blobs = container.ListBlobs(String.Empty, false);
            foreach (object blob in blobs)
            {
                BlobProperties info = blob as BlobProperties;
                if (info != null)
                {
                    BlobProperties properties = container.GetBlobProperties(info.Name);

                    if (properties.Name.StartsWith(searchString))
                    {
                        OptionsList.Add(properties.Name);

                    }
              
                }
            }
            return OptionsList;
        }      

        /// <summary>
        /// Uses the same two-character, case-insensitive tag match and skipping as blobSearch but
        /// without the thumbnail filter, so it returns what blobSearch returns for "large".
        /// </summary>
        public Dictionary<string, string> blobSearchVideos(string containerName, string searchString)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            Dictionary<string, string> imgList = new Dictionary<string, string>();

            IEnumerable<object> blobs = container.ListBlobs(String.Empty, false);
            foreach (object blob in blobs)
            {
                BlobProperties info = blob as BlobProperties;
                if (info != null)
                {
                    BlobProperties properties = container.GetBlobProperties(info.Name);

                    NameValueCollection metadata = properties.Metadata;
                    string searchStart = "";
                    string tagStart = "";
                    try
                    {
                        searchStart = searchString.Substring(0, 2);
                        tagStart = metadata[0].Substring(0, 2);
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    if (string.Compare(searchStart, tagStart, true) == 0)
                    {
                        imgList[info.Name] = info.Uri.ToString();
                    }
                }
            }
            return imgList;
        }
   

        /// <summary>
        /// Collects the first metadata value of each blob, one properties request per blob; a blob
        /// with no metadata makes metadata[0] throw, and nothing here catches it.
        /// </summary>
        public List<string> getBlobs(string containerName)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            List<string> OptionsList = new List<string>();

            IEnumerable<object> blobs = container.ListBlobs(String.Empty, false);
            foreach (object blob in blobs)
            {
                BlobProperties info = blob as BlobProperties;
                if (info != null)
                {
                    BlobProperties properties = container.GetBlobProperties(info.Name);
                    NameValueCollection metadata = properties.Metadata;
                    OptionsList.Add(metadata[0]);

                }
            }
            return OptionsList;
        }

        /// <summary>
        /// Each URI comes straight from the listing, with no further request per blob.
        /// </summary>
        public List<string> getBlobsURL(string containerName)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            List<string> OptionsList = new List<string>();

            IEnumerable<object> blobs = container.ListBlobs(String.Empty, false);
            foreach (object blob in blobs)
            {
                BlobProperties info = blob as BlobProperties;
                if (info != null)
                {
                    OptionsList.Add(info.Uri.ToString());

                }
            }
            return OptionsList;
        }

        /// <summary>
        /// Each name comes straight from the listing, in listing order.
        /// </summary>
        public List<string> getBlobsName(string containerName)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            List<string> OptionsList = new List<string>();

            IEnumerable<object> blobs = container.ListBlobs(String.Empty, false);
            foreach (object blob in blobs)
            {
                BlobProperties info = blob as BlobProperties;
                if (info != null)
                {
                    OptionsList.Add(info.Name);
                }
            }
            return OptionsList;
        }

        /// <summary>
        /// Returns up to ten blobs, newest LastModifiedTime first, as name to URI. When search is
        /// "videos" every blob counts; any other value keeps only URIs ending in "small", so a
        /// container with 15 thumbnails yields the 10 most recently modified. StringDictionary keys
        /// ignore case, so two names differing only in case make Add throw.
        /// </summary>
        public StringDictionary getLatestTenItemsBlobs(string containerName, String search)
        {
            // Retrieve storage account from connection-string.
            BlobStorage storageAccount = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());

            // retrieve container
            BlobContainer container = storageAccount.GetBlobContainer(containerName);

            StringDictionary OptionsList = new StringDictionary();
            //Have to use thumbnail ones here
            var blobs = (from p in container.ListBlobs(String.Empty, false).OfType<BlobProperties>()
                            where search == "videos" || p.Uri.ToString().EndsWith("small")
                            orderby p.LastModifiedTime descending
                            select p).Take(10);
            foreach (BlobProperties info in blobs)
            {
                OptionsList.Add(info.Name, info.Uri.ToString());
            }
            return OptionsList;
        }

        /// <summary>
        /// Reads the first 8 of a new GUID's 16 bytes as a 64-bit number; the value can be
        /// negative, so a name built from it may contain a minus sign before the digits.
        /// </summary>
        public long GenerateId()
        {
            // get 8 bytes.
            byte[] buffer = System.Guid.NewGuid().ToByteArray();

            return BitConverter.ToInt64(buffer, 0);
        }

        /// <summary>
        /// Uploads the image under fileName plus a generated id, then a 100 by 100 JPEG thumbnail
        /// under that name plus "small", both tagged About = fileName, and returns
        /// picture_uploaded.aspx with the full image's address in picUrl. The stream must be
        /// seekable, since it is rewound for decoding after the first upload.
        /// </summary>
        public string genImageandThumnail(String fileName, System.IO.Stream imgStream)
        {  
                const string containerNameImages = "images";

                // upload a blob.
                string largeImageFileName = fileName + GenerateId();

                // The full image is stored as image/jpeg whatever format was uploaded.
                CreateBlob(containerNameImages, imgStream, largeImageFileName, "image/jpeg", fileName);

                // create small thumbnail version
                imgStream.Position = 0; //the upload read the stream to its end
                System.Drawing.Bitmap original = new System.Drawing.Bitmap(imgStream);

                // GetThumbnailImage scales to exactly 100 by 100, so a non-square picture is
                // stretched rather than kept at its aspect ratio.
                System.Drawing.Bitmap image = (Bitmap)original.GetThumbnailImage(100, 100, null, IntPtr.Zero); //a system thing
                original.Dispose();

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                image.Save(ms, ImageFormat.Jpeg); //save the thumbnail to an in memory stream
                image.Dispose();
                // The thumbnail bytes are copied out of the memory stream so they can go to the
                // byte-array CreateBlob overload.
                byte[] smallImageStream = new byte[ms.Length];
                ms.Position = 0; //return the stream back to the beggining for reading
                ms.Read(smallImageStream, 0, (int)ms.Length);

                // The full image's address is read back from storage and URL-encoded so it travels
                // as one query-string value.
                string largePath = blobProperties(containerNameImages, largeImageFileName);
                string redirectUrl = "picture_uploaded.aspx?picUrl=" + System.Web.HttpUtility.UrlEncode(largePath);

                //Make a unique thumbnail name too and create it
                string thumbnailImageFileName = largeImageFileName + "small";
                // The "small" suffix ends the thumbnail's URI, which is how blobSearch and
                // getLatestTenItemsBlobs tell thumbnails apart.
                CreateBlob(containerNameImages, smallImageStream, thumbnailImageFileName, "image/jpeg", fileName);
                return redirectUrl;
        }
    }
}
