// Stand-in for the host program: composes the plug-in with MEF from its own folder, as the host
// loads plug-ins, then lists it, runs one of its script commands or runs one of its activities.
using System;
using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using XHE.Plugin;
using XHEPluginsCommon;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        try
        {
            Console.WriteLine(await Run(args));
            return 0;
        }
        catch (Exception e)
        {
            while (e.InnerException != null)
                e = e.InnerException;
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }

    /// <summary>list | COMMAND name=value … | activity NAME Prop=value …</summary>
    public static async Task<string> Run(params string[] args)
    {
        using var container = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory, "Plgn_*.dll"));
        PluginBase._Connector = new Connector();
        var plugin = container.GetExportedValue<PluginBase>();
        var activities = container.GetExportedValues<Activity>().ToList();
        var pairs = args.Skip(args[0] == "activity" ? 2 : 1).Select(a => a.Split('=', 2)).ToList();

        if (args[0] == "list")
        {
            return string.Join(Environment.NewLine, new[]
            {
                plugin.GetFullName("en") + " (" + plugin.Resources.GetString("plugin_display_name") + ")",
                "commands: " + string.Join(", ", plugin.Commands.Select(c => c.Name))
            }.Concat(activities.Select(a => "activity " + a.GetType().Name + ": " + a.DisplayName + " | "
                + a.GetType().GetCustomAttribute<CategoryAttribute>().Category + " | "
                + a.GetType().GetCustomAttribute<DescriptionAttribute>().Description)));
        }
        if (args[0] == "activity")
        {
            var activity = activities.First(a => a.GetType().Name == args[1]);
            foreach (var pair in pairs)
            {
                var property = activity.GetType().GetProperty(pair[0]);
                property.SetValue(activity, Activator.CreateInstance(property.PropertyType, pair[1]));
            }
            object result = WorkflowInvoker.Invoke(activity)["Result"];
            if (result is Task task)
            {
                await task;
                result = task.GetType().GetProperty("Result").GetValue(task);
            }
            return result?.ToString() ?? "null";
        }
        var collection = new NameValueCollection();
        foreach (var pair in pairs)
            collection.Add(pair[0], pair[1]);
        return await plugin.RunCommand(args[0], collection);
    }
}
