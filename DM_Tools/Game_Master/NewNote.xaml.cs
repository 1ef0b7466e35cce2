/*
 * A Xamarin.Forms page for editing an existing note in a chapter, or adding a new one, that
 * belongs to a campaign. The constructor fills the two entries from the passed note, and the save
 * button is shown only while both entries hold non-empty text. On save, the note is updated in
 * place or a new one is added, the campaign is saved, the caller's ListView is rebound, and the
 * page closes.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DM_Tools.Game_Master_Tools;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewNote : ContentPage
    {
        private Campaign newCamp = null;
        private Chapter newChapter = null;
        private Note newNote = null;
        private ListView newNoteListView = null;
        /// <summary>
        /// noteIN must not be null because its Name is read at once; a blank note that isn't in the
        /// chapter puts save on the create path.
        /// </summary>
        public NewNote(Campaign campIN, Chapter chapterIN, Note noteIN, ListView noteListViewIN)
        {
            InitializeComponent();

            newCamp = campIN;
            newChapter = chapterIN;
            newNote = noteIN;
            newNoteListView = noteListViewIN;

            if(newNote.Name != null)
            {
                NotesName.Text = newNote.Name;
            }

            if(newNote.getNote() != null)
            {
                NotesForNote.Text = newNote.getNote();
            }


            // For example, a name of "Tavern" with an empty body hides the button; the two
            // handlers below apply the same test on every edit.
            if (NotesName.Text != null && NotesName.Text != "" && NotesForNote.Text != null && NotesForNote.Text != "")
            {
                saveNote.IsVisible = true;
            }
            else
            {
                saveNote.IsVisible = false;
            }
        }

        private void NotesName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (NotesName.Text != null && NotesName.Text != "" && NotesForNote.Text != null && NotesForNote.Text != "")
            {
                saveNote.IsVisible = true;
            }
            else
            {
                saveNote.IsVisible = false;
            }
        }

        private void NotesForNote_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (NotesName.Text != null && NotesName.Text != "" && NotesForNote.Text != null && NotesForNote.Text != "")
            {
                saveNote.IsVisible = true;
            }
            else
            {
                saveNote.IsVisible = false;
            }
        }

        private async void saveNote_Clicked(object sender, EventArgs e)
        {
            // Whether the chapter already holds this note decides between editing it and adding a
            // new one.
            if (newChapter.getNotes().Contains(newNote))
            {
                newNote.Name = NotesName.Text;
                newNote.changeNote(NotesForNote.Text);
                newCamp.saveCampaign();
                newNoteListView.BeginRefresh();
                // Setting ItemsSource back to the same list would not count as a change, so
                // clearing it first makes the ListView reload.
                newNoteListView.ItemsSource = null;
                newNoteListView.ItemsSource = newChapter.getNotes();
                newNoteListView.EndRefresh();
                await Navigation.PopAsync();
            }
            else
            {
                // The note passed in is replaced, not added, and the new note is built from the
                // entry texts.
                newNote = new Note(NotesName.Text, NotesForNote.Text);
                newChapter.addNote(newNote);
                newCamp.saveCampaign();
                newNoteListView.BeginRefresh();
                newNoteListView.ItemsSource = null;
                newNoteListView.ItemsSource = newChapter.getNotes();
                newNoteListView.EndRefresh();
                await Navigation.PopAsync();
            }
        }
    }
}
