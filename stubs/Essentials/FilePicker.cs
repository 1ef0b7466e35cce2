// Stand-in for Xam.Plugin.FilePicker (not served here): the text screen asks for the path of the file to pick.
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;
using Xamarin.Forms.TextMode;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public string FilePath { get; }
        public string FileName => Path.GetFileName(FilePath);

        public FileData(string filePath) => FilePath = filePath;

        public Stream GetStream() => File.OpenRead(FilePath);
    }

    public interface IFilePicker
    {
        Task<FileData> PickFile(string[] allowedTypes = null);
    }
}

namespace Plugin.FilePicker
{
    public static class CrossFilePicker
    {
        public static IFilePicker Current { get; } = new ScreenPicker();

        sealed class ScreenPicker : IFilePicker
        {
            /// <summary>An empty answer cancels: null, as when the user backs out of the picker.</summary>
            public async Task<FileData> PickFile(string[] allowedTypes = null)
            {
                var path = await TextScreen.Ask(new Dialog("Pick a file", "Type the file's path (an empty line cancels)") { IsPrompt = true });
                return string.IsNullOrWhiteSpace(path) ? null : new FileData(path.Trim());
            }
        }
    }
}
