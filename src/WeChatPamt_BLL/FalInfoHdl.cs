/*
 * Sets the failure image's URL, and shows the image only when a URL is set.
 */
using System;
using System.Web.UI.WebControls;

namespace WeChatPamt_BLL
{
    public class FalInfoHdl
    {
        public void Lod_FailImge(Image img_PrntPamtRest, String str_ImgeUrl)
        {
            img_PrntPamtRest.ImageUrl = str_ImgeUrl;
        }

        public void Prn_FailInfoOrNot(Image img_PrntPamtRest)
        {
            img_PrntPamtRest.Visible = !String.IsNullOrEmpty(img_PrntPamtRest.ImageUrl);
        }
    }
}
