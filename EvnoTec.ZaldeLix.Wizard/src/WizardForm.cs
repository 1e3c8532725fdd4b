/*
 * Collects the settings for a new .NET plug-in project: two folders, three start arguments and
 * seven reference choices. Each field is built through WizardDialog's helpers, which lay them out
 * in call order. The read-only properties hand the current text or check state back to the caller.
 * OK is enabled only when both folder boxes hold text, so the start arguments may stay empty.
 */
using System.Windows.Forms;

namespace EvnoTec.ZaldeLix
{
    /// <summary>The dialog of ZRXWizard: the ZRX SDK and ZALDELIX folders, ZALDELIX's start arguments and the references of the new .NET project.</summary>
    public class WizardForm : WizardDialog
    {
        readonly TextBox zrxsdkpathBox, zwcadpathBox, productnameBox, languageBox, profilenameBox;
        readonly CheckBox zwdatabasemgdBox, zwmanagedBox, zwdatabasemgdbrepBox, zdwindowsBox, zcwindowsBox, zwinteropcommonBox, zwinteropBox;

        public WizardForm()
            : base("ZALDELIX .NET plug-in")
        {
            zrxsdkpathBox = AddText("zrxsdkpath", "ZRX SDK folder");
            zwcadpathBox = AddText("zwcadpath", "ZALDELIX folder");
            productnameBox = AddText("productname", "Product (/product)");
            languageBox = AddText("language", "Language (/language)");
            profilenameBox = AddText("profilename", "Profile (/p)");
            // Only ZwDatabaseMgd and ZwManaged start checked; the other five references start
            // unchecked.
            zwdatabasemgdBox = AddCheck("zwdatabasemgd", "ZwDatabaseMgd", true);
            zwmanagedBox = AddCheck("zwmanaged", "ZwManaged", true);
            zwdatabasemgdbrepBox = AddCheck("zwdatabasemgdbrep", "ZwDatabaseMgdBrep", false);
            zdwindowsBox = AddCheck("zdwindows", "ZdWindows", false);
            zcwindowsBox = AddCheck("zcwindows", "ZcWindows", false);
            zwinteropcommonBox = AddCheck("zwinteropcommon", "ZwInterop.Common", false);
            zwinteropBox = AddCheck("zwinterop", "ZwInterop", false);
            // Only the two folder boxes are required; the buttons go in the last row.
            AddButtons(zrxsdkpathBox, zwcadpathBox);
        }

        /// <summary>
        /// The properties read the controls directly, so they return whatever was entered even
        /// after Cancel. Only the dialog's result tells OK from Cancel.
        /// </summary>
        public string zrxsdkpath { get { return zrxsdkpathBox.Text; } }
        public string zwcadpath { get { return zwcadpathBox.Text; } }
        public string productname { get { return productnameBox.Text; } }
        public string language { get { return languageBox.Text; } }
        public string profilename { get { return profilenameBox.Text; } }
        public bool zwdatabasemgd { get { return zwdatabasemgdBox.Checked; } }
        public bool zwmanaged { get { return zwmanagedBox.Checked; } }
        public bool zwdatabasemgdbrep { get { return zwdatabasemgdbrepBox.Checked; } }
        public bool zdwindows { get { return zdwindowsBox.Checked; } }
        public bool zcwindows { get { return zcwindowsBox.Checked; } }
        public bool zwinteropcommon { get { return zwinteropcommonBox.Checked; } }
        public bool zwinterop { get { return zwinteropBox.Checked; } }
    }
}
