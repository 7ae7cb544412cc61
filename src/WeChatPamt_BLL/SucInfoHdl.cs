/*
 * Sets the success image's URL, and shows the image only when a URL is set.
 */
using System;
using System.Web.UI.WebControls;

namespace WeChatPamt_BLL
{
    public class SucInfoHdl
    {
        public void Lod_ScesImge(Image img_PrntPamtRest, String str_ImgeUrl)
        {
            img_PrntPamtRest.ImageUrl = str_ImgeUrl;
        }

        public void Prn_ScesInfoOrNot(Image img_PrntPamtRest)
        {
            img_PrntPamtRest.Visible = !String.IsNullOrEmpty(img_PrntPamtRest.ImageUrl);
        }
    }
}
