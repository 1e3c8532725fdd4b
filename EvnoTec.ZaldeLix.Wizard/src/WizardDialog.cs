/*
 * Builds the layout the wizard dialogs share: a fixed, centred, auto-sizing form holding a
 * two-column table. AddText puts a label in column 0 and a text box in column 1 of a new row.
 * AddCheck puts a check box in column 1 only, and AddButtons adds the OK and Cancel row. Each call
 * appends one row by incrementing RowCount, so controls appear in call order and AddButtons placed
 * last gives the bottom row.
 */
using System.Windows.Forms;

namespace EvnoTec.ZaldeLix
{
    /// <summary>The layout the wizards' dialogs share: a labelled control per value, then OK and Cancel.</summary>
    public abstract class WizardDialog : Form
    {
        readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };

        protected WizardDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(table);
        }

        protected TextBox AddText(string name, string label)
        {
            TextBox box = new TextBox { Name = name, Width = 300 };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
            // RowCount is read for the label and incremented only here, so the label and box share
            // one row.
            table.Controls.Add(box, 1, table.RowCount++);
            return box;
        }

        protected CheckBox AddCheck(string name, string label, bool value)
        {
            CheckBox box = new CheckBox { Name = name, Text = label, Checked = value, AutoSize = true };
            table.Controls.Add(box, 1, table.RowCount++);
            return box;
        }

        /// <summary>Adds OK and Cancel; OK stays disabled until every one of the required boxes holds text.</summary>
        protected void AddButtons(params TextBox[] required)
        {
            // With no required boxes, OK starts enabled; otherwise it starts disabled until the
            // TextChanged handlers enable it.
            Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK, Enabled = required.Length == 0 };
            Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            table.Controls.Add(buttons, 1, table.RowCount++);
            foreach (TextBox box in required)
                box.TextChanged += (sender, e) => ok.Enabled = System.Array.TrueForAll(required, b => b.Text.Length > 0);
            // Enter presses OK while it is enabled and Esc presses Cancel, and each button's
            // DialogResult closes the form.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
