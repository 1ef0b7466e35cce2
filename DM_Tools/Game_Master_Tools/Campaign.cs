using NPC_and_Merchant;
using NPC_Generator;
using System.IO;
using Xamarin.Essentials;
using System.Collections.Generic;
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DM_Tools.Game_Master_Tools
{
    /// <summary>
    /// Stores many aspects of the active game so that it can be saved and loaded.
    /// </summary>
    [System.Serializable()]
	public class Campaign
	{
		/// <summary>
		/// Loading a .campaign file through BinaryFormatter does not run a constructor or field
		/// initializer, so every field holds exactly what was saved. Field types must stay within
		/// what SaveFileBinder admits: this assembly's types, primitives, string, StringBuilder,
		/// and arrays or List&lt;&gt; of those.
		/// </summary>
		public string name { get; set; }
		/// <summary>
		/// This field has no initializer. getWorldNotes creates it holding "No notes" on first
		/// read.
		/// </summary>
		private System.Text.StringBuilder WorldNotes;
		private string era = "";
		private string worldName = "";
        private List<NPC_Generator.Person> playerList = new List<NPC_Generator.Person>() ;
        private List<NPC_Generator.Person> shopList = new List<NPC_Generator.Person>();
		private List<Quest> quests = new List<Quest>();
		private List<Town> towns;
		private List<Chapter> chapters = new List<Chapter>();
        private List<Encounter> encounters = new List<Encounter>();
        /// <summary>
        /// This stays null until a notes accessor below creates the list.
        /// </summary>
        private List<Note> notes;
        private bool autoRoll;
        private bool enemyOrder;
        private int timerCombat = -1;

		/*
         * Campaign class to create default settings
         */
        public Campaign()
		{
            autoRoll = false;
            enemyOrder = true;
            timerCombat = 20;
            // This constructor leaves name, WorldNotes and notes null. towns is set here because
            // its add and remove methods have no null guard.
            towns = new List<Town>();
    }

		/*
         * Campaign class to create a new Campaign with variables
         */
		public Campaign(string nameIN, string eraIN, string worldNameIN, List<NPC_Generator.Person> playerListIN, List<NPC_Generator.Person> shopListIN, List<Quest> questListIN, List<Town> townListIN, List<Chapter> chaptersIN, List<Encounter> encountersIN)
		{
			// The lists are stored by reference, not copied, so later changes through the caller's
			// lists show up here. playerList, shopList, quests and towns must not be null, because
			// their methods have no null guard; chapters and encounters are guarded.
			this.name = nameIN;
			this.era = eraIN;
			this.worldName = worldNameIN;
			this.playerList = playerListIN;
			this.shopList = shopListIN;
			this.quests = questListIN;
			this.towns = townListIN;
			this.chapters = chaptersIN;
            this.encounters = encountersIN;
            this.autoRoll = false;
            this.enemyOrder = true;
            this.timerCombat = 20;
        }

        /// <summary>
        /// Returns chapters or makes a new chapter list if it's null.
        /// </summary>
        public List<Chapter> getChapters()
        {
            // The list is created on first use, so callers never receive null.
            if (this.chapters == null)
                this.chapters = new List<Chapter>();
            return this.chapters;
        }

        /// <summary>
        /// Adds chapter to the list or makes it a new list to add to.
        /// </summary>
        public void addChapter(Chapter chapIN)
        {
            if (this.chapters == null)
                this.chapters = new List<Chapter>();
            this.chapters.Add(chapIN);
        }

        /// <summary>
        /// Removes chapter from the list or makes it a new list to remove from.
        /// </summary>
        public void removeChapter(Chapter chapIN)
        {
            if (this.chapters == null)
                this.chapters = new List<Chapter>();
            // Chapter does not override Equals, so this removes by reference. The renumbering
            // below runs even if the chapter was not found.
            this.chapters.Remove(chapIN);
            // Every title is rewritten from its position, and any custom title is lost. Example:
            // removing the 2nd of three chapters leaves "Chapter 1" and "Chapter 2".
            for (int i = 0; i < this.chapters.Count; i++)
            {
                this.chapters[i].Title = "Chapter " + (i + 1).ToString();
            }
        }


        /*
		 * Returns the Campaign's name. 
		 */
        public string getName()
		{
			return this.name;
		}

		/*
		 * Sets the Campaign's name with the string that is passed. 
		 */
		public void setName(string nameIN)
		{
			this.name = nameIN;
		}


		/*
		 * Returns the campaign's era if it has one or sets it as another string if it was null or not found.
		 */
		public string getEra()
		{
			// Only null is replaced; the initial "" is returned as it is. The default is stored in
			// the field, so the next save writes it.
			if (era == null)
			{
				this.era = "Random Era";
			}
			return this.era;
		}

		/*
		 * Sets the Campaign's era with the string that is passed. 
		 */
		public void setEra(string eraIN)
		{
			this.era = eraIN;
		}

		/*
		 * Returns the Campaigns world name.
		 */
		public string getWorldName()
		{
			if (this.worldName == null)
			{
				this.worldName = "New World";
			}
			return this.worldName;
		}

		/*
		 * Sets the campaigns world name with the string that is passed.
		 */
		public void setWorldName(string worldIN)
		{
			this.worldName = worldIN;
		}

		/*
		 * Returns the worldNotes. Also sets them to default if nothing has been added.
		 */
		public StringBuilder getWorldNotes()
		{
			// The same builder is returned each time, so callers edit the stored notes in place.
			// Appending to a fresh one adds text after "No notes".
			if (this.WorldNotes == null)
			{
				this.WorldNotes = new System.Text.StringBuilder();
				this.WorldNotes.Append("No notes");
			}
			return this.WorldNotes;
		}

		/*
		 * This returns the list of players saved for the current Campaign.
		 */
		public List<Person> getPlayerList()
		{
			// This is the live list; changes made through it are saved with the campaign.
			return this.playerList;
		}
        /// <summary>
        /// Adds a player to the Campaign's player list, playerList.
        /// </summary>
        public void addPlayer(Person playerIN)
        {
            this.playerList.Add(playerIN);
        }

        /// <summary>
        /// Removes a player from the Campaign's player list, playerList.
        /// </summary>
        public void removePlayer(Person playerIN)
        {
            this.playerList.Remove(playerIN);
        }

        /*
		 * This returns the list of quests saved for the current Campaign.
		 */
        public List<Quest> getQuests()
		{
			return this.quests;
		}

		/*
		 * Adds a quest to the Campaign's quest list, quests.
		 */
		public void addQuest(Quest questIN)
		{
			this.quests.Add(questIN);
		}

        public void removeQuest(Quest questIN)
        {
            this.quests.Remove(questIN);
        }

		public void addShop(Person personIN)
		{
			this.shopList.Add(personIN);
		}
		public void removeShop(Person personIN)
		{
			this.shopList.Remove(personIN);
		}

		public List<Person> getShops()
		{
			return this.shopList;
		}
		public List<Town> getTowns()
		{
			// This returns null if the second constructor was given null.
			return this.towns;
		}
		public void addTown(Town townIN)
		{
			this.towns.Add(townIN);
		}
		public void removeTown(Town townIN)
		{
			this.towns.Remove(townIN);
		}
        public List<Note> getNotes()
        {
            if (this.notes == null)
                this.notes = new List<Note>();
            return this.notes;
        }
        public void addNote(Note noteIN)
        {
            if (this.notes == null)
                this.notes = new List<Note>();
            this.notes.Add(noteIN);
        }
        public void removeNote(Note noteIN)
        {
            if (this.notes == null)
                this.notes = new List<Note>();
            this.notes.Remove(noteIN);
        }

        public void addEncounter(Encounter encounterIN)
        {
            if (this.encounters == null)
                this.encounters = new List<Encounter>();
            this.encounters.Add(encounterIN);
        }
        public void removeEncounter(Encounter encounterIN)
        {
            if (this.encounters == null)
                this.encounters = new List<Encounter>();
            this.encounters.Remove(encounterIN);
        }

        public List<Encounter> getEncounters()
        {
            if (this.encounters == null)
                this.encounters = new List<Encounter>();
            return this.encounters;
        }

        /// <summary>
        /// The file name is name + ".campaign" in the app data folder. Two campaigns with the same
        /// name write to the same file, and the last save wins. The lock only orders saves made on
        /// this same instance.
        /// </summary>
        public void saveCampaign()
        {
            lock (this)
            //Save our Campaign, word.campaign is an extension that doesn't really do anything but makes us feel nice
            {
                IFormatter formatter = new BinaryFormatter();
                var fileName = this.name + ".campaign";
                var filePath = Path.Combine(FileSystem.AppDataDirectory, fileName);
                FileStream stream;
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    stream = new FileStream(filePath, FileMode.Create);
                    // This writes the whole object graph, so every list and the items they hold go
                    // into the file.
                    formatter.Serialize(stream, this);
                    stream.Close();
                }
                else
                {
                    stream = new FileStream(filePath, FileMode.Create);
                    formatter.Serialize(stream, this);
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// The file is named after newGame, not this campaign, which is the same file
        /// newGame.saveCampaign would write. The lock is taken on this instance, not on newGame.
        /// </summary>
        public void saveCopyCampaign(Campaign newGame)
        {
            lock(this)
            //Save our Campaign, word.campaign is an extension that doesn't really do anything but makes us feel nice
            {
                IFormatter formatter = new BinaryFormatter();
                var fileName = newGame.name + ".campaign";
                var filePath = Path.Combine(FileSystem.AppDataDirectory, fileName);
                FileStream stream;
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                    stream = new FileStream(filePath, FileMode.Create);
                    formatter.Serialize(stream, newGame);
                    stream.Close();
                }
                else
                {
                    stream = new FileStream(filePath, FileMode.Create);
                    formatter.Serialize(stream, newGame);
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// This toggles rather than sets: each call flips autoRoll.
        /// </summary>
        public void setAutoRoll()
        {
            if(!autoRoll)
            {
                this.autoRoll = true;
            }
            else
            {
                this.autoRoll = false;
            }
        }
        public bool getAutoRoll()
        {
            return this.autoRoll;
        }
        /// <summary>
        /// This toggles rather than sets: each call flips enemyOrder.
        /// </summary>
        public void setEnemyOrder()
        {
            if (!this.enemyOrder)
            {
                this.enemyOrder = true;
            }
            else
            {
                this.enemyOrder = false;
            }
        }
        public bool getEnemyOrder()
        {
            return this.enemyOrder;
        }
        /// <summary>
        /// No range check is done here. Both constructors start the value at 20.
        /// </summary>
        public void setTimerCombat(int timeIN)
        {
            this.timerCombat = timeIN;
        }
        public int getTimerCombat()
        {
            return this.timerCombat;
        }
    }

    /// <summary>
    /// Stores an individual chapter that holds NPCs, merchants, quest, text etc.
    /// the goal is to be able to have an electronic version of a DM's game bible.
    /// </summary>
    [Serializable]
    public class Chapter
    {
        public string Title { get; set; }
        private List<Note> notes = new List<Note>();

        public Chapter(string TitleIN)
        {
            this.Title = TitleIN;
        }

        public List<Note> getNotes()
        {
            if (this.notes == null)
                this.notes = new List<Note>();
            return this.notes;
        }

        /// <summary>
        /// A note with the same Name (compared with ==, so case-sensitive) is replaced, and the new
        /// one goes at the end. Example: A, B, C plus a new B gives A, C, B.
        /// </summary>
        public void addNote(Note noteIN)
        {
            if (this.notes == null)
                this.notes = new List<Note>();
            bool isFound = false;
            // This is only a placeholder; it is never added to the list.
            Note noteRemoved = new Note();
            foreach (Note n in notes)
            {
                if (noteIN.Name == n.Name)
                {
                    noteRemoved = n;
                    isFound = true;
                }
            }
            if (isFound)
            {
                notes.Remove(noteRemoved);
            }
            notes.Add(noteIN);
        }

        public void removeNote(Note noteIN)
        {
            if (this.notes == null)
                this.notes = new List<Note>();
            this.notes.Remove(noteIN);
        }
    }

    [Serializable]
    public class Encounter
    {
        public string Name { get; set; }
        /// <summary>
        /// This has no initializer and is null until assigned. The edit constructor of
        /// EcounterCreator reads its Count.
        /// </summary>
        public List<Person> monsterList { get; set; }

        public Encounter() { }
    }

    [Serializable]
    public class Note
    {
        public string Name { get; set; }
        private string note = "";
        private List<Node> items = new List<Node>();

        public Note(string NameIN, string noteIN)
        {
            this.Name = NameIN;
            this.note = noteIN;
        }

        public Note()
        {
        }

        public string getNote()
        {
            return this.note;
        }
        public void changeNote(string noteIN)
        {
            this.note = noteIN;
        }
        public void addToLoot(Node lootIN)
        {
            if (this.items == null)
                this.items = new List<Node>();
            this.items.Add(lootIN);
        }
        public void removeFromLoot(Node lootIN)
        {
            if (this.items == null)
                this.items = new List<Node>();
            this.items.Remove(lootIN);
        }
        /// <summary>
        /// This can set the list to null; the other loot methods recreate it.
        /// </summary>
        public void setLoot(List<Node> itemsIN)
        {
            this.items = itemsIN;
        }
        public List<Node> getLoot()
        {
            if (this.items == null)
                this.items = new List<Node>();
            return this.items;
        }
    }
    /// <summary>
    /// Class that stores a Quest. Has variables for default, name, type, xp, etc.
    /// </summary>
    [Serializable]
    public class Quest
    {
        public string name { get; set; }
        /// <summary>
        /// getStatus reads isCompleted, not this string.
        /// </summary>
        public string status { get; set; }
        private string type;
        private int experience;
        private bool isCompleted;
        private List<string> notes = new List<string>();


        /// <summary>
        /// Default Quest variables.
        /// </summary>
        public Quest(string nameIN, string typeIN, int experienceIN)
        {
            this.name = nameIN;
            this.type = typeIN;
            this.experience = experienceIN;
        }

        /// <summary>
        /// Returns the Quest's name. Same as Person's name.
        /// </summary>
        public string getName()
        {
            return this.name;
        }
        /// <summary>
        /// Sets the Quest's name with the string that is passed. Same as Person's name.
        /// </summary>
        public void setName(string nameIN)
        {
            this.name = nameIN;
        }

        /// <summary>
        /// Returns the Quest's category.
        /// </summary>
        /// <returns></returns>
        public string getType()
        {
            return this.type;
        }
        /// <summary>
        /// Sets the Quest's category with the passed in string.
        /// </summary>
        public void setType(string typeIN)
        {
            this.type = typeIN;
        }

        /// <summary>
        /// Returns the Quest's experience points awarded if Quest is completed.
        /// </summary>
        public int getXP()
        {
            return this.experience;
        }
        /// <summary>
        /// Sets the Quest's experience points with passed in integer.
        /// </summary>
        public void setXP(int xpIN)
        {
            this.experience = xpIN;
        }

        /// <summary>
        /// Sets boolean that represents if the Quest is completed.
        /// </summary>
        public void complete()
        {
            this.isCompleted = true;
        }
        /// <summary>
        /// Sets boolean back to false as if it was not completed.
        /// </summary>
        public void notCompleted()
        {
            this.isCompleted = false;
        }
        /// <summary>
        /// Returns boolean that represents if the Quest is completed or not.
        /// </summary>
        /// <returns></returns>
        public bool getStatus()
        {
            return this.isCompleted;
        }

        /// <summary>
        /// Returns Quest's notes.
        /// </summary>
        public List<string> getNotes()
        {
            return this.notes;
        }
        /// <summary>
        /// Adds note to List of notes.
        /// </summary>
        public void addNote(string noteIN)
        {
            this.notes.Add(noteIN);
        }

        /// <summary>
        /// Removes note from List of notes.
        /// </summary>
        public void removeNote(string noteIN)
        {
            // This removes only the first equal string; strings compare by value.
            this.notes.Remove(noteIN);
        }
	}
}
