/*
 * Reads the TadeType entry from an XML argument string as a {name, value} pair, with null when it
 * is absent.
 */
using System;

namespace WeChatPamt_BLL
{
    public class TadTypeHdl
    {
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        public String[,] Obt_TadeType(String str_ArgsCont)
        {
            return cas_XmlContHdl.Obt_ArgsPair(str_ArgsCont, "TadeType");
        }
    }
}
