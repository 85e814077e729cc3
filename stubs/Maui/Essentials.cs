// Stand-in for MAUI Essentials and MAUI's app hosting, which can't be had here:
// preferences kept in memory, a device that is an Android phone, a main thread that runs each action at once, and the app builder over Microsoft.Extensions.DependencyInjection.
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.Maui
{
    public interface IApplication { }
}

namespace Microsoft.Maui.Hosting
{
    public sealed class MauiApp(IServiceProvider services)
    {
        public IServiceProvider Services { get; } = services;

        public static MauiAppBuilder CreateBuilder() => new();
    }

    public sealed class MauiAppBuilder
    {
        public IServiceCollection Services { get; } = new ServiceCollection();

        public MauiApp Build() => new(Services.BuildServiceProvider());
    }

    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : class, IApplication
        {
            builder.Services.AddSingleton<IApplication, TApp>();
            return builder;
        }
    }
}

namespace Microsoft.Maui.Storage
{
    public static class Preferences
    {
        static readonly Dictionary<string, object> values = new();

        public static bool ContainsKey(string key) => values.ContainsKey(key);

        public static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) ? (T)value : defaultValue;

        public static void Set<T>(string key, T value) => values[key] = value;

        public static void Clear() => values.Clear();
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class MainThread
    {
        /// <summary>
        /// Runs on the caller's thread even off the main thread; MAUI posts the action to the main
        /// thread then.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => action();
    }
}

namespace Microsoft.Maui.Devices
{
    public readonly record struct DevicePlatform(string Name)
    {
        public static DevicePlatform Android { get; } = new("Android");
        public static DevicePlatform iOS { get; } = new("iOS");
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
    }
}

