/*
 * Adds a setup dialog, references and start settings to a Visual Studio template for a managed
 * project. RunStarted shows WizardForm, and closing it without OK cancels creation. Otherwise it
 * stores two folders with trailing backslashes, the launch options, and a set of flags. Each true
 * flag becomes a "$key$" = "1" template replacement. ProjectFinishedGenerating then uses the
 * stored values: it points the reference path at the SDK's inc folder and makes the active
 * configuration start zaldelix.exe with the built arguments.
 */
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvnoTec.ZaldeLix
{
    public class ZRXWizard : IWizard
    {
        string zrxsdkpath;
        string zwcadpath;
        string productname;
        string language;
        string profilename;
        /// <summary>
        /// These defaults are replaced by the dialog's values in RunStarted before
        /// ProjectFinishedGenerating reads them.
        /// </summary>
        bool zwdatabasemgd = true;
        bool zwmanaged = true;
        bool zdwindows;
        bool zcwindows;
        bool zwdatabasemgdbrep;
        bool zwinteropcommon;
        bool zwinterop;
        #region IWizard

        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        //Based on the user choices, after the project is finished generating, 
        //we want to modify the Project Properties to include the correct reference paths
        //and update the project settings so when you hit F5 it will launch ZALDELIX
        public void ProjectFinishedGenerating(Project project)
        {
            // Depends on the backslash added in RunStarted; e.g. "C:\SDK" is stored as "C:\SDK\"
            // and yields "C:\SDK\inc\". Assigning ReferencePath sets the project's reference
            // search path to this single folder.
            string currentPath = this.zrxsdkpath + "inc\\";
            project.Properties.Item("ReferencePath").Value = currentPath;
            // Built the same way as in ZRXVCWizard: empty values are skipped and each option
            // starts with a space.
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
            VSLangProj.VSProject vsProject = project.Object as VSLangProj.VSProject;
            // Only the active configuration is changed, unlike ZRXVCWizard, which updates every
            // configuration.
            vsProject.Project.ConfigurationManager.ActiveConfiguration.Properties.Item("StartProgram").Value = this.zwcadpath + "zaldelix.exe";
            // With the start action set to program, starting the debugger launches StartProgram
            // instead of the project's own output.
            vsProject.Project.ConfigurationManager.ActiveConfiguration.Properties.Item("StartAction").Value = (int)VSLangProj.prjStartAction.prjStartActionProgram;
            vsProject.Project.ConfigurationManager.ActiveConfiguration.Properties.Item("StartArguments").Value = proargs;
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
            WizardForm inputForm = new WizardForm();
            if (inputForm.ShowDialog() != DialogResult.OK)
            {
                throw new WizardBackoutException();
            }
            this.zrxsdkpath = inputForm.zrxsdkpath;
            // Checks only the last character, so a path already ending in a backslash is left as
            // is.
            if (this.zrxsdkpath.Substring(this.zrxsdkpath.Length - 1) != "\\")
            {
                this.zrxsdkpath = this.zrxsdkpath + "\\";
            }
            this.zwcadpath = inputForm.zwcadpath;
            if (this.zwcadpath.Substring(this.zwcadpath.Length - 1) != "\\")
            {
                this.zwcadpath = this.zwcadpath + "\\";
            }
            this.productname = inputForm.productname;
            this.language = inputForm.language;
            this.profilename = inputForm.profilename;
            this.zwdatabasemgd = inputForm.zwdatabasemgd;
            this.zwmanaged = inputForm.zwmanaged;
            this.zwdatabasemgdbrep = inputForm.zwdatabasemgdbrep;
            this.zdwindows = inputForm.zdwindows;
            this.zcwindows = inputForm.zcwindows;
            this.zwinteropcommon = inputForm.zwinteropcommon;
            this.zwinterop = inputForm.zwinterop;
            // Only true flags add a key. A false flag adds no entry, so the template gets no
            // replacement value for that key.
            if (this.zwdatabasemgd)
            {
                replacementsDictionary.Add("$zwdatabasemgd$", "1");
            }
            if (this.zwmanaged)
            {
                replacementsDictionary.Add("$zwmanaged$", "1");
            }
            if (this.zdwindows)
            {
                replacementsDictionary.Add("$zdwindows$", "1");
            }
            if (this.zcwindows)
            {
                replacementsDictionary.Add("$zcwindows$", "1");
            }
            if (this.zwdatabasemgdbrep)
            {
                replacementsDictionary.Add("$zwdatabasemgdbrep$", "1");
            }
            if (this.zwinteropcommon)
            {
                replacementsDictionary.Add("$zwinteropcommon$", "1");
            }
            if (this.zwinterop)
            {
                replacementsDictionary.Add("$zwinterop$", "1");
            }
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            // Every template item is added; nothing is filtered.
            return true;
        }
        #endregion

    }


}
