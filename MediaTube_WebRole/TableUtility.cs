/*
 * Counts the comments stored for one media URL by querying the comments table for an exact
 * ImageURL match, and returns the count as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MediaTube_WebRole
{
    public class TableUtility
    {
        public string TotalCommentOnImage(string urlImage)
        {          
            CommentsTableConf conf = new CommentsTableConf();
            var query = from c in conf.commentsTables
                        where c.ImageURL.Equals(urlImage)
                        select c;
            // Every match is fetched and counted in memory; for example, three matching rows yield
            // "3".
            List<CommentsTable> comment = query.ToList();
            int totalComment = comment.Count;
            return totalComment.ToString();
        }
    }
}
