/*
 * Writes the recharge phone number into a label as given.
 */
using System;
using System.Web.UI.WebControls;

namespace TelRchgSys_BLL
{
    public class TelNberHdl
    {
        public void Set_PhneNber(Label lbl_LoadRchgPhne, String str_RchgPhne)
        {
            lbl_LoadRchgPhne.Text = str_RchgPhne;
        }
    }
}
