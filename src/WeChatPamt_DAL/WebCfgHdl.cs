/*
 * Reads an appSettings value from configuration; a missing key gives null.
 */
using System;
using System.Configuration;

namespace WeChatPamt_DAL
{
    public class WebCfgHdl
    {
        //读取Web.config的appSettings配置值
        public String Get_AppSetVal(String str_AppSetKey)
        {
            return ConfigurationManager.AppSettings[str_AppSetKey];
        }
    }
}
