/*
 * Keeps an in-memory list of Person records, filled once at construction from the .player files in
 * the app data directory and kept in step with those files afterwards. Additions are saved through
 * the person's own save method. Removals delete the file named from the person's name and race.
 * Files written later appear only in a new instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Xamarin.Essentials;
using System.Runtime.Serialization.Formatters.Binary;

using NPC_Generator;

namespace DM_Tools.Monster_Library
{
    class customMonsters
    {
        Random newRandom = new Random();
        public List<Person> customMonsterList = new List<Person> { };
        public customMonsters()
        {
            
            // GetFiles returns full paths, so the Path.Combine below returns each one unchanged
            // because its second argument is rooted.
            string[] results = Directory.GetFiles(FileSystem.AppDataDirectory, "*.player");
            Console.WriteLine(FileSystem.AppDataDirectory);
            // A single try covers the whole loop, so the first unreadable file ends loading; files
            // already read stay in the list.
            try
            {
                foreach (string filename in results)
                {
                    string path = Path.Combine(FileSystem.AppDataDirectory, filename);
                    BinaryFormatter formatter = new BinaryFormatter { Binder = new Game_Master_Tools.SaveFileBinder() };
                    using FileStream fs = new FileStream(path, FileMode.Open);
                    // When the deserialized object is not a Person, the as-cast gives null instead
                    // of throwing, and that null is still added.
                    Person openPerson = formatter.Deserialize(fs) as Person;
                    customMonsterList.Add(openPerson);
                    fs.Close();
                }
            }
            catch
            {
                Console.WriteLine("Invalid/Corrupted File Type");
            }

        }
        public List<Person> getCustomMonsters()
        {
            // Returns the live list rather than a copy, so changes made by callers show up in this
            // instance.
            return customMonsterList;
        }

        public void addMonster(Person personIN)
        {
            customMonsterList.Add(personIN);
            personIN.savePerson();
        }

        public void removeMonster(Person personIN)
        {
            customMonsterList.Remove(personIN);
            if (personIN.name == null)
            {
                // The passed person itself is changed. For example, name "Grok" and Race "Orc"
                // give "GrokOrc.player", while a null name gives "Orc.player".
                personIN.name = "";
            }

            String remName = personIN.name + personIN.Race +  ".player";
            string path = Path.Combine(FileSystem.AppDataDirectory, remName);
            try {
                Console.WriteLine(FileSystem.AppDataDirectory);

                // A missing file is skipped without error, and any exception from the delete is
                // caught and only logged.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch
            {
                Console.WriteLine("Campaign Missing");
            }

        }

    }
}
