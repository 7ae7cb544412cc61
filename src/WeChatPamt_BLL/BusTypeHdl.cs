/*
 * Maps a page title to a business type code, or reads that code back from an XML argument string.
 */
using System;

namespace WeChatPamt_BLL
{
    public class BusTypeHdl
    {
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        //页面标题对应业务类型
        public String[,] Get_BussType(String str_PageTitl)
        {
            // Any other title gives a null value.
            return new String[1, 2] { { "BussType", str_PageTitl == "流量充值" ? "FlowRchg" : null } };
        }

        public String[,] Obt_BussType(String str_ArgsCont)
        {
            return cas_XmlContHdl.Obt_ArgsPair(str_ArgsCont, "BussType");
        }
    }
}
