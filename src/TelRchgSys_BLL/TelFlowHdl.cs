/*
 * Checks a flow size against the Anhui size codes, which FowPricHdl also uses as its price
 * columns, and writes a size into a label.
 */
using System;
using System.Web.UI.WebControls;

namespace TelRchgSys_BLL
{
    public class TelFlowHdl
    {
        //安徽流量大小代码（单位M）
        public static readonly String[] arr_AHFlowCode = { "10", "30", "100", "500" };

        public String[] Get_AHPhnFow(String str_RchgFlow)
        {
            // For "30" this gives {"30", "30M"}.
            return Array.IndexOf(arr_AHFlowCode, str_RchgFlow) < 0 ? new String[] { "-1", "未知流量大小" } : new String[] { str_RchgFlow, str_RchgFlow + "M" };
        }

        public void Set_PhneFlow(Label lbl_LoadRchgFlow, String str_PhneFlow)
        {
            lbl_LoadRchgFlow.Text = str_PhneFlow;
        }
    }
}
