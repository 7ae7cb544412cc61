/*
 * Maps an Anhui flow type code to its description by position in two parallel arrays, and writes a
 * type value into a label.
 */
using System;
using System.Web.UI.WebControls;

namespace TelRchgSys_BLL
{
    public class FowTypeHdl
    {
        //安徽流量类型代码及描述
        public static readonly String[] arr_AHTypeCode = { "0", "1" };
        private static readonly String[] arr_AHTypeText = { "省内流量", "全国流量" };

        public String[] Get_AHFowTpe(String str_FlowType)
        {
            int int_TypeIndx = Array.IndexOf(arr_AHTypeCode, str_FlowType);
            // Both arrays must stay in the same order; an unknown code gives "-1" with an
            // unknown-type text.
            return int_TypeIndx < 0 ? new String[] { "-1", "未知流量类型" } : new String[] { str_FlowType, arr_AHTypeText[int_TypeIndx] };
        }

        public void Set_FlowType(Label lbl_LoadFlowType, String str_FlowType)
        {
            lbl_LoadFlowType.Text = str_FlowType;
        }
    }
}
