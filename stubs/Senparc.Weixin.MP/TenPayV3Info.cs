//替身（stand-in）：Senparc.Weixin.MP 的 TenPayV3Info，无注册源可取，仅保存本站调用的微信支付参数
using System;

namespace Senparc.Weixin.MP.TenPayLibV3
{
    public class TenPayV3Info
    {
        public TenPayV3Info(String appId, String mchId, String key, String tenPayV3Notify)
        {
            AppId = appId;
            MchId = mchId;
            Key = key;
            TenPayV3Notify = tenPayV3Notify;
        }

        public String AppId { get; private set; }
        public String MchId { get; private set; }
        public String Key { get; private set; }
        public String TenPayV3Notify { get; private set; }
    }
}
