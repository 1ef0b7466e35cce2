/*
 * Builds the start page, which reads every saved campaign file in the app data folder when it is
 * constructed and whose buttons open the creation tools, game tools and info pages. The loaded
 * campaigns are held in one list that is handed to the game tools page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xamarin.Essentials;
using DM_Tools.Game_Master_Tools;

namespace DM_Tools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Filled only in the constructor, so campaign files saved later do not appear here until a
        /// new MainPage is built.
        /// </summary>
        List<Campaign> gameList = new List<Campaign>();
        public MainPage()
        {
            InitializeComponent();
            var dirs = Directory.GetFiles(FileSystem.AppDataDirectory, "*.campaign");
            Console.WriteLine(FileSystem.AppDataDirectory);
            foreach (var item in dirs)
            {
                // A file that fails to open or deserialize is logged and skipped, so one bad file
                // does not stop the rest from loading.
                try
                {
                    var path = Path.Combine(FileSystem.AppDataDirectory, item);
                    var formatter = new BinaryFormatter { Binder = new SaveFileBinder() };

                    using (var stream = new FileStream(path, FileMode.Open))
                    {
                        Campaign newList = formatter.Deserialize(stream) as Campaign;

                        stream.Close();
                        gameList.Add(newList);
                    }
                }
                catch
                {
                    Console.WriteLine("Invalid/Corrupted File Type");
                }

            }

        }
        async void creationButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CreationToolsHome());
        }

        async void gameToolsSelected(object sender, EventArgs e)
        {
            // Passes this page's list, so the game tools page gets the campaigns loaded at
            // startup.
            await Navigation.PushAsync(new GameTools(gameList));

        }

        async void info_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Info());
        }
    }
}
