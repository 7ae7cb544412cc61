using System;

using Senparc.Weixin.MP.TenPayLibV3;
using WeChatPamt_BLL;
using WeChatPamt_DAL;

namespace WeChatPamt_PSL
{
    public partial class AsyncNotifyReceiver : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
