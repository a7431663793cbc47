/*
 * A lazily created singleton scans the Plugins folder beside the program once. It loads each DLL
 * in name order and instantiates every concrete class that implements IWizardDefinition. A missing
 * folder gives an empty list. A DLL whose loading or type scan throws is logged and skipped, while
 * definitions from earlier DLLs stay in the list.
 */
using BeamerApp.Core;
using BeamerApp.Plugin.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BeamerApp.Utils.Addons
{
    /// <summary>
    /// Loads the wizard definitions of the assemblies in the Plugins folder beside the program.
    /// The definitions may share an ID, so they are kept in a list.
    /// </summary>
    public class PluginEngine
    {
        private static PluginEngine _instance;

        public List<IWizardDefinition> WizardDefinitions { get; private set; }

        private PluginEngine()
        {
            WizardDefinitions = new List<IWizardDefinition>();
            var folder = Path.Combine(BeamerAppUtils.GetStartUpFolder(), "Plugins");
            if (!Directory.Exists(folder))
            {
                return;
            }
            foreach (var file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f))
            {
                try
                {
                    var assembly = Assembly.LoadFrom(file);
                    // Interfaces and abstract classes are excluded; each remaining match needs a
                    // public parameterless constructor for Activator.CreateInstance.
                    WizardDefinitions.AddRange(assembly.GetTypes()
                        .Where(t => typeof(IWizardDefinition).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                        .Select(t => (IWizardDefinition)Activator.CreateInstance(t)));
                }
                catch (Exception ex)
                {
                    ex.LogException("PLUGIN_LADEN");
                }
            }
        }

        public static PluginEngine GetInstance()
        {
            // The first call builds the list and every later call returns that same instance, so
            // plugins added while the program runs are not picked up.
            if (_instance == null)
            {
                _instance = new PluginEngine();
            }
            return _instance;
        }
    }
}
