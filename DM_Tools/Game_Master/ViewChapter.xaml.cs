/*
 * Shows one chapter's notes and its campaign's quests as two searchable lists on a tabbed page.
 * The constructor fills both lists and the header title from the campaign and chapter it is given,
 * and the handlers share those two fields. Tapping an item or an add button pushes a detail or
 * creation page and hands it the matching list view. Deleting the chapter removes it from the
 * campaign, saves, and returns to the previous page.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DM_Tools.Game_Master_Tools;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewChapter : TabbedPage
    {
        Campaign newCamp;
        Chapter newChapter;
        public ViewChapter(Campaign campIN, Chapter chapterIN)
        {
            InitializeComponent();
            QuestListView.ItemsSource = campIN.getQuests();
            newCamp = campIN;
            newChapter = chapterIN;
            Header.Title = chapterIN.Title;
            // Clearing ItemsSource before assigning makes the list rebind even if the same
            // collection is handed back.
            NoteListView.ItemsSource = null;
            NoteListView.ItemsSource = newChapter.getNotes();

        }
        // Notes

        void noteSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            lock(newChapter){
            NoteListView.BeginRefresh();
            // Empty or whitespace-only text restores the full list. Otherwise the match is a
            // case-insensitive substring test on Name, so "dra" matches "Dragon Lair".
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                NoteListView.ItemsSource = newChapter.getNotes();
            else
                NoteListView.ItemsSource = newChapter.getNotes().Where(i => i.Name.ToLower().Contains(e.NewTextValue.ToLower()));
            NoteListView.EndRefresh();
            }
        }

        async void NoteListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var i = ((Note)NoteListView.SelectedItem); 
            await Navigation.PushAsync(new ViewNote(newCamp, newChapter, i, NoteListView));
            // PushAsync returns once the note page is shown, not when it closes, so this refresh
            // runs before the user comes back.
            NoteListView.ItemsSource = null;
            NoteListView.ItemsSource = newChapter.getNotes();

        }

        async void addNote_Clicked(object sender, EventArgs e)
        {
            Note newNote = new Note();
            await Navigation.PushAsync(new NewNote(newCamp, newChapter, newNote, NoteListView));
            NoteListView.ItemsSource = null;
            NoteListView.ItemsSource = newChapter.getNotes();
        }
        async void deleteChapter_Clicked(object sender, EventArgs e)
        {
            var upload = await DisplayActionSheet("Are you sure you want to delete this Chapter", "Cancel", null, "Yes", "No");
            // Any answer other than "Yes" leaves the chapter in place.
            switch (upload)
            {
                case "Yes":
                    newCamp.removeChapter(newChapter);
                    // Saving before popping stores the removal before the page is left.
                    newCamp.saveCampaign();
                    await Navigation.PopAsync();
                    break;
                case "No":
                    break;
            }
        }

        //  Quests

        void SearchBar_OnTextChangedQuests(object sender, TextChangedEventArgs e)
        {
            QuestListView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                QuestListView.ItemsSource = newCamp.getQuests();
            else
                QuestListView.ItemsSource = newCamp.getQuests().Where(i => i.name.ToLower().Contains(e.NewTextValue.ToLower()));
            QuestListView.EndRefresh();
        }
        void onQuestClicked(System.Object sender, System.EventArgs e)
        {
            var quest = ((Quest)QuestListView.SelectedItem);
            // Because newCamp is passed by ref, ViewQuest's constructor can replace this page's
            // campaign reference.
            Navigation.PushAsync(new ViewQuest(ref quest, ref newCamp, QuestListView));
        }

        async void clickedNewQuest(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new NewQuest(ref newCamp, QuestListView));
        }
    }
}
