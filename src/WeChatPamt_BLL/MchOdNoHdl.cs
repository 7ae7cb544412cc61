/*
 * Builds a merchant order number from agent name, business type and a millisecond timestamp.
 */
using System;

namespace WeChatPamt_BLL
{
    public class MchOdNoHdl
    {
        //代理商名称+业务类型+时间戳，超出微信限制的32位时保留末尾
        public String Gen_MchOdeNo(String str_AgntName, String str_BussType)
        {
            String str_MchOdeNo = str_AgntName + str_BussType + DateTime.Now.ToString("yyMMddHHmmssfff");
            // Past 32 characters the head is cut, so the timestamp is kept.
            return str_MchOdeNo.Length > 32 ? str_MchOdeNo.Substring(str_MchOdeNo.Length - 32) : str_MchOdeNo;
        }
    }
}
