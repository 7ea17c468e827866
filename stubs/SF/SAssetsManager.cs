// Small replacement for the SF asset manager. An address is the asset file's path from the project's
// root, shipped beside the program; the file holds the asset's serialized fields as JSON.
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace SF
{
    public class SAssetsManager
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static SAssetsManager Instance { get; } = new SAssetsManager();

        /// <summary>Starts loading the asset in the background.</summary>
        public AssetHandle<T> LoadAsset<T>(string address) => new AssetHandle<T>(Task.Run(() =>
            JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, address)), options)));
    }

    public class AssetHandle<T>
    {
        readonly Task<T> loading;

        public AssetHandle(Task<T> loading) => this.loading = loading;

        /// <summary>Blocks until the asset has loaded and returns it.</summary>
        public T WaitForCompletion() => loading.GetAwaiter().GetResult();
    }
}
