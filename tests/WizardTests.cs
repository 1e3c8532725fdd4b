/*
 * Drives the two project wizards with no person at the dialog. Answer starts a WinForms timer
 * before RunStarted; the test relies on its ticks arriving while the dialog is open, and each tick
 * fills in the named controls and clicks a button. The tests then check the template replacements
 * RunStarted produced. ProjectProxy records into a dictionary, which lets them also check the
 * settings that ProjectFinishedGenerating writes.
 */
using EvnoTec.Stubs.VisualStudio;
using EvnoTec.ZaldeLix;
using Microsoft.VisualStudio.TemplateWizard;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvnoTec.Tests
{
    public class WizardTests
    {
        [Fact]
        public void NetWizardPutsTheDialogsChoicesIntoTheProject()
        {
            ZRXWizard wizard = new ZRXWizard();
            Dictionary<string, string> replacements = new Dictionary<string, string>();
            Answer("ok", ("zrxsdkpath", @"C:\ZRX"), ("zwcadpath", @"C:\ZALDELIX\"), ("productname", "ZALDELIX"), ("language", "en-US"), ("zwmanaged", false), ("zcwindows", true));
            wizard.RunStarted(null, replacements, WizardRunKind.AsNewProject, new object[0]);
            // For the answers given above, the wizard must produce exactly these two keys, in this
            // order, each set to "1".
            Assert.Equal(new[] { "$zwdatabasemgd$", "$zcwindows$" }, replacements.Keys);
            Assert.All(replacements.Values, value => Assert.Equal("1", value));

            Dictionary<string, object> settings = new Dictionary<string, object>();
            wizard.ProjectFinishedGenerating(ProjectProxy.Create(settings));
            // ReferencePath appends "inc\" to the SDK path. StartProgram joins "C:\ZALDELIX\" and
            // the exe name without doubling the separator, and the arguments start with a space.
            Assert.Equal(new Dictionary<string, object>
            {
                { "ReferencePath", @"C:\ZRX\inc\" },
                { "StartProgram", @"C:\ZALDELIX\zaldelix.exe" },
                { "StartAction", 1 },
                { "StartArguments", " /product ZALDELIX /language en-US" },
            }, settings);
        }

        [Fact]
        public void VCWizardPutsTheDialogsChoicesIntoEachConfigurationsDebugSettings()
        {
            ZRXVCWizard wizard = new ZRXVCWizard();
            Dictionary<string, string> replacements = new Dictionary<string, string>();
            Answer("ok", ("zwcadpath", @"D:\ZALDELIX"), ("profilename", "plugin"), ("mfcdllflag", false));
            wizard.RunStarted(null, replacements, WizardRunKind.AsNewProject, new object[0]);
            // An unchecked mfcdllflag gives "$mfcdll$" = "0" and no other replacement.
            Assert.Equal(new Dictionary<string, string> { { "$mfcdll$", "0" } }, replacements);

            Dictionary<string, object> settings = new Dictionary<string, object>();
            wizard.ProjectFinishedGenerating(ProjectProxy.Create(settings));
            // There is one Command and one CommandArguments for each of the Debug and Release
            // Win32 configurations.
            Assert.Equal(4, settings.Count);
            // This folder has no trailing backslash and must still give exactly one separator
            // before the exe name.
            Assert.Equal(@"D:\ZALDELIX\zaldelix.exe", settings["Debug|Win32.Command"]);
            Assert.Equal(@"D:\ZALDELIX\zaldelix.exe", settings["Release|Win32.Command"]);
            Assert.Equal(" /p plugin", settings["Debug|Win32.CommandArguments"]);
            Assert.Equal(" /p plugin", settings["Release|Win32.CommandArguments"]);
        }

        [Fact]
        public void CancelBacksOut()
        {
            foreach (IWizard wizard in new IWizard[] { new ZRXWizard(), new ZRXVCWizard() })
            {
                Dictionary<string, string> replacements = new Dictionary<string, string>();
                Answer("cancel");
                // Cancel throws WizardBackoutException and leaves the replacements empty.
                Assert.Throws<WizardBackoutException>(() => wizard.RunStarted(null, replacements, WizardRunKind.AsNewProject, new object[0]));
                Assert.Empty(replacements);
            }
        }

        // Once the wizard's dialog shows, fills in its controls and clicks the named button.
        static void Answer(string button, params (string name, object value)[] values)
        {
            // Every 50 ms the tick looks for a visible form until the dialog appears.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                // Disposing the timer on the first hit stops further ticks, so the dialog is
                // answered only once.
                timer.Dispose();
                // Every value is set before the named button is clicked.
                foreach ((string name, object value) in values)
                {
                    // Find also searches nested controls; Single throws, and so fails the test, if
                    // the name is missing or found twice.
                    Control control = form.Controls.Find(name, true).Single();
                    // Check boxes take the bool and other controls take the string as their text;
                    // a value of the wrong type fails the cast.
                    if (control is CheckBox check)
                    {
                        check.Checked = (bool)value;
                    }
                    else
                    {
                        control.Text = (string)value;
                    }
                }
                ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            };
            timer.Start();
        }
    }
}
