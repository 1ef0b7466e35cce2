using System;
using System.IO;
using DM_Tools.Game_Master_Tools;
using Xamarin.Forms.TextMode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DM_Tools.Tests
{
    /// <summary>Starts the real App on the text screen, with its own empty data folder.</summary>
    public abstract class Phone : IDisposable
    {
        protected readonly StringWriter Output = new StringWriter();
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own data folder and sees
        /// none of another test's campaigns.
        /// </summary>
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "dm-tools-tests", Guid.NewGuid().ToString("N"));
        protected TextScreen Screen;

        /// <summary>
        /// This sets a process-wide environment variable, so tests must not run in parallel. The
        /// assembly attribute above turns parallel runs off.
        /// </summary>
        protected Phone() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);

        protected string AppData => Path.Combine(DataFolder, "DM_Tools");

        /// <summary>
        /// This blocks on the async read so that tests stay synchronous.
        /// </summary>
        protected static string Clipboard => Xamarin.Essentials.Clipboard.GetTextAsync().Result;

        /// <summary>The campaign as saved in the app's data folder.</summary>
        protected Campaign Saved(string name = "Greyhawk")
        {
            // File.OpenRead throws if the campaign has not been saved yet under "name.campaign".
            using (var stream = File.OpenRead(Path.Combine(AppData, name + ".campaign")))
#pragma warning disable SYSLIB0011
                return (Campaign)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
#pragma warning restore SYSLIB0011
        }

        protected TextScreen Start()
        {
            Screen = new TextScreen(new App(), Output);
            return Screen;
        }

        /// <summary>Runs the commands as typed on the text screen, each answering its dialogs from <paramref name="answers"/>.</summary>
        protected string Run(string commands, params string[] answers)
        {
            // All answers are queued before any command runs. Dialogs from every command take them
            // in order, across the whole batch.
            foreach (var answer in answers)
                Screen.Answers.Enqueue(answer);
            // Each line of the string is typed as one separate command.
            foreach (var command in commands.Split('\n'))
                Screen.Command(command);
            // A test fails on any error the screen recorded, even if the final output looks right.
            Assert.Empty(Screen.Errors);
            return Screen.Show();
        }

        public void Dispose()
        {
            // The folder exists only once something has been saved. A test that saves nothing
            // leaves nothing to delete.
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }
}
