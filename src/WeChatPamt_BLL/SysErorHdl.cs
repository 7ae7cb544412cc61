/*
 * Shows the system-error image only when its URL is set.
 */
using System;
using System.Web.UI.WebControls;

namespace WeChatPamt_BLL
{
    public class SysErorHdl
    {
        public void Prn_StemErorOrNot(Image img_PrntStemEror)
        {
            img_PrntStemEror.Visible = !String.IsNullOrEmpty(img_PrntStemEror.ImageUrl);
        }
    }
}
