// Stand-in for Xamarin.Forms' Android platform services (what Forms.Init registers on a phone):
// Device.PlatformServices, the system resources, the store of Application.Properties, the device's
// screen and the animation ticker.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !Phone.IsMainThread;
        /// <summary>
        /// The theme is fixed at Light in this stub, unlike Xamarin.Forms on Android, which reports
        /// Dark when the device is in night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Phone.BeginInvokeOnMainThread(action);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => Phone.StartTimer(interval, callback);
        public Ticker CreateTicker() => new PhoneTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Union(Phone.AppAssemblies).ToArray();
        /// <summary>
        /// The URI is only printed here, unlike Xamarin.Forms on Android, which starts an activity
        /// to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);
        public void QuitApplication() => Phone.Close();
        /// <summary>
        /// Every name gives Color.Default in this stub, unlike Xamarin.Forms on Android, which maps
        /// its named platform colors to the device's own colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        // The sizes Xamarin.Forms' Android platform gives.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Large: return 18;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return await new HttpClient().GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

        // Nothing is drawn, so a view asks for no room of its own.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    /// <summary>
    /// The phone shows animations with its animation scale off: each one ends at once.
    /// </summary>
    class PhoneTicker : Ticker
    {
        public override bool SystemEnabled => false;
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    /// <summary>
    /// A phone of 360 x 640 density-independent pixels at density 3, upright.
    /// </summary>
    class PhoneInfo : DeviceInfo
    {
        public PhoneInfo() { CurrentOrientation = DeviceOrientation.Portrait; }
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>
    /// The platform's text styles (Device.Styles), with the font sizes Android gives them.
    /// </summary>
    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            var sizes = new Dictionary<string, double>
            {
                [Device.Styles.TitleStyleKey] = 24, [Device.Styles.SubtitleStyleKey] = 16, [Device.Styles.BodyStyleKey] = 14,
                [Device.Styles.CaptionStyleKey] = 12, [Device.Styles.ListItemTextStyleKey] = 16, [Device.Styles.ListItemDetailTextStyleKey] = 14
            };
            foreach (var size in sizes)
                resources[size.Key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size.Value } } };
            return resources;
        }
    }

    /// <summary>
    /// Application.Properties, kept in PropertyStore.forms in Phone.DataDirectory as the Android
    /// platform keeps them in the app's storage, so they outlive the run.
    /// </summary>
    class PropertiesFile : IDeserializer
    {
        static string FilePath => Path.Combine(Phone.DataDirectory, "PropertyStore.forms");
        static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(FilePath))
                return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());
            using (var stream = File.OpenRead(FilePath))
                return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(Phone.DataDirectory);
            lock (serializer)
            {
                using (var stream = File.Create(FilePath + ".tmp"))
                    serializer.WriteObject(stream, new Dictionary<string, object>(properties));
                File.Move(FilePath + ".tmp", FilePath, true);
            }
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The app's own storage, a folder in Phone.DataDirectory.
    /// </summary>
    class AppStorage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(Phone.DataDirectory, "files", path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
