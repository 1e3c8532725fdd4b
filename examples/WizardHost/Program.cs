/*
 * Drives one template wizard, chosen by the single argument, through two of its steps. RunStarted
 * fills an empty replacements dictionary, which is then printed. ProjectFinishedGenerating gets a
 * recording project whose set properties land in settings, which are also printed. Exit codes are
 * 2 for bad arguments, 1 when the wizard backs out and 0 otherwise.
 */
using EvnoTec.Stubs.VisualStudio;
using EvnoTec.ZaldeLix;
using Microsoft.VisualStudio.TemplateWizard;
using System;
using System.Collections.Generic;

namespace WizardHost
{
    /// <summary>Does Visual Studio's part in creating a project from a template: runs ZRXWizard (net) or ZRXVCWizard (vc).</summary>
    static class Program
    {
        static int Main(string[] args)
        {
            IWizard wizard;
            if (args.Length == 1 && args[0] == "net")
            {
                wizard = new ZRXWizard();
            }
            else if (args.Length == 1 && args[0] == "vc")
            {
                wizard = new ZRXVCWizard();
            }
            else
            {
                Console.Error.WriteLine("usage: WizardHost.exe net|vc");
                return 2;
            }
            Dictionary<string, string> replacements = new Dictionary<string, string>();
            try
            {
                // No automation object is passed, and custom parameters are only an empty array.
                wizard.RunStarted(null, replacements, WizardRunKind.AsNewProject, new object[0]);
            }
            catch (WizardBackoutException)
            {
                Console.WriteLine("cancelled: no project created");
                // Backing out skips ProjectFinishedGenerating entirely.
                return 1;
            }
            Console.WriteLine("replacements:");
            foreach (KeyValuePair<string, string> replacement in replacements)
            {
                Console.WriteLine("  " + replacement.Key + " = " + replacement.Value);
            }
            Dictionary<string, object> settings = new Dictionary<string, object>();
            // Each property the wizard sets on the project, or on anything reached from it, is
            // stored in settings under its name.
            wizard.ProjectFinishedGenerating(ProjectProxy.Create(settings));
            Console.WriteLine("project properties set:");
            foreach (KeyValuePair<string, object> setting in settings)
            {
                Console.WriteLine("  " + setting.Key + " = " + setting.Value);
            }
            return 0;
        }
    }
}
