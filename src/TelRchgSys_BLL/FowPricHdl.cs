/*
 * Looks up a flow price by using the positions of the type code and the size code in FowTypeHdl
 * and TelFlowHdl as the row and column of a price table.
 */
using System;
using System.Web.UI.WebControls;

namespace TelRchgSys_BLL
{
    public class FowPricHdl
    {
        //安徽流量价格表：行为流量类型，列为流量大小
        private static readonly decimal[,] dcm_AHFowPrc = { { 2.00M, 3.00M, 6.00M, 20.00M }, { 3.00M, 5.00M, 10.00M, 30.00M } };

        //数组为{流量类型, 流量大小}，未知时价格为0
        public decimal Get_AHFowPrc(String[] arr_RchgFlow)
        {
            int int_TypeIndx = Array.IndexOf(FowTypeHdl.arr_AHTypeCode, arr_RchgFlow[0]);
            int int_FlowIndx = Array.IndexOf(TelFlowHdl.arr_AHFlowCode, arr_RchgFlow[1]);
            // For {"1", "30"} both indexes are 1, giving 5.00.
            return (int_TypeIndx < 0) || (int_FlowIndx < 0) ? 0.0M : dcm_AHFowPrc[int_TypeIndx, int_FlowIndx];
        }

        public void Set_FlowPric(Label lbl_LoadPamtAmnt, String[] arr_RchgFlow)
        {
            lbl_LoadPamtAmnt.Text = Get_AHFowPrc(arr_RchgFlow).ToString("0.00") + "元";
        }
    }
}
