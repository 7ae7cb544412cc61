/*
 * Builds the pay settings object from the AppId, MchId, Key and TenPayV3Notify appSettings;
 * TnPaInfo stays null until Ini_TnPaInfo runs.
 */
using System;

using Senparc.Weixin.MP.TenPayLibV3;
using WeChatPamt_DAL;

namespace WeChatPamt_BLL
{
    public class TPLAttrHdl
    {
        private readonly WebCfgHdl cas_WebCfgHdl = new WebCfgHdl();

        public TenPayV3Info TnPaInfo { get; private set; }

        public void Ini_TnPaInfo()
        {
            TnPaInfo = new TenPayV3Info(cas_WebCfgHdl.Get_AppSetVal("AppId"), cas_WebCfgHdl.Get_AppSetVal("MchId"), cas_WebCfgHdl.Get_AppSetVal("Key"), cas_WebCfgHdl.Get_AppSetVal("TenPayV3Notify"));
        }
    }
}
