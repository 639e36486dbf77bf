/*
 * Admin page with two actions. A radio list picks whether the typed container name is created or
 * deleted, or whether all containers are listed, and a second button lists the blobs in the images
 * container. Both handlers are wired in Page_Load so that postback clicks reach them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Samples.ServiceHosting.StorageClient;


namespace MediaTube_WebRole
{
    public partial class admin_corner : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            btn_container.Click += new EventHandler(btn_container_Click);
            btn_blobs.Click += new EventHandler(btn_blobs_Click);
        }

        private void btn_blobs_Click(object sender, EventArgs e)
        {
            // Like Container, this builds a fresh client from configuration on each click.
            BlobStorage blobStorage = BlobStorage.Create(StorageAccountInfo.GetDefaultBlobStorageAccountFromConfiguration());
            BlobContainer blobContainer = blobStorage.GetBlobContainer("images");
            this.grid_blobs.DataSource = blobContainer.ListBlobs(string.Empty, false);
            this.grid_blobs.DataBind();
        }

        private void btn_container_Click(object sender, EventArgs e)
        {
            Container c = new Container();
            // Index 0 creates the container as public, 1 deletes it and 2 lists all containers;
            // with nothing selected the index is -1 and no branch runs.
            if (radio_options.SelectedIndex == 0)
            {
                c.CreateContainer(txt_container.Text, true);
            }
            if (radio_options.SelectedIndex == 1)
            {
                c.DeleteContainer(txt_container.Text);
            }
            if (radio_options.SelectedIndex == 2)
            {
                grid_container.DataSource = c.ListContainers();
                grid_container.DataBind();
            }            

        }
    }
   
  
}
