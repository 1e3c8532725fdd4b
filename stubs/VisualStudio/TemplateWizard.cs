// Stands in for Visual Studio's Microsoft.VisualStudio.TemplateWizardInterface assembly (not served by NuGet):
// the wizard interface, the run kind and the back-out exception, with just what the wizards and their host use.
using EnvDTE;
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.TemplateWizard
{
    /// <summary>A custom wizard that Visual Studio runs while it creates a project from a template.</summary>
    public interface IWizard
    {
        void BeforeOpeningFile(ProjectItem projectItem);
        void ProjectFinishedGenerating(Project project);
        void ProjectItemFinishedGenerating(ProjectItem projectItem);
        void RunFinished();
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);
        bool ShouldAddProjectItem(string filePath);
    }

    /// <summary>What the template creates.</summary>
    public enum WizardRunKind
    {
        AsNewProject
    }

    /// <summary>Thrown by a wizard to stop the template: Visual Studio then creates nothing.</summary>
    public class WizardBackoutException : Exception
    {
    }
}
