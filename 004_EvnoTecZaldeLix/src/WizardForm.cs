using System.Windows.Forms;

namespace EvnoTec.ZaldeLix
{
    /// <summary>The dialog of ZRXWizard: the ZRX SDK and ZALDELIX folders, ZALDELIX's start arguments and the references of the new .NET project.</summary>
    public class WizardForm : Form
    {
        readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
        readonly TextBox zrxsdkpathBox, zwcadpathBox, productnameBox, languageBox, profilenameBox;
        readonly CheckBox zwdatabasemgdBox, zwmanagedBox, zwdatabasemgdbrepBox, zdwindowsBox, zcwindowsBox, zwinteropcommonBox, zwinteropBox;

        public WizardForm()
        {
            Text = "ZALDELIX .NET plug-in";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            zrxsdkpathBox = AddText("zrxsdkpath", "ZRX SDK folder");
            zwcadpathBox = AddText("zwcadpath", "ZALDELIX folder");
            productnameBox = AddText("productname", "Product (/product)");
            languageBox = AddText("language", "Language (/language)");
            profilenameBox = AddText("profilename", "Profile (/p)");
            zwdatabasemgdBox = AddCheck("zwdatabasemgd", "ZwDatabaseMgd", true);
            zwmanagedBox = AddCheck("zwmanaged", "ZwManaged", true);
            zwdatabasemgdbrepBox = AddCheck("zwdatabasemgdbrep", "ZwDatabaseMgdBrep", false);
            zdwindowsBox = AddCheck("zdwindows", "ZdWindows", false);
            zcwindowsBox = AddCheck("zcwindows", "ZcWindows", false);
            zwinteropcommonBox = AddCheck("zwinteropcommon", "ZwInterop.Common", false);
            zwinteropBox = AddCheck("zwinterop", "ZwInterop", false);
            Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            ok.Enabled = false;
            System.EventHandler pathsEntered = (sender, e) => ok.Enabled = zrxsdkpathBox.Text.Length > 0 && zwcadpathBox.Text.Length > 0;
            zrxsdkpathBox.TextChanged += pathsEntered;
            zwcadpathBox.TextChanged += pathsEntered;
            table.Controls.Add(buttons, 1, table.RowCount++);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(table);
        }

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

        TextBox AddText(string name, string label)
        {
            TextBox box = new TextBox { Name = name, Width = 300 };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            table.Controls.Add(box, 1, table.RowCount++);
            return box;
        }

        CheckBox AddCheck(string name, string label, bool value)
        {
            CheckBox box = new CheckBox { Name = name, Text = label, Checked = value, AutoSize = true };
            table.Controls.Add(box, 1, table.RowCount++);
            return box;
        }
    }
}
