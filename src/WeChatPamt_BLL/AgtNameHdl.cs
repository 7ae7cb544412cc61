/*
 * Gets the agent name either from the last dot-separated segment of a namespace or from an XML
 * argument string, as a one-row {name, value} pair.
 */
using System;

namespace WeChatPamt_BLL
{
    public class AgtNameHdl
    {
        private readonly XmlContHdl cas_XmlContHdl = new XmlContHdl();

        //命名空间末段即代理商名称
        public String[,] Get_AgntName(String str_NameSpce)
        {
            // Without a dot, LastIndexOf gives -1, so the whole string is kept.
            return new String[1, 2] { { "AgntName", str_NameSpce.Substring(str_NameSpce.LastIndexOf('.') + 1) } };
        }

        public String[,] Obt_AgntName(String str_ArgsCont)
        {
            return cas_XmlContHdl.Obt_ArgsPair(str_ArgsCont, "AgntName");
        }
    }
}
