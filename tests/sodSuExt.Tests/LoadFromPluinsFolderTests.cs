using System;
using System.IO;
using System.Reflection;
using Xunit;

public class LoadFromPluinsFolderTests
{
    // Under Mono the application-data folder follows $XDG_CONFIG_HOME. The plugin path keeps its
    // backslashes: on Linux they only resolve to folders with MONO_IOMAP=all set before mono starts,
    // so the file is written at the very path string the handler builds.
    [Fact]
    public void LoadsKnownNamesFromThePluginFolderOnly()
    {
        string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        string appData = Path.Combine(Path.GetTempPath(), "sodSuExt.Tests." + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(appData);
        try
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            string plugin = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SketchUp\\SketchUp 2017\\SketchUp\\Plugins\\sod_autostructure\\x64\\2017\\");
            Directory.CreateDirectory(Path.GetDirectoryName(plugin + "sodEngine.dll"));
            string engine = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sodEngine.dll");
            File.Copy(engine, plugin + "sodEngine.dll");
            File.Copy(engine, plugin + "sodWindow.dll");

            Assembly loaded = Module1.LoadFromPluinsFolder(null, new ResolveEventArgs("sodEngine, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null"));
            Assert.NotNull(loaded);
            Assert.Equal("sodEngine", loaded.GetName().Name);
            Assert.Null(Module1.LoadFromPluinsFolder(null, new ResolveEventArgs("Other.Library")));
            Assert.Null(Module1.LoadFromPluinsFolder(null, new ResolveEventArgs("sodWindow.resources, Culture=de")));
            Assert.Null(Module1.LoadFromPluinsFolder(null, new ResolveEventArgs("OxyPlot.resources")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
            Directory.Delete(appData, true);
        }
    }
}
