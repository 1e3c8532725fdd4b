using System.Windows.Forms;

namespace EvnoTec.ZaldeLix
{
    /// <summary>The dialog of ZRXVCWizard: the ZALDELIX folder, ZALDELIX's start arguments and the use of MFC in the new C++ project.</summary>
    public class VCWizardForm : WizardDialog
    {
        readonly TextBox zwcadpathBox, productnameBox, languageBox, profilenameBox;
        readonly CheckBox mfcdllflagBox;

        public VCWizardForm()
            : base("ZALDELIX C++ plug-in")
        {
            zwcadpathBox = AddText("zwcadpath", "ZALDELIX folder");
            productnameBox = AddText("productname", "Product (/product)");
            languageBox = AddText("language", "Language (/language)");
            profilenameBox = AddText("profilename", "Profile (/p)");
            // MFC in a shared DLL starts checked, so mfcdllflag is 1 unless the user clears the
            // box.
            mfcdllflagBox = AddCheck("mfcdllflag", "MFC in a shared DLL", true);
            // Only the ZALDELIX folder is required; the three start arguments may stay empty.
            AddButtons(zwcadpathBox);
        }

        public string zwcadpath { get { return zwcadpathBox.Text; } }
        public string productname { get { return productnameBox.Text; } }
        public string language { get { return languageBox.Text; } }
        public string profilename { get { return profilenameBox.Text; } }
        /// <summary>1 when the project uses MFC in a shared DLL, else 0.</summary>
        public int mfcdllflag { get { return mfcdllflagBox.Checked ? 1 : 0; } }
    }
}
