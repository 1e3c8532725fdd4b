using System.Windows.Forms;

namespace EvnoTec.ZaldeLix
{
    /// <summary>The dialog of ZRXVCWizard: the ZALDELIX folder, ZALDELIX's start arguments and the use of MFC in the new C++ project.</summary>
    public class VCWizardForm : Form
    {
        readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
        readonly TextBox zwcadpathBox, productnameBox, languageBox, profilenameBox;
        readonly CheckBox mfcdllflagBox;

        public VCWizardForm()
        {
            Text = "ZALDELIX C++ plug-in";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            zwcadpathBox = AddText("zwcadpath", "ZALDELIX folder");
            productnameBox = AddText("productname", "Product (/product)");
            languageBox = AddText("language", "Language (/language)");
            profilenameBox = AddText("profilename", "Profile (/p)");
            mfcdllflagBox = new CheckBox { Name = "mfcdllflag", Text = "MFC in a shared DLL", Checked = true, AutoSize = true };
            table.Controls.Add(mfcdllflagBox, 1, table.RowCount++);
            Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            ok.Enabled = false;
            zwcadpathBox.TextChanged += (sender, e) => ok.Enabled = zwcadpathBox.Text.Length > 0;
            table.Controls.Add(buttons, 1, table.RowCount++);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
        }

        public string zwcadpath { get { return zwcadpathBox.Text; } }
        public string productname { get { return productnameBox.Text; } }
        public string language { get { return languageBox.Text; } }
        public string profilename { get { return profilenameBox.Text; } }
        /// <summary>1 when the project uses MFC in a shared DLL, else 0.</summary>
        public int mfcdllflag { get { return mfcdllflagBox.Checked ? 1 : 0; } }

        TextBox AddText(string name, string label)
        {
            TextBox box = new TextBox { Name = name, Width = 300 };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(box, 1, table.RowCount++);
            return box;
        }
    }
}
