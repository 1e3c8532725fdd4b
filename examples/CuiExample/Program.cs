// Opens a .cui or .cuix file, prints what it holds and, given a second argument, saves it there.
// Usage: CuiExample.exe <file.cui|file.cuix> [saved.cuix]
namespace CuiExample
{
    using System;
    using EvnoTec.ZaldeLix.Customization;

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CuiExample <file.cui|file.cuix> [saved.cuix]");
                // Exit code 2 marks a usage error, apart from 0 for a completed run.
                return 2;
            }

            var host = new ZaldeLixHost.HostServices();
            CustomizationSection.HostServices = host;
            // Both static host slots get the same instance, and both are filled before the section
            // is constructed from the file below.
            Util.HostService = host;

            var cs = new CustomizationSection(args[0]);
            // CUIParseError may be null; it is then treated as an empty list, so nothing is
            // printed.
            foreach (string error in cs.CUIParseError ?? new System.Collections.Generic.List<string>())
                Console.WriteLine("Parse error: " + error);

            Console.WriteLine("Menu group: " + cs.MenuGroupName);
            foreach (MacroGroup group in cs.MenuGroup.MacroGroups)
                foreach (MenuMacro macro in group.MenuMacros)
                    Console.WriteLine("Macro: " + macro.macro.Name + " = " + macro.macro.Command);
            foreach (PopMenu pop in cs.MenuGroup.PopMenus)
                Console.WriteLine("Pop menu: " + pop.Name);
            foreach (Toolbar toolbar in cs.MenuGroup.Toolbars)
            {
                Console.WriteLine("Toolbar: " + toolbar.Name);
                foreach (ToolbarItemBase item in toolbar.ToolbarItems)
                    Console.WriteLine("  " + ((item as ToolbarButton)?.Name ?? item.GetType().Name));
            }
            foreach (RibbonTabSource tab in cs.MenuGroup.RibbonRoot.RibbonTabSources)
                Console.WriteLine("Ribbon tab: " + tab.Name);
            foreach (RibbonPanelSource panel in cs.MenuGroup.RibbonRoot.RibbonPanelSources)
                Console.WriteLine("Ribbon panel: " + panel.Name);
            foreach (Workspace ws in cs.Workspaces)
                Console.WriteLine("Workspace: " + ws.Name);
            foreach (string partial in cs.PartialCuiFiles)
                Console.WriteLine("Partial file: " + partial);

            if (args.Length > 1)
                Console.WriteLine(cs.SaveAs(args[1]) ? "Saved " + cs.CUIFileName : "Not saved");
            // Parse errors and a failed save still end with exit code 0.
            return 0;
        }
    }
}
