// Stand-in for the CAD host application: the services that the host hands to the customization API
// (CustomizationSection.HostServices and Util.HostService). A plain replacement, not the CAD program.
namespace ZaldeLixHost
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using EvnoTec.ZaldeLix.Customization;

    public class HostServices : IHostServices, IDbComponentHostService
    {
        private readonly Dictionary<string, object> mSystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public string GetString(string id) => id;

        public object GetSystemVariable(string id) => mSystemVariables.TryGetValue(id, out object value) ? value : null;

        public void SetSystemVariable(string name, object value) => mSystemVariables[name] = value;

        public int ConvertMnuToCUIX(string fileName) => throw new NotSupportedException("Only the CAD program converts .mnu files: " + fileName);

        public string GetDieselEvalString(string dieselExpression) => dieselExpression;

        public string RegistryProductRootKey() => null;

        public void DisplayMessage(string message, string title) => Console.WriteLine(title + ": " + message);

        public void WriteMessage(string message) => Console.WriteLine(message);

        public int QueryMode() => 0;

        public bool IsOEM() => false;

        public string FindFile(string fileName) => File.Exists(fileName) ? Path.GetFullPath(fileName) : null;

        public CustomizationSection EnterpriseCUIFile() => null;

        public void InsertMenuOnMenuBar(string menuGroupName, string alias) => Console.WriteLine("Menu bar: " + menuGroupName + "." + alias);

        public ArrayList GetLoadedMenuGroupNames() => new ArrayList();

        public void GeneratePropertyCollection(ObjectType ot)
        {
        }

        public Bitmap GetBitmap(string imageId, string groupName, bool small, bool returnNull = false) => GetCachedImage(imageId, returnNull);

        public System.Windows.Media.ImageSource GetImageSource(string imageId, string groupName, bool small, bool returnNull = false) => null;

        public Bitmap GetCachedImage(string imageId, bool return_null) => File.Exists(imageId) ? new Bitmap(imageId) : null;
    }
}
