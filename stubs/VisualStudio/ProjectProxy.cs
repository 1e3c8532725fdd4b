// Stands in for Visual Studio's Project object, which Visual Studio hands to a template wizard: EnvDTE's Project
// and what hangs off it (VSLangProj's VSProject, its active configuration and their properties; VCProjectEngine's
// VCProject, its configurations and their debug settings). It records every property the wizard sets.
using EnvDTE;
using Microsoft.VisualStudio.VCProjectEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace EvnoTec.Stubs.VisualStudio
{
    /// <summary>A project that answers as any EnvDTE, VSLangProj or VCProjectEngine interface and records what is set on it.</summary>
    public class ProjectProxy : RealProxy, IRemotingTypeInfo
    {
        static readonly string[] Namespaces = { "EnvDTE", "VSLangProj", "Microsoft.VisualStudio.VCProjectEngine" };
        static readonly string[] ConfigurationNames = { "Debug|Win32", "Release|Win32" };
        static readonly Dictionary<string, Type> ObjectTypes = new Dictionary<string, Type>
        {
            { "Object", typeof(MarshalByRefObject) },
            { "Configurations", typeof(IVCCollection) },
            { "DebugSettings", typeof(VCDebugSettings) },
        };

        readonly string name;
        readonly IDictionary<string, object> settings;

        ProjectProxy(Type type, string name, IDictionary<string, object> settings) : base(type)
        {
            this.name = name;
            this.settings = settings;
        }

        /// <summary>Creates a project; each property set on it, or on what hangs off it, goes into settings under its name.</summary>
        public static Project Create(IDictionary<string, object> settings)
        {
            return (Project)new ProjectProxy(typeof(Project), "", settings).GetTransparentProxy();
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsInterface && Array.IndexOf(Namespaces, fromType.Namespace) >= 0;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            string member = method.Name.StartsWith("get_") || method.Name.StartsWith("set_") ? method.Name.Substring(4) : method.Name;
            object result = null;
            if (method.Name.StartsWith("set_"))
            {
                settings[member == "Value" ? name : name + "." + member] = call.InArgs[call.InArgCount - 1];
            }
            else if (member == "GetEnumerator")
            {
                ArrayList items = new ArrayList();
                foreach (string configuration in ConfigurationNames)
                {
                    items.Add(new ProjectProxy(typeof(VCConfiguration), configuration, settings).GetTransparentProxy());
                }
                result = items.GetEnumerator();
            }
            else
            {
                Type type;
                if (!ObjectTypes.TryGetValue(member, out type))
                {
                    type = method.ReturnType;
                }
                if (type.IsInterface || type == typeof(MarshalByRefObject))
                {
                    result = new ProjectProxy(type, member == "Item" ? call.InArgs[0].ToString() : name, settings).GetTransparentProxy();
                }
                else if (type.IsValueType && type != typeof(void))
                {
                    result = Activator.CreateInstance(type);
                }
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
