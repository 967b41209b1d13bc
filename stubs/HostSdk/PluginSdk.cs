// Stand-in for the host program's plug-in SDK: only the members that the plug-in and the host
// stand-in call. The script folder is the host's current directory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Threading.Tasks;
using XHE.Plugin;
using XHEPluginsCommon;
using XHEPluginsCommon.Attributes;
using XHEPluginsCommon.ForTests;

namespace XHE
{
    public static class XHEPlugins
    {
        /// <summary>A fresh path in the script folder, not yet a .wav; null without a script folder.</summary>
        public static Task<string> GetTestFilePathFromScriptFolderAsync()
        {
            string folder = PluginBase._Connector?.ScriptFolder;
            return Task.FromResult(folder == null ? null : Path.Combine(folder, "speech_" + Guid.NewGuid().ToString("N") + ".tmp"));
        }
    }
}

namespace XHE.Plugin
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginAttribute : Attribute { }

    public sealed class PluginCommandInfo
    {
        public PluginCommandInfo(string name) { Name = name; }
        public string Name { get; }
    }

    public abstract class PluginBase
    {
        /// <summary>The host program's side of the connection; the host sets it when it loads plug-ins.</summary>
        public static Connector _Connector;

        private readonly IEnumerable<TestContentItem> _testContent;

        protected PluginBase(ResourceManager resources, IEnumerable<TestContentItem> testContent)
        {
            Resources = resources;
            _testContent = testContent;
        }

        public ResourceManager Resources { get; }
        public abstract ICollection<PluginCommandInfo> Commands { get; }
        public abstract int PluginContentFlags { get; }
        public abstract string GetFullName(string language);
        public abstract Task<string> RunCommand(string command, NameValueCollection args);

        /// <summary>Copies the test content from the plug-in's own folder into the script folder.</summary>
        protected Task InitTest()
        {
            string pluginFolder = Path.GetDirectoryName(GetType().Assembly.Location);
            foreach (var item in _testContent)
                File.Copy(Path.Combine(pluginFolder, item.RelativePath), Path.Combine(_Connector.ScriptFolder, Path.GetFileName(item.RelativePath)), true);
            return Task.CompletedTask;
        }
    }
}

namespace XHE.Plugin.Tools
{
    public static class FileTools
    {
        public static Task<string> GetFullPathFromScriptFolder(string path, Connector connector, FilePathAttribute attribute)
        {
            path ??= attribute?.DefaultFolder;
            if (path == null)
                return Task.FromResult<string>(null);
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            return Task.FromResult(Path.IsPathRooted(path) ? path : Path.Combine(connector.ScriptFolder, path));
        }
    }

    public static class StringObjectConverter
    {
        public static T convert_from_string<T>(string value) => (T)(object)value;

        public static string convert_to_string<T>(T value) => value == null ? "null" : value.ToString();
    }
}

namespace XHEPluginsCommon
{
    public class Connector
    {
        public string ScriptFolder => Directory.GetCurrentDirectory();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WorkClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CodeGenerationAttribute : Attribute
    {
        public CodeGenerationAttribute(string category, string description, string example, bool isAsync, bool isHidden) { }
    }
}

namespace XHEPluginsCommon.Tools
{
    public static class LoggerHelper
    {
        public static void LogError(string message) => Console.Error.WriteLine(message);
    }
}

namespace XHEPluginsCommon.ForTests
{
    public sealed class TestContentItem
    {
        public string RelativePath { get; init; }
    }

    public static class TestContentItemFactory
    {
        public static TestContentItem CreateManualItem(string relativePath) => new TestContentItem { RelativePath = relativePath };
    }
}

namespace XHEPluginsCommon.Attributes
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class FilePathAttribute : Attribute
    {
        public FilePathAttribute(string defaultFolder = null) { DefaultFolder = defaultFolder; }
        public string DefaultFolder { get; }
    }

    /// <summary>Reads a string from the Properties.Resources of the given type's assembly.</summary>
    internal static class LocalizedText
    {
        public static string Get(string key, Type type)
        {
            var assembly = type.Assembly;
            return new ResourceManager(assembly.GetName().Name + ".Properties.Resources", assembly).GetString(key);
        }
    }

    public sealed class LocalizedPluginDisplayNameAttribute : Attribute
    {
        public LocalizedPluginDisplayNameAttribute(string key, Type type) { }
    }

    public sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly Type _type;
        public LocalizedCategoryAttribute(string key, Type type) : base(key) { _type = type; }
        protected override string GetLocalizedString(string value) => LocalizedText.Get(value, _type);
    }

    public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string key, Type type) : base(LocalizedText.Get(key, type)) { }
    }

    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string key, Type type) : base(LocalizedText.Get(key, type)) { }
    }
}
