/*
 * Picks a random first name for a character from a race string and a gender string.
 * RandomFirstName tests the pair against a fixed chain of exact, case-sensitive comparisons. Human
 * names come from two arrays indexed by a random number, while each other listed race maps a
 * random index to a literal through an if/else ladder whose upper bound must equal its number of
 * branches. Half-Elf and Half-Orc reuse other races' lists by calling the method again with a
 * substituted race. All draws come from one Random held by the instance, and any unmatched pair
 * yields the initial default value.
 */
using System;

namespace NPC_Generator
{
    /// <summary>
    /// Holds no state besides the two name arrays and the generator, and the constructor does
    /// nothing, so an instance is ready to use as soon as it is created.
    /// </summary>
    class FirstName
    {
        /// <summary>
        /// Male human first names, each ending in a space so that appending another string leaves a
        /// gap between them. RandomFirstName indexes this array with a bound taken from its Length,
        /// so entries can be added or removed without touching any number elsewhere. Each entry has
        /// a one-in-Length chance per draw, and position carries no other meaning.
        /// </summary>
        string[] humanNamesMale = {"Aiden ", "Andre ", "Alec ", "Anton ", "Alec ", "Anton ", "Asa ", "Arden ", "Arden ", "Benton ", "Brent ",
           "Byron ", "Britt ", "Bertram ", "Cameron ", "Carlton ", "Chadwick ", "Cecil ", "Cletus ", "Conrad ", "Coy ", "Cyril ", "Clyde ", "Colton ",
           "Dale ", "Damon ", "Damion ", "Delmar ", "Delmar ", " Darius ", "Dave ", "Dion ", "Donn ", "Dusty ", "Dominick ", "Derrick ", "Desmond ",
           "Devon ", "Daron ", "Dario ", "Eli ", "Edward ", "Edgar ", "Elton ", "Ervin ", "Ethan ", "Ellsworth ", "Edmund ", "Eric ", "Evan ", "Felix ",
           "Felton ", "Fidel ", "Fausto ", "Frank ", "Foster ", "Fred ", "Fritz ", "Fredric ", "Gerry ", "Gale ", "Gavin ", "Garth ", "Gary ", "Greg ",
           "Harold ", "Hans ", "Harry ", "Harry ", "Hayden ", "Hector ", "Hunter ", "Herman ", "Irvan ", "Ike ", "Ivan ", "Ian ", "Jack ", "Jacob ", "Jayson ", "Jude ", "Jim ",
           "Joseph ", "John ", "Kennith ", "Kirk ", "Kelvin ", "Kip ", "Lance ", "Lucio ", "Lionel ", "Luke ", "Mark ", "Marlin ", "Monte ", "Micheal ", "Micah ", "Neil ",
           "Noel ", "Otis ", "Oliver ", "Owen ", "Parker ", "Peter ", "Preston ", "Quinn ", "Rodger ", "Reuben ", "Raul ", "Reyes ", "Rhett ", "Rick ", "Ryan ", "Ryan ",
           "Roy ", "Russell ", "Sam ", "Scott ", "Sean ", "Shelton ", "Seth ", "Tom ", "Theo ", "Tony ", "Tristan ", "Tyler ", "Tyson ", "Vance ", "Virgil ", "Wade ", "Walton ",
           "Will ", "Wilson ", "Wes ", "Xavier ", "Zane ", "Zack "};

        /// <summary>
        /// Female human first names, used the same way as the male array: each entry keeps a
        /// trailing space, and the draw range comes from this array's own Length, so its size is
        /// independent of the male list.
        /// </summary>
        string[] humanNamesFemale = {"Adria ", "Ada ", "Abbie ", "Allie ", "Anya ", "Audrey ", "Bailey ", "Beth ", "Brenda ", "Brigette ", "Britney ", "Camie ", "Cecil ", "Celia ", "Cierra ", 
            "Claire ", "Clarita ", "Cira ", "Charlotte ", "Carli ", "Cora ", "Dacia ", "Dani ", "Debrah ", "Dina ", "Dalia ", "Daisy ", "Dianne ", "Dona ", "Dawn ", "Deb ", "Denice ", "Ellie ", "Elizabeth ",
            "Eda ", "Ericka ", "Edwina ", "Elva ", "Ettie ", "Erin ", "Emma ", "Evelin ", "Elia ", "Emily ", "Ethyl ", "Fae ", "Fran ", "Farrah ", "Fiona ", "Gala ", "Gail ", "Gene ", "Gina ", "Gilda ", 
            "Gretta ", "Gwen ", "Glinda ", "Gwenda ", "Ginger ", "Gita ", "Hailey ", "Hazel ", "Hollie ", "Heidi ", "Hildred ", "Hattie ", "Holly ", "Ilda ", "Iris ", "Isa ", "Isabel ", "Jacelyn ", "Jackie ", "Jade ",
            "Jen ", "Jenna ", "Jessie ", "Jessica ", "Kia ", "Kara ", "Kali ", "Kendra ", "Lea ", "Loretta ", "Lasandra ", "Lucile ", "Mable ", "Marla ", "Mary ", "Mae ", "Min ", "Nella ", "Nicki ", "Natalia ",
            "Ola ", "Olivia ", "Petra ", "Pricilla ", "Pamela ", "Qiana ", "Rachel ", "Reta ", "Rita ", "Rose ", "Ray ", "Robbin ", "Ruth ", "Rebecca ", "Rosetta ", "Sharen ", "Sixta ", "Sidney ", "Stacie ", "Sena ",
            "Tabitha ", "Tera ", "Tess ", "Tori ", "Tia ", "Trish ", "Velda ", "Violet ", "Velia ", "Winnie ", "Wendy ", "Winter ", "Willa ", "Xenia ", "Zena ", "Zoey "};

        /// <summary>
        /// Created once per instance and reused by every call, including the recursive Half-Elf and
        /// Half-Orc calls, so consecutive names come from one advancing sequence rather than from
        /// fresh generators. System.Random is not thread-safe, so sharing one FirstName across
        /// threads needs outside locking.
        /// </summary>
        Random rnd = new Random();

        /// <summary>
        /// Empty because both arrays and the generator are set by field initializers, which run
        /// before this body does.
        /// </summary>
        public FirstName()
        {

        }
        /// <summary>
        /// Returns one first name with a trailing space for the given race and gender. Both strings
        /// are compared with ==, which is ordinal and case-sensitive, so "human" or "Male " falls
        /// through to the default. A null argument matches no test and also yields the default
        /// without throwing. Branches are checked top to bottom and the first match returns at
        /// once. Order therefore matters only for Half-Elf and Half-Orc, which match on race alone
        /// and ignore the gender test.
        /// </summary>
        public string RandomFirstName(string RaceIN, string GenderIN)
        {
            // Default kept when no race and gender pair matches, for instance "Tiefling" with
            // "Other", an unknown race, or null arguments. In the ladder branches it would also be
            // the value left by a drawn index that no else-if handles. The bounds below are chosen
            // so that case does not arise.
            string namesOut = "Hobo";
            // Human names are drawn from the arrays rather than from a ladder, so the range
            // follows the array size automatically.
            if (RaceIN == "Human" && GenderIN == "Male")
            {
                // Random.Next(min, max) includes min and excludes max, so Next(0, Length) yields 0
                // through Length - 1, always a valid index. If the array were empty, Next(0, 0)
                // would return 0 and the indexing on the next line would throw
                // IndexOutOfRangeException.
                int randomFirst = rnd.Next(0, humanNamesMale.Length);
                // The chosen entry is returned as stored, trailing space included. No trimming
                // happens anywhere in the method, so callers receive values such as "Aiden " with
                // the space attached.
                namesOut = humanNamesMale[randomFirst];
                return namesOut;
            }
            // Same draw as the male branch, but over the female array. Its own Length sets the
            // range, so the two human arrays may differ in size.
            if (RaceIN == "Human" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, humanNamesFemale.Length);
                namesOut = humanNamesFemale[randomFirst];
                return namesOut;
            }
            // Each remaining race and gender pair uses a literal ladder. The exclusive upper bound
            // passed to Next equals the number of branches, so every drawn index assigns a name.
            // Here Next(0, 30) yields 0 to 29, and a draw of 23 sets Thorin.
            if (RaceIN == "Hill Dwarf" && GenderIN == "Male")
            {
                // If a name is added to this ladder, the bound must rise by one, or the new branch
                // is never reached. If the bound rises without a new branch, the extra index
                // leaves namesOut at the default.
                int randomFirst = rnd.Next(0, 30);
                // Only one assignment runs per call, because the else-if chain stops at the first
                // equality and the drawn value equals exactly one branch's index. Unlike the Human
                // branch, these names live inline, so their count is not available as a length and
                // must be kept in step with the bound by hand.
                if (randomFirst == 0) namesOut = "Adrik ";
                else if (randomFirst == 1) namesOut = "Alberich ";
                else if (randomFirst == 2) namesOut = "Baern ";
                else if (randomFirst == 3) namesOut = "Barendd ";
                else if (randomFirst == 4) namesOut = "Brottor ";
                else if (randomFirst == 5) namesOut = "Bruenor ";
                else if (randomFirst == 6) namesOut = "Dain ";
                else if (randomFirst == 7) namesOut = "Darrak ";
                else if (randomFirst == 8) namesOut = "Delg ";
                else if (randomFirst == 9) namesOut = "Eberk ";
                else if (randomFirst == 10) namesOut = "Einkil ";
                else if (randomFirst == 11) namesOut = "Fargrim ";
                else if (randomFirst == 12) namesOut = "Flint ";
                else if (randomFirst == 13) namesOut = "Gardain ";
                else if (randomFirst == 14) namesOut = "Harbek ";
                else if (randomFirst == 15) namesOut = "Kildrak ";
                else if (randomFirst == 16) namesOut = "Morgran ";
                else if (randomFirst == 17) namesOut = "Orsik ";
                else if (randomFirst == 18) namesOut = "Oskar ";
                else if (randomFirst == 19) namesOut = "Rangrim ";
                else if (randomFirst == 20) namesOut = "Rurik ";
                else if (randomFirst == 21) namesOut = "Taklinn ";
                else if (randomFirst == 22) namesOut = "Thoradin ";
                else if (randomFirst == 23) namesOut = "Thorin ";
                else if (randomFirst == 24) namesOut = "Tordek ";
                else if (randomFirst == 25) namesOut = "Traubon ";
                else if (randomFirst == 26) namesOut = "Travok ";
                else if (randomFirst == 27) namesOut = "Ulfgar ";
                else if (randomFirst == 28) namesOut = "Veit ";
                else if (randomFirst == 29) namesOut = "Vondal ";
                // Returns right after the ladder so no later race test runs. Returning namesOut
                // rather than a literal means the default would surface if an index were ever left
                // unmatched.
                return namesOut;
            }
            // Next(0, 23) gives 0 to 22, matching the 23 branches; for example, a draw of 0
            // returns Amber.
            if (RaceIN == "Hill Dwarf" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 23);
                // A draw of 15 assigns Ilde, which sits out of alphabetical order. The position in
                // the ladder, not the spelling, decides which index maps to which name.
                if (randomFirst == 0) namesOut = "Amber ";
                else if (randomFirst == 1) namesOut = "Artin ";
                else if (randomFirst == 2) namesOut = "Audhild ";
                else if (randomFirst == 3) namesOut = "Bardryn ";
                else if (randomFirst == 4) namesOut = "Dagnal ";
                else if (randomFirst == 5) namesOut = "Diesa ";
                else if (randomFirst == 6) namesOut = "Eldeth ";
                else if (randomFirst == 7) namesOut = "Falkrunn ";
                else if (randomFirst == 8) namesOut = "Finellen ";
                else if (randomFirst == 9) namesOut = "Gunnloda ";
                else if (randomFirst == 10) namesOut = "Gurdis ";
                else if (randomFirst == 11) namesOut = "Helja ";
                else if (randomFirst == 12) namesOut = "Hlin ";
                else if (randomFirst == 13) namesOut = "Kathra ";
                else if (randomFirst == 14) namesOut = "Kristryd ";
                else if (randomFirst == 15) namesOut = "Ilde ";
                else if (randomFirst == 16) namesOut = "Liftrasa ";
                else if (randomFirst == 17) namesOut = "Mardred ";
                else if (randomFirst == 18) namesOut = "Riswynn ";
                else if (randomFirst == 19) namesOut = "Sannl ";
                else if (randomFirst == 20) namesOut = "Torbera ";
                else if (randomFirst == 21) namesOut = "Torgga ";
                else if (randomFirst == 22) namesOut = "Vistra ";
                return namesOut;
            }
            // Plain "Dwarf" repeats the Hill Dwarf lists literally rather than delegating to them.
            // A change to one copy must be made in both for the two races to stay alike.
            if (RaceIN == "Dwarf" && GenderIN == "Male")
            {
                // Bound 30 matches the 30 branches, the same as in the Hill Dwarf male ladder.
                int randomFirst = rnd.Next(0, 30);
                if (randomFirst == 0) namesOut = "Adrik ";
                else if (randomFirst == 1) namesOut = "Alberich ";
                else if (randomFirst == 2) namesOut = "Baern ";
                else if (randomFirst == 3) namesOut = "Barendd ";
                else if (randomFirst == 4) namesOut = "Brottor ";
                else if (randomFirst == 5) namesOut = "Bruenor ";
                else if (randomFirst == 6) namesOut = "Dain ";
                else if (randomFirst == 7) namesOut = "Darrak ";
                else if (randomFirst == 8) namesOut = "Delg ";
                else if (randomFirst == 9) namesOut = "Eberk ";
                else if (randomFirst == 10) namesOut = "Einkil ";
                else if (randomFirst == 11) namesOut = "Fargrim ";
                else if (randomFirst == 12) namesOut = "Flint ";
                else if (randomFirst == 13) namesOut = "Gardain ";
                else if (randomFirst == 14) namesOut = "Harbek ";
                else if (randomFirst == 15) namesOut = "Kildrak ";
                else if (randomFirst == 16) namesOut = "Morgran ";
                else if (randomFirst == 17) namesOut = "Orsik ";
                else if (randomFirst == 18) namesOut = "Oskar ";
                else if (randomFirst == 19) namesOut = "Rangrim ";
                else if (randomFirst == 20) namesOut = "Rurik ";
                else if (randomFirst == 21) namesOut = "Taklinn ";
                else if (randomFirst == 22) namesOut = "Thoradin ";
                else if (randomFirst == 23) namesOut = "Thorin ";
                else if (randomFirst == 24) namesOut = "Tordek ";
                else if (randomFirst == 25) namesOut = "Traubon ";
                else if (randomFirst == 26) namesOut = "Travok ";
                else if (randomFirst == 27) namesOut = "Ulfgar ";
                else if (randomFirst == 28) namesOut = "Veit ";
                else if (randomFirst == 29) namesOut = "Vondal ";
                return namesOut;
            }
            // Copy of the Hill Dwarf female ladder with the same bound of 23 and the same
            // index-to-name mapping.
            if (RaceIN == "Dwarf" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 23);
                if (randomFirst == 0) namesOut = "Amber ";
                else if (randomFirst == 1) namesOut = "Artin ";
                else if (randomFirst == 2) namesOut = "Audhild ";
                else if (randomFirst == 3) namesOut = "Bardryn ";
                else if (randomFirst == 4) namesOut = "Dagnal ";
                else if (randomFirst == 5) namesOut = "Diesa ";
                else if (randomFirst == 6) namesOut = "Eldeth ";
                else if (randomFirst == 7) namesOut = "Falkrunn ";
                else if (randomFirst == 8) namesOut = "Finellen ";
                else if (randomFirst == 9) namesOut = "Gunnloda ";
                else if (randomFirst == 10) namesOut = "Gurdis ";
                else if (randomFirst == 11) namesOut = "Helja ";
                else if (randomFirst == 12) namesOut = "Hlin ";
                else if (randomFirst == 13) namesOut = "Kathra ";
                else if (randomFirst == 14) namesOut = "Kristryd ";
                else if (randomFirst == 15) namesOut = "Ilde ";
                else if (randomFirst == 16) namesOut = "Liftrasa ";
                else if (randomFirst == 17) namesOut = "Mardred ";
                else if (randomFirst == 18) namesOut = "Riswynn ";
                else if (randomFirst == 19) namesOut = "Sannl ";
                else if (randomFirst == 20) namesOut = "Torbera ";
                else if (randomFirst == 21) namesOut = "Torgga ";
                else if (randomFirst == 22) namesOut = "Vistra ";
                return namesOut;
            }
            // High Elf names. The male and female ladders each have 29 entries, hence Next(0, 29)
            // giving indices 0 to 28.
            if (RaceIN == "High Elf" && GenderIN == "Male")
            {
                // For example, a draw of 28 selects Varis, the last branch; 29 can never come out
                // of Next(0, 29).
                int randomFirst = rnd.Next(0, 29);
                if (randomFirst == 0) namesOut = "Adran ";
                else if (randomFirst == 1) namesOut = "Aelar ";
                else if (randomFirst == 2) namesOut = "Aramil ";
                else if (randomFirst == 3) namesOut = "Arannis ";
                else if (randomFirst == 4) namesOut = "Aust ";
                else if (randomFirst == 5) namesOut = "Beiro ";
                else if (randomFirst == 6) namesOut = "Berrian ";
                else if (randomFirst == 7) namesOut = "Carric ";
                else if (randomFirst == 8) namesOut = "Enialis ";
                else if (randomFirst == 9) namesOut = "Erdan ";
                else if (randomFirst == 10) namesOut = "Erevan ";
                else if (randomFirst == 11) namesOut = "Galinndan ";
                else if (randomFirst == 12) namesOut = "Hadarai ";
                else if (randomFirst == 13) namesOut = "Heian ";
                else if (randomFirst == 14) namesOut = "Himo ";
                else if (randomFirst == 15) namesOut = "Immeral ";
                else if (randomFirst == 16) namesOut = "Ivellios ";
                else if (randomFirst == 17) namesOut = "Laucian ";
                else if (randomFirst == 18) namesOut = "Mindartis ";
                else if (randomFirst == 19) namesOut = "Paelias ";
                else if (randomFirst == 20) namesOut = "Peren ";
                else if (randomFirst == 21) namesOut = "Quarion ";
                else if (randomFirst == 22) namesOut = "Riardon ";
                else if (randomFirst == 23) namesOut = "Rolen ";
                else if (randomFirst == 24) namesOut = "Soveliss ";
                else if (randomFirst == 25) namesOut = "Thamior ";
                else if (randomFirst == 26) namesOut = "Tharivol ";
                else if (randomFirst == 27) namesOut = "Theren ";
                else if (randomFirst == 28) namesOut = "Varis ";
                return namesOut;
            }
            // Female High Elf ladder, also 29 branches. This is the list Half-Elf reaches on its
            // elf side, because that delegation passes "High Elf".
            if (RaceIN == "High Elf" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 29);
                if (randomFirst == 0) namesOut = "Adrie ";
                else if (randomFirst == 1) namesOut = "Althaea ";
                else if (randomFirst == 2) namesOut = "Anastrianna ";
                else if (randomFirst == 3) namesOut = "Andraste ";
                else if (randomFirst == 4) namesOut = "Antinua ";
                else if (randomFirst == 5) namesOut = "Bethrynaa ";
                else if (randomFirst == 6) namesOut = "Birel ";
                else if (randomFirst == 7) namesOut = "Caelynn ";
                else if (randomFirst == 8) namesOut = "Drusilia ";
                else if (randomFirst == 9) namesOut = "Enna ";
                else if (randomFirst == 10) namesOut = "Felosial ";
                else if (randomFirst == 11) namesOut = "Ielenia ";
                else if (randomFirst == 12) namesOut = "Jelenneth ";
                else if (randomFirst == 13) namesOut = "Keyleth ";
                else if (randomFirst == 14) namesOut = "Leshanna ";
                else if (randomFirst == 15) namesOut = "Lia ";
                else if (randomFirst == 16) namesOut = "Meriele ";
                else if (randomFirst == 17) namesOut = "Naivara ";
                else if (randomFirst == 18) namesOut = "Quelenna ";
                else if (randomFirst == 19) namesOut = "Quillathe ";
                else if (randomFirst == 20) namesOut = "Sariel ";
                else if (randomFirst == 21) namesOut = "Shanairra ";
                else if (randomFirst == 22) namesOut = "Shava ";
                else if (randomFirst == 23) namesOut = "Silaqui ";
                else if (randomFirst == 24) namesOut = "Theirastra ";
                else if (randomFirst == 25) namesOut = "Thia ";
                else if (randomFirst == 26) namesOut = "Vadania ";
                else if (randomFirst == 27) namesOut = "Valanthe ";
                else if (randomFirst == 28) namesOut = "Xanaphia ";
                return namesOut;
            }
            // Elf duplicates the High Elf ladders literally, so edits must be mirrored in both for
            // the lists to agree. Half-Elf never reaches these copies, because it delegates to
            // "High Elf" instead.
            if (RaceIN == "Elf" && GenderIN == "Male")
            {
                int randomFirst = rnd.Next(0, 29);
                if (randomFirst == 0) namesOut = "Adran ";
                else if (randomFirst == 1) namesOut = "Aelar ";
                else if (randomFirst == 2) namesOut = "Aramil ";
                else if (randomFirst == 3) namesOut = "Arannis ";
                else if (randomFirst == 4) namesOut = "Aust ";
                else if (randomFirst == 5) namesOut = "Beiro ";
                else if (randomFirst == 6) namesOut = "Berrian ";
                else if (randomFirst == 7) namesOut = "Carric ";
                else if (randomFirst == 8) namesOut = "Enialis ";
                else if (randomFirst == 9) namesOut = "Erdan ";
                else if (randomFirst == 10) namesOut = "Erevan ";
                else if (randomFirst == 11) namesOut = "Galinndan ";
                else if (randomFirst == 12) namesOut = "Hadarai ";
                else if (randomFirst == 13) namesOut = "Heian ";
                else if (randomFirst == 14) namesOut = "Himo ";
                else if (randomFirst == 15) namesOut = "Immeral ";
                else if (randomFirst == 16) namesOut = "Ivellios ";
                else if (randomFirst == 17) namesOut = "Laucian ";
                else if (randomFirst == 18) namesOut = "Mindartis ";
                else if (randomFirst == 19) namesOut = "Paelias ";
                else if (randomFirst == 20) namesOut = "Peren ";
                else if (randomFirst == 21) namesOut = "Quarion ";
                else if (randomFirst == 22) namesOut = "Riardon ";
                else if (randomFirst == 23) namesOut = "Rolen ";
                else if (randomFirst == 24) namesOut = "Soveliss ";
                else if (randomFirst == 25) namesOut = "Thamior ";
                else if (randomFirst == 26) namesOut = "Tharivol ";
                else if (randomFirst == 27) namesOut = "Theren ";
                else if (randomFirst == 28) namesOut = "Varis ";
                return namesOut;
            }
            // Copy of the High Elf female ladder with the same bound of 29.
            if (RaceIN == "Elf" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 29);
                if (randomFirst == 0) namesOut = "Adrie ";
                else if (randomFirst == 1) namesOut = "Althaea ";
                else if (randomFirst == 2) namesOut = "Anastrianna ";
                else if (randomFirst == 3) namesOut = "Andraste ";
                else if (randomFirst == 4) namesOut = "Antinua ";
                else if (randomFirst == 5) namesOut = "Bethrynaa ";
                else if (randomFirst == 6) namesOut = "Birel ";
                else if (randomFirst == 7) namesOut = "Caelynn ";
                else if (randomFirst == 8) namesOut = "Drusilia ";
                else if (randomFirst == 9) namesOut = "Enna ";
                else if (randomFirst == 10) namesOut = "Felosial ";
                else if (randomFirst == 11) namesOut = "Ielenia ";
                else if (randomFirst == 12) namesOut = "Jelenneth ";
                else if (randomFirst == 13) namesOut = "Keyleth ";
                else if (randomFirst == 14) namesOut = "Leshanna ";
                else if (randomFirst == 15) namesOut = "Lia ";
                else if (randomFirst == 16) namesOut = "Meriele ";
                else if (randomFirst == 17) namesOut = "Naivara ";
                else if (randomFirst == 18) namesOut = "Quelenna ";
                else if (randomFirst == 19) namesOut = "Quillathe ";
                else if (randomFirst == 20) namesOut = "Sariel ";
                else if (randomFirst == 21) namesOut = "Shanairra ";
                else if (randomFirst == 22) namesOut = "Shava ";
                else if (randomFirst == 23) namesOut = "Silaqui ";
                else if (randomFirst == 24) namesOut = "Theirastra ";
                else if (randomFirst == 25) namesOut = "Thia ";
                else if (randomFirst == 26) namesOut = "Vadania ";
                else if (randomFirst == 27) namesOut = "Valanthe ";
                else if (randomFirst == 28) namesOut = "Xanaphia ";
                return namesOut;
            }

            // The Halfling male list has 17 names, at indices 0 to 16.
            if (RaceIN == "Halfling" && GenderIN == "Male")
            {
                // With Next(0, 17), a draw of 11 returns Milo and a draw of 16 returns Wellby, the
                // last branch.
                int randomFirst = rnd.Next(0, 17);
                if (randomFirst == 0) namesOut = "Alton ";
                else if (randomFirst == 1) namesOut = "Ander ";
                else if (randomFirst == 2) namesOut = "Cade ";
                else if (randomFirst == 3) namesOut = "Corrin ";
                else if (randomFirst == 4) namesOut = "Eldon ";
                else if (randomFirst == 5) namesOut = "Errich ";
                else if (randomFirst == 6) namesOut = "Finnan ";
                else if (randomFirst == 7) namesOut = "Garret ";
                else if (randomFirst == 8) namesOut = "Lindal ";
                else if (randomFirst == 9) namesOut = "Lyle ";
                else if (randomFirst == 10) namesOut = "Merric ";
                else if (randomFirst == 11) namesOut = "Milo ";
                else if (randomFirst == 12) namesOut = "Osborn ";
                else if (randomFirst == 13) namesOut = "Perrin ";
                else if (randomFirst == 14) namesOut = "Reed ";
                else if (randomFirst == 15) namesOut = "Roscoe ";
                else if (randomFirst == 16) namesOut = "Wellby ";
                return namesOut;
            }
            // The female ladder has one more name than the male one, so its bound is 18 rather
            // than 17. The two bounds are independent, and each tracks only its own ladder.
            if (RaceIN == "Halfling" && GenderIN == "Female")
            {
                // Next(0, 18) yields 0 to 17, so index 17 (Verna) is reachable here, while the
                // male ladder stops at 16.
                int randomFirst = rnd.Next(0, 18);
                if (randomFirst == 0) namesOut = "Andry ";
                else if (randomFirst == 1) namesOut = "Bree ";
                else if (randomFirst == 2) namesOut = "Callie ";
                else if (randomFirst == 3) namesOut = "Cora ";
                else if (randomFirst == 4) namesOut = "Euphemia ";
                else if (randomFirst == 5) namesOut = "Jillian ";
                else if (randomFirst == 6) namesOut = "Kithril ";
                else if (randomFirst == 7) namesOut = "Lavinia ";
                else if (randomFirst == 8) namesOut = "Lidda ";
                else if (randomFirst == 9) namesOut = "Meria ";
                else if (randomFirst == 10) namesOut = "Nedda ";
                else if (randomFirst == 11) namesOut = "Paela ";
                else if (randomFirst == 12) namesOut = "Portia ";
                else if (randomFirst == 13) namesOut = "Seraphina ";
                else if (randomFirst == 14) namesOut = "Shaena ";
                else if (randomFirst == 15) namesOut = "Trym ";
                else if (randomFirst == 16) namesOut = "Vani ";
                else if (randomFirst == 17) namesOut = "Verna ";
                return namesOut;
            }
            // The Dragonborn male and female ladders both hold 17 names, so both draw with Next(0,
            // 17).
            if (RaceIN == "Dragonborn" && GenderIN == "Male")
            {
                int randomFirst = rnd.Next(0, 17);
                if (randomFirst == 0) namesOut = "Arjhan ";
                else if (randomFirst == 1) namesOut = "Balasar ";
                else if (randomFirst == 2) namesOut = "Bharash ";
                else if (randomFirst == 3) namesOut = "Donaar ";
                else if (randomFirst == 4) namesOut = "Ghesh ";
                else if (randomFirst == 5) namesOut = "Heskan ";
                else if (randomFirst == 6) namesOut = "Kriv ";
                else if (randomFirst == 7) namesOut = "Medrash ";
                else if (randomFirst == 8) namesOut = "Mehen ";
                else if (randomFirst == 9) namesOut = "Nadarr ";
                else if (randomFirst == 10) namesOut = "Pandjed ";
                else if (randomFirst == 11) namesOut = "Patrin ";
                else if (randomFirst == 12) namesOut = "Rhogar ";
                else if (randomFirst == 13) namesOut = "Shamash ";
                else if (randomFirst == 14) namesOut = "Shedinn ";
                else if (randomFirst == 15) namesOut = "Tarhun ";
                else if (randomFirst == 16) namesOut = "Torinn ";
                return namesOut;
            }
            // This has the same bound as the male branch only because both lists hold 17 names.
            // Adding a name to one ladder changes only that ladder's bound.
            if (RaceIN == "Dragonborn" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 17);
                if (randomFirst == 0) namesOut = "Akra ";
                else if (randomFirst == 1) namesOut = "Biri ";
                else if (randomFirst == 2) namesOut = "Daar ";
                else if (randomFirst == 3) namesOut = "Farideh ";
                else if (randomFirst == 4) namesOut = "Harann ";
                else if (randomFirst == 5) namesOut = "Havilar ";
                else if (randomFirst == 6) namesOut = "Jheri ";
                else if (randomFirst == 7) namesOut = "Kava ";
                else if (randomFirst == 8) namesOut = "Korinn ";
                else if (randomFirst == 9) namesOut = "Mishann ";
                else if (randomFirst == 10) namesOut = "Nala ";
                else if (randomFirst == 11) namesOut = "Perra ";
                else if (randomFirst == 12) namesOut = "Raiann ";
                else if (randomFirst == 13) namesOut = "Sora ";
                else if (randomFirst == 14) namesOut = "Surina ";
                else if (randomFirst == 15) namesOut = "Thava ";
                else if (randomFirst == 16) namesOut = "Uadjit ";
                return namesOut;
            }

            // The Gnome male ladder has 23 names drawn with Next(0, 23). The female ladder below
            // holds 22 and uses Next(0, 22).
            if (RaceIN == "Gnome" && GenderIN == "Male")
            {
                int randomFirst = rnd.Next(0, 23);
                if (randomFirst == 0) namesOut = "Alston ";
                else if (randomFirst == 1) namesOut = "Alvyn ";
                else if (randomFirst == 2) namesOut = "Boddynock ";
                else if (randomFirst == 3) namesOut = "Brocc ";
                else if (randomFirst == 4) namesOut = "Burgell ";
                else if (randomFirst == 5) namesOut = "Dimble ";
                else if (randomFirst == 6) namesOut = "Eldon ";
                else if (randomFirst == 7) namesOut = "Erky ";
                else if (randomFirst == 8) namesOut = "Fonkin ";
                else if (randomFirst == 9) namesOut = "Frug ";
                else if (randomFirst == 10) namesOut = "Gerbo ";
                else if (randomFirst == 11) namesOut = "Gimble ";
                else if (randomFirst == 12) namesOut = "Glim ";
                else if (randomFirst == 13) namesOut = "Jebeddo ";
                else if (randomFirst == 14) namesOut = "Kellen ";
                else if (randomFirst == 15) namesOut = "Namfoodle ";
                else if (randomFirst == 16) namesOut = "Orryn ";
                else if (randomFirst == 17) namesOut = "Roondar ";
                else if (randomFirst == 18) namesOut = "Seebo ";
                else if (randomFirst == 19) namesOut = "Sindri ";
                else if (randomFirst == 20) namesOut = "Warryn ";
                else if (randomFirst == 21) namesOut = "Wrenn ";
                else if (randomFirst == 22) namesOut = "Zook ";
                return namesOut;
            }
            // For example, Next(0, 22) returning 21 selects Zanna, the last branch of this ladder.
            if (RaceIN == "Gnome" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 22);
                if (randomFirst == 0) namesOut = "Bimpnottin ";
                else if (randomFirst == 1) namesOut = "Breena ";
                else if (randomFirst == 2) namesOut = "Caramip ";
                else if (randomFirst == 3) namesOut = "Carlin ";
                else if (randomFirst == 4) namesOut = "Donella ";
                else if (randomFirst == 5) namesOut = "Duvamil ";
                else if (randomFirst == 6) namesOut = "Ella ";
                else if (randomFirst == 7) namesOut = "Ellyjobell ";
                else if (randomFirst == 8) namesOut = "Ellywick ";
                else if (randomFirst == 9) namesOut = "Lilli ";
                else if (randomFirst == 10) namesOut = "Loopmottin ";
                else if (randomFirst == 11) namesOut = "Lorilla ";
                else if (randomFirst == 12) namesOut = "Mardnab ";
                else if (randomFirst == 13) namesOut = "Nissa ";
                else if (randomFirst == 14) namesOut = "Nyx ";
                else if (randomFirst == 15) namesOut = "Oda ";
                else if (randomFirst == 16) namesOut = "Oria ";
                else if (randomFirst == 17) namesOut = "Roywyn ";
                else if (randomFirst == 18) namesOut = "Shamil ";
                else if (randomFirst == 19) namesOut = "Tana ";
                else if (randomFirst == 20) namesOut = "Waywocket ";
                else if (randomFirst == 21) namesOut = "Zanna ";
                return namesOut;
            }
            // Rock Gnome repeats the Gnome ladders literally, with the same bounds of 23 and 22.
            // Both copies must change together to stay identical.
            if (RaceIN == "Rock Gnome" && GenderIN == "Male")
            {
                int randomFirst = rnd.Next(0, 23);
                if (randomFirst == 0) namesOut = "Alston ";
                else if (randomFirst == 1) namesOut = "Alvyn ";
                else if (randomFirst == 2) namesOut = "Boddynock ";
                else if (randomFirst == 3) namesOut = "Brocc ";
                else if (randomFirst == 4) namesOut = "Burgell ";
                else if (randomFirst == 5) namesOut = "Dimble ";
                else if (randomFirst == 6) namesOut = "Eldon ";
                else if (randomFirst == 7) namesOut = "Erky ";
                else if (randomFirst == 8) namesOut = "Fonkin ";
                else if (randomFirst == 9) namesOut = "Frug ";
                else if (randomFirst == 10) namesOut = "Gerbo ";
                else if (randomFirst == 11) namesOut = "Gimble ";
                else if (randomFirst == 12) namesOut = "Glim ";
                else if (randomFirst == 13) namesOut = "Jebeddo ";
                else if (randomFirst == 14) namesOut = "Kellen ";
                else if (randomFirst == 15) namesOut = "Namfoodle ";
                else if (randomFirst == 16) namesOut = "Orryn ";
                else if (randomFirst == 17) namesOut = "Roondar ";
                else if (randomFirst == 18) namesOut = "Seebo ";
                else if (randomFirst == 19) namesOut = "Sindri ";
                else if (randomFirst == 20) namesOut = "Warryn ";
                else if (randomFirst == 21) namesOut = "Wrenn ";
                else if (randomFirst == 22) namesOut = "Zook ";
                return namesOut;
            }
            // Copy of the Gnome female ladder, with bound 22.
            if (RaceIN == "Rock Gnome" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 22);
                if (randomFirst == 0) namesOut = "Bimpnottin ";
                else if (randomFirst == 1) namesOut = "Breena ";
                else if (randomFirst == 2) namesOut = "Caramip ";
                else if (randomFirst == 3) namesOut = "Carlin ";
                else if (randomFirst == 4) namesOut = "Donella ";
                else if (randomFirst == 5) namesOut = "Duvamil ";
                else if (randomFirst == 6) namesOut = "Ella ";
                else if (randomFirst == 7) namesOut = "Ellyjobell ";
                else if (randomFirst == 8) namesOut = "Ellywick ";
                else if (randomFirst == 9) namesOut = "Lilli ";
                else if (randomFirst == 10) namesOut = "Loopmottin ";
                else if (randomFirst == 11) namesOut = "Lorilla ";
                else if (randomFirst == 12) namesOut = "Mardnab ";
                else if (randomFirst == 13) namesOut = "Nissa ";
                else if (randomFirst == 14) namesOut = "Nyx ";
                else if (randomFirst == 15) namesOut = "Oda ";
                else if (randomFirst == 16) namesOut = "Oria ";
                else if (randomFirst == 17) namesOut = "Roywyn ";
                else if (randomFirst == 18) namesOut = "Shamil ";
                else if (randomFirst == 19) namesOut = "Tana ";
                else if (randomFirst == 20) namesOut = "Waywocket ";
                else if (randomFirst == 21) namesOut = "Zanna ";
                return namesOut;
            }
            // Half-Elf matches on race alone, before any gender test, so the gender is passed
            // through unchanged to the delegated call. An unknown gender still ends at the default
            // inside that call.
            if (RaceIN == "Half-Elf")
            {
                // Next(0, 2) returns 0 or 1 with equal chance, so half of Half-Elf names come from
                // the human arrays and half from the High Elf ladders. This draw uses the shared
                // generator, so a Half-Elf call advances the sequence twice: once here and once
                // for the name itself.
                int randomParent = rnd.Next(0, 2);
                if (randomParent == 0)
                {
                    // The recursion goes only one level deep, because the Human branch matches by
                    // race and gender and never delegates again.
                    return RandomFirstName("Human", GenderIN);
                }
                else
                {
                    // Delegates to "High Elf", not "Elf". The two ladders hold the same names, so
                    // the resulting pool is the same either way.
                    return RandomFirstName("High Elf", GenderIN);
                    
                }
            }
            // Half-Orc also matches on race alone and always takes a human name. Unlike Half-Elf,
            // it draws from the generator only once.
            if (RaceIN == "Half-Orc")
            {
                // With a gender other than exactly Male or Female, both Human tests fail inside
                // this call and it returns the default.
                return RandomFirstName("Human", GenderIN);
            }

            // Tiefling male ladder: 14 names at indices 0 to 13, drawn with Next(0, 14).
            if (RaceIN == "Tiefling" && GenderIN == "Male")
            {
                int randomFirst = rnd.Next(0, 14);
                if (randomFirst == 0) namesOut = "Akmenos ";
                else if (randomFirst == 1) namesOut = "Ammon ";
                else if (randomFirst == 2) namesOut = "Barakas ";
                else if (randomFirst == 3) namesOut = "Damakos ";
                else if (randomFirst == 4) namesOut = "Ekemon ";
                else if (randomFirst == 5) namesOut = "Iados ";
                else if (randomFirst == 6) namesOut = "Kairon ";
                else if (randomFirst == 7) namesOut = "Leucis ";
                else if (randomFirst == 8) namesOut = "Melech ";
                else if (randomFirst == 9) namesOut = "Mordai ";
                else if (randomFirst == 10) namesOut = "Morthos ";
                else if (randomFirst == 11) namesOut = "Pelaios ";
                else if (randomFirst == 12) namesOut = "Skamos ";
                else if (randomFirst == 13) namesOut = "Therai ";

                return namesOut;
            }
            // The Tiefling female ladder has 13 names, one fewer than the male list, so its bound
            // is 13 and indices run from 0 to 12.
            if (RaceIN == "Tiefling" && GenderIN == "Female")
            {
                int randomFirst = rnd.Next(0, 13);
                if (randomFirst == 0) namesOut = "Akta ";
                else if (randomFirst == 1) namesOut = "Anakis ";
                else if (randomFirst == 2) namesOut = "Bryseis ";
                else if (randomFirst == 3) namesOut = "Criella ";
                else if (randomFirst == 4) namesOut = "Damaia ";
                else if (randomFirst == 5) namesOut = "Ea ";
                else if (randomFirst == 6) namesOut = "Kallista ";
                else if (randomFirst == 7) namesOut = "Lerissa ";
                else if (randomFirst == 8) namesOut = "Makaria ";
                else if (randomFirst == 9) namesOut = "Nemeia ";
                else if (randomFirst == 10) namesOut = "Orianna ";
                else if (randomFirst == 11) namesOut = "Phelaia ";
                else if (randomFirst == 12) namesOut = "Rieta ";
                return namesOut;
            }
            // Reached only when no branch above matched, such as with an unrecognized race or a
            // gender other than exactly Male or Female for a race tested with gender. Half-Elf and
            // Half-Orc always return before this point, and namesOut still holds its initial value
            // here.
            return namesOut;
        }
    }
}
