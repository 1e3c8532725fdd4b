/*
 * Adds a setup dialog and debugger settings to a Visual Studio template for a C++ project.
 * RunStarted runs first: it shows VCWizardForm, and closing the dialog without OK cancels project
 * creation. Otherwise it stores the folder with a trailing backslash, the product, language and
 * profile values, and the flag that the template receives as $mfcdll$. After the project is
 * generated, ProjectFinishedGenerating reads those fields, builds the command-line arguments and
 * points every configuration's debug command at zaldelix.exe in that folder.
 */
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.VCProjectEngine;
namespace EvnoTec.ZaldeLix
{
    public class ZRXVCWizard : IWizard
    {
        /// <summary>
        /// Folder from the dialog; RunStarted makes sure it ends with a backslash so "zaldelix.exe"
        /// can be appended directly.
        /// </summary>
        string zwcadpath;
        string productname;
        string language;
        string profilename;
        /// <summary>
        /// The default of 1 is overwritten in RunStarted, and its text form becomes the $mfcdll$
        /// template value.
        /// </summary>
        int mfcdllflag = 1;
        #region IWizard

        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        //Based on the user choices, after the project is finished generating, 
        //we update the project settings so when you hit F5 it will launch ZALDELIX
        public void ProjectFinishedGenerating(Project project)
        {
            // Empty or null values are left out, and each option brings its own leading space;
            // e.g. product "P", language "en" and no profile give " /product P /language en".
            string proargs = String.Empty;
            if (!String.IsNullOrEmpty(productname))
            {
                proargs = proargs + " /product " + productname;
            }
            if (!String.IsNullOrEmpty(language))
            {
                proargs = proargs + " /language " + language;
            }
            if (!String.IsNullOrEmpty(profilename))
            {
                proargs = proargs + " /p " + profilename;
            }

            // project.Object is a VCProject only for C++ projects; for anything else the cast
            // yields null and no settings change.
            VCProject vcProject = project.Object as VCProject;
            if (vcProject != null)
            {
                // Configurations is read through dynamic and converted to IVCCollection at runtime
                // so it can be enumerated.
                dynamic configs = vcProject.Configurations;
                IVCCollection configcollection = configs;
                if (configcollection != null)
                {
                    // Each configuration, such as Debug and Release for each platform, gets the
                    // same command and arguments.
                    foreach (VCConfiguration config in configcollection)
                    {
                        if (config != null)
                        {
                            dynamic debugsetting = config.DebugSettings;

                            VCDebugSettings debugsettings = debugsetting;

                            if (debugsettings != null)
                            {
                                // Depends on the trailing backslash from RunStarted; "C:\Tools"
                                // was stored as "C:\Tools\", so the command becomes
                                // "C:\Tools\zaldelix.exe".
                                debugsettings.Command = zwcadpath + "zaldelix.exe";
                                debugsettings.CommandArguments = proargs;
                            }
                        }
                    }
                }
            }
        }

        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        public void RunFinished()
        {
        }

        public void RunStarted(object automationObject,
            Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            VCWizardForm inputForm = new VCWizardForm();
            // Any result other than OK throws WizardBackoutException, which tells the template
            // engine to abandon creating the project.
            if (inputForm.ShowDialog() != DialogResult.OK)
            {
                throw new WizardBackoutException();
            }
            this.zwcadpath = inputForm.zwcadpath;
            // Checks only the last character: "D:\App" becomes "D:\App\", while "D:\App\" stays as
            // it is.
            if (this.zwcadpath.Substring(this.zwcadpath.Length - 1) != "\\")
            {
                this.zwcadpath = this.zwcadpath + "\\";
            }
            this.productname = inputForm.productname;
            this.language = inputForm.language;
            this.profilename = inputForm.profilename;
            this.mfcdllflag = inputForm.mfcdllflag;
            // The template replaces $mfcdll$ in its files with this number's text; Dictionary.Add
            // throws if the key is already present.
            replacementsDictionary.Add("$mfcdll$", this.mfcdllflag.ToString());
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        /// <summary>
        /// Builds MSBuild XML with one PropertyGroup for each of Debug|Win32, Release|Win32,
        /// Debug|x64 and Release|x64, each holding the same command and arguments. It writes that
        /// XML to the project's .user file and overwrites any existing file.
        /// </summary>
        private void SetupDebugger(Project project, string zwcadpath, string args)
        {
            // Name and location of the per-user-settings file
            string settingsFilePath = project.FullName + ".user";

            // File content
            string BRX_debug_settings = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Project ToolsVersion=""15.0"" xmlns=""http://schemas.microsoft.com/developer/msbuild/2003"">
  <PropertyGroup Condition=""'$(Configuration)|$(Platform)'=='Debug|Win32'"">
    <LocalDebuggerCommand>" + zwcadpath + @"zaldelix.exe</LocalDebuggerCommand>
    <LocalDebuggerCommandArguments>" + args + @"</LocalDebuggerCommandArguments>
    <DebuggerFlavor>WindowsLocalDebugger</DebuggerFlavor>
  </PropertyGroup>
  <PropertyGroup Condition=""'$(Configuration)|$(Platform)'=='Release|Win32'"">
    <LocalDebuggerCommand>" + zwcadpath + @"zaldelix.exe</LocalDebuggerCommand>
    <LocalDebuggerCommandArguments>" + args + @"</LocalDebuggerCommandArguments>
    <DebuggerFlavor>WindowsLocalDebugger</DebuggerFlavor>
  </PropertyGroup>
  <PropertyGroup Condition=""'$(Configuration)|$(Platform)'=='Debug|x64'"">
    <LocalDebuggerCommand>" + zwcadpath + @"zaldelix.exe</LocalDebuggerCommand>
    <LocalDebuggerCommandArguments>" + args + @"</LocalDebuggerCommandArguments>
    <DebuggerFlavor>WindowsLocalDebugger</DebuggerFlavor>
  </PropertyGroup>
  <PropertyGroup Condition=""'$(Configuration)|$(Platform)'=='Release|x64'"">
    <LocalDebuggerCommand>" + zwcadpath + @"zaldelix.exe</LocalDebuggerCommand>
    <LocalDebuggerCommandArguments>" + args + @"</LocalDebuggerCommandArguments>
    <DebuggerFlavor>WindowsLocalDebugger</DebuggerFlavor>
  </PropertyGroup>
</Project>";

            // Write it out to the .user file, next to the project file
            StreamWriter writer = new StreamWriter(settingsFilePath);
            writer.Write(BRX_debug_settings);
            writer.Flush();
            writer.Close();
        }
        #endregion

    }



}
