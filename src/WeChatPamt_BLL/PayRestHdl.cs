/*
 * Reads the PamtRest entry from an XML argument string as a {name, value} pair, with a null value
 * when it is absent.
 */
using System;

namespace WeChatPamt_BLL
{
    public class PayRestHdl
    {
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        public String[,] Obt_PamtRest(String str_ArgsCont)
        {
            return cas_XmlContHdl.Obt_ArgsPair(str_ArgsCont, "PamtRest");
        }
    }
}
