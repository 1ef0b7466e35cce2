/*
 * Picks a random family name for a race string. Each known race has its own fixed list, a new
 * Random draws an index over the full range of that list, and a chain of independent if checks
 * maps the index to a name ending in a space. Dwarf shares a list with Hill Dwarf, Elf with High
 * Elf, and Gnome with Rock Gnome. Half-Elf and Half-Orc recurse into the Human or High Elf lists,
 * and a race string that matches no branch gets the fallback "Hobo".
 */
using System;

namespace NPC_Generator
{
    /// <summary>
    /// Holds no state: every call builds its own Random and returns a string, so an instance can be
    /// reused or created per call, as Generate_NPC does.
    /// </summary>
    class LastName
    {
        /// <summary>
        /// Race matching uses string ==, which is exact and case-sensitive, so "human" or "Human "
        /// falls through to the fallback. A null RaceIN matches no branch and returns the fallback
        /// rather than throwing.
        /// </summary>
        public String RandomLastName(String RaceIN)
        {
            // Fallback value for an unmatched race. Unlike the table names, it has no trailing
            // space.
            String addition = "Hobo";
            // Each race branch takes exactly one draw from this generator, and only the branch for
            // the matched race draws at all.
            Random rnd = new Random();
            if (RaceIN == "Human")
            {
                // Next's upper bound is exclusive, so this yields 0 to 130, one value per branch
                // below, and each name has a chance of 1/131, about 0.76%. To add a name, add a
                // branch for index 131 and raise this bound to 132; otherwise the new branch is
                // never reached.
                int Lastname = rnd.Next(0, 131);
                // These checks are plain ifs rather than else-ifs, so all 131 comparisons run on
                // every call. Exactly one matches, because every index from 0 to 130 has a branch.
                if (Lastname == 0)
                {
                    // Every table name ends in a space, and that space is part of the returned
                    // string.
                    addition = "Atkins ";
                }
                if (Lastname == 1)
                {
                    addition = "August ";
                }
                if (Lastname == 2)
                {
                    addition = "Farmer ";
                }
                if (Lastname == 3)
                {
                    addition = "Agee ";
                }
                if (Lastname == 4)
                {
                    addition = "Avalos ";
                }
                // Indices 5 to 10 hold six B names; a draw of 7, for example, returns "Bennett ".
                if (Lastname == 5)
                {
                    addition = "Berg ";
                }
                if (Lastname == 6)
                {
                    addition = "Bachman ";
                }
                if (Lastname == 7)
                {
                    addition = "Bennett ";
                }
                if (Lastname == 8)
                {
                    addition = "Bray ";
                }
                if (Lastname == 9)
                {
                    addition = "Biddle ";
                }
                if (Lastname == 10)
                {
                    addition = "Brant ";
                }
                // Ten C names sit at 11 to 20, so a C surname comes up 10 times in 131, about
                // 7.6%.
                if (Lastname == 11)
                {
                    addition = "Chisholm ";
                }
                if (Lastname == 12)
                {
                    addition = "Corcoran ";
                }
                if (Lastname == 13)
                {
                    addition = "Copeland ";
                }
                if (Lastname == 14)
                {
                    addition = "Corral ";
                }
                if (Lastname == 15)
                {
                    addition = "Call ";
                }
                if (Lastname == 16)
                {
                    addition = "Canfield ";
                }
                if (Lastname == 17)
                {
                    addition = "Cannon ";
                }
                if (Lastname == 18)
                {
                    addition = "Cortes ";
                }
                if (Lastname == 19)
                {
                    addition = "Cano ";
                }
                if (Lastname == 20)
                {
                    addition = "Cooks ";
                }

                // The D block, 21 to 35, is the largest at fifteen names, about 11.5% of human
                // draws.
                if (Lastname == 21)
                {
                    addition = "Dahl ";
                }
                if (Lastname == 22)
                {
                    addition = "Dewitt ";
                }
                if (Lastname == 23)
                {
                    addition = "Dow ";
                }
                if (Lastname == 24)
                {
                    addition = "Dover ";
                }
                if (Lastname == 25)
                {
                    addition = "Dixon ";
                }
                if (Lastname == 26)
                {
                    addition = "Dugan ";
                }
                if (Lastname == 27)
                {
                    addition = "Deloach ";
                }
                if (Lastname == 28)
                {
                    addition = "Dupont ";
                }
                if (Lastname == 29)
                {
                    addition = "Duran ";
                }
                if (Lastname == 30)
                {
                    addition = "Donnell ";
                }
                if (Lastname == 31)
                {
                    addition = "Darden ";
                }
                if (Lastname == 32)
                {
                    addition = "Diaz ";
                }
                if (Lastname == 33)
                {
                    addition = "Drayton ";
                }
                if (Lastname == 34)
                {
                    addition = "Dunning ";
                }
                if (Lastname == 35)
                {
                    addition = "Dayton ";
                }


                // E names fill 36 to 45, another ten-name block at about 7.6%.
                if (Lastname == 36)
                {
                    addition = "Eagle ";
                }
                if (Lastname == 37)
                {
                    addition = "Eason ";
                }
                if (Lastname == 38)
                {
                    addition = "Elston ";
                }
                if (Lastname == 39)
                {
                    addition = "Engel ";
                }
                if (Lastname == 40)
                {
                    addition = "Elam ";
                }
                if (Lastname == 41)
                {
                    addition = "Ernst ";
                }
                if (Lastname == 42)
                {
                    addition = "Estes ";
                }
                if (Lastname == 43)
                {
                    addition = "Ezell ";
                }
                if (Lastname == 44)
                {
                    addition = "Eldridge ";
                }
                if (Lastname == 45)
                {
                    addition = "Elmore ";
                }
                // F names run from 46 to 54. Farmer sits at index 2, outside this block, so F
                // surnames total ten.
                if (Lastname == 46)
                {
                    addition = "Fain ";
                }
                if (Lastname == 47)
                {
                    addition = "Finley ";
                }
                if (Lastname == 48)
                {
                    addition = "Fitts ";
                }
                if (Lastname == 49)
                {
                    addition = "Fleming ";
                }
                if (Lastname == 50)
                {
                    addition = "Fowler ";
                }
                if (Lastname == 51)
                {
                    addition = "Fraser ";
                }
                if (Lastname == 52)
                {
                    addition = "Freedman ";
                }
                if (Lastname == 53)
                {
                    addition = "Frey ";
                }
                if (Lastname == 54)
                {
                    addition = "Faulk ";
                }

                // Six G names at 55 to 60; a draw of 60 returns "Greer ".
                if (Lastname == 55)
                {
                    addition = "Gaffney ";
                }
                if (Lastname == 56)
                {
                    addition = "Gainey ";
                }
                if (Lastname == 57)
                {
                    addition = "Gillis ";
                }
                if (Lastname == 58)
                {
                    addition = "Giron ";
                }
                if (Lastname == 59)
                {
                    addition = "Grantham ";
                }
                if (Lastname == 60)
                {
                    addition = "Greer ";
                }

                // H names at 61 to 67. The indices must stay contiguous, because a skipped number
                // would leave that draw on the fallback.
                if (Lastname == 61)
                {
                    addition = "Hawthorne ";
                }
                if (Lastname == 62)
                {
                    addition = "Haas ";
                }
                if (Lastname == 63)
                {
                    addition = "Hagen ";
                }
                if (Lastname == 64)
                {
                    addition = "Hairstone ";
                }
                if (Lastname == 65)
                {
                    addition = "Halcomb ";
                }
                if (Lastname == 66)
                {
                    addition = "Hedges ";
                }
                if (Lastname == 67)
                {
                    addition = "Halstead ";
                }

                if (Lastname == 68)
                {
                    addition = "Ives ";
                }
                if (Lastname == 69)
                {
                    addition = "Ison ";
                }
                if (Lastname == 70)
                {
                    addition = "Ivey ";
                }

                // J names run from 71 to 78.
                if (Lastname == 71)
                {
                    addition = "Jolley ";
                }
                if (Lastname == 72)
                {
                    addition = "Janssen ";
                }
                if (Lastname == 73)
                {
                    addition = "Jarrett ";
                }
                if (Lastname == 74)
                {
                    addition = "Jasper ";
                }
                if (Lastname == 75)
                {
                    addition = "Julian ";
                }
                if (Lastname == 76)
                {
                    addition = "Jorgensen ";
                }
                // Janssen appears here and again at 72, so it is drawn with a chance of 2/131
                // while every other human name has 1/131.
                if (Lastname == 77)
                {
                    addition = "Janssen ";
                }
                if (Lastname == 78)
                {
                    addition = "Jewett ";
                }
                // K names take 79 to 83.
                if (Lastname == 79)
                {
                    addition = "Kahn ";
                }
                if (Lastname == 80)
                {
                    addition = "Kaufman ";
                }
                if (Lastname == 81)
                {
                    addition = "Kilgore ";
                }
                if (Lastname == 82)
                {
                    addition = "Koch ";
                }
                if (Lastname == 83)
                {
                    addition = "Killian ";
                }

                // L names take 84 to 86.
                if (Lastname == 84)
                {
                    addition = "Lamar ";
                }
                if (Lastname == 85)
                {
                    addition = "Lemmon ";
                }
                if (Lastname == 86)
                {
                    addition = "Long ";
                }

                // M names take 87 to 91.
                if (Lastname == 87)
                {
                    addition = "Macklin ";
                }
                if (Lastname == 88)
                {
                    addition = "Mccord ";
                }
                if (Lastname == 89)
                {
                    addition = "Mahon ";
                }
                if (Lastname == 90)
                {
                    addition = "Meza ";
                }
                if (Lastname == 91)
                {
                    addition = "Millard ";
                }

                // The N, O and P blocks hold two or three names each: 92 to 93, 94 to 96 and 97 to
                // 99.
                if (Lastname == 92)
                {
                    addition = "Niles ";
                }
                if (Lastname == 93)
                {
                    addition = "Norton ";
                }

                if (Lastname == 94)
                {
                    addition = "Olson ";
                }
                if (Lastname == 95)
                {
                    addition = "Owen ";
                }
                if (Lastname == 96)
                {
                    addition = "Oweten ";
                }

                if (Lastname == 97)
                {
                    addition = "Pence ";
                }
                if (Lastname == 98)
                {
                    addition = "Pak ";
                }
                if (Lastname == 99)
                {
                    addition = "Poston ";
                }
                // Index 100 is the only Q name.
                if (Lastname == 100)
                {
                    addition = "Quick ";
                }
                // The R block runs from 101 to 109, nine names, about 6.9% of draws.
                if (Lastname == 101)
                {
                    addition = "Radar ";
                }
                if (Lastname == 102)
                {
                    addition = "Ramon ";
                }
                if (Lastname == 103)
                {
                    addition = "Rickard ";
                }
                if (Lastname == 104)
                {
                    addition = "Roe ";
                }
                if (Lastname == 105)
                {
                    addition = "Ratliff ";
                }
                if (Lastname == 106)
                {
                    addition = "Riddle ";
                }
                if (Lastname == 107)
                {
                    addition = "Rauch ";
                }
                if (Lastname == 108)
                {
                    addition = "Ross ";
                }
                if (Lastname == 109)
                {
                    addition = "Rife ";
                }



                // S names take 110 to 114.
                if (Lastname == 110)
                {
                    addition = "Shay ";
                }
                if (Lastname == 111)
                {
                    addition = "Sherrod ";
                }
                if (Lastname == 112)
                {
                    addition = "Salerno ";
                }
                if (Lastname == 113)
                {
                    addition = "Stahl ";
                }
                if (Lastname == 114)
                {
                    addition = "Stanford ";
                }



                // T names take 115 to 120.
                if (Lastname == 115)
                {
                    addition = "Tanner ";
                }
                if (Lastname == 116)
                {
                    addition = "Tillman ";
                }
                if (Lastname == 117)
                {
                    addition = "Trotter ";
                }
                if (Lastname == 118)
                {
                    addition = "Troy ";
                }
                if (Lastname == 119)
                {
                    addition = "Tennant ";
                }
                if (Lastname == 120)
                {
                    addition = "Turner ";
                }


                // V names take 121 to 122, then W names take 123 to 127.
                if (Lastname == 121)
                {
                    addition = "Vera ";
                }
                if (Lastname == 122)
                {
                    addition = "Villa ";
                }

                if (Lastname == 123)
                {
                    addition = "Wenzel ";
                }
                if (Lastname == 124)
                {
                    addition = "White ";
                }
                if (Lastname == 125)
                {
                    addition = "Winfrey ";
                }
                if (Lastname == 126)
                {
                    addition = "Wirth ";
                }
                if (Lastname == 127)
                {
                    addition = "Wolfe ";
                }


                // Index 128 is the single X name.
                if (Lastname == 128)
                {
                    addition = "Xiong ";
                }


                if (Lastname == 129)
                {
                    addition = "Zamora ";
                }
                // Index 130 is the top of the 0 to 130 range and therefore the last Human branch.
                if (Lastname == 130)
                {
                    addition = "Zavala ";
                }
                
                // Returns as soon as the Human pick is made, skipping the remaining race
                // comparisons. Since every index is covered, Human never gets the fallback.
                return addition;
            }
            // Hill Dwarf and Dwarf use the same sixteen names at the same indices, so a given draw
            // picks the same name under either race.
            if(RaceIN == "Hill Dwarf")
            {
                // Draws 0 to 15, one chance in sixteen per name (6.25%).
                int Lastname = rnd.Next(0, 16);
                // As in the Human list, every index from 0 to 15 has a branch, so this race never
                // returns the fallback.
                if (Lastname == 0)
                {
                    addition = "Balderk ";
                }
                if (Lastname == 1)
                {
                    addition = "Battlehammer ";
                }
                if (Lastname == 2)
                {
                    addition = "Brawnanvil ";
                }
                if (Lastname == 3)
                {
                    addition = "Dankil ";
                }
                if (Lastname == 4)
                {
                    addition = "Bronzebottom ";
                }
                if (Lastname == 5)
                {
                    addition = "Fireforge ";
                }
                if (Lastname == 6)
                {
                    addition = "Frostbeard ";
                }
                if (Lastname == 7)
                {
                    addition = "Gorunn ";
                }
                if (Lastname == 8)
                {
                    addition = "Holderhek ";
                }
                if (Lastname == 9)
                {
                    addition = "Ironfist ";
                }
                if (Lastname == 10)
                {
                    addition = "Loderr ";
                }
                if (Lastname == 11)
                {
                    addition = "Lutgehr ";
                }
                if (Lastname == 12)
                {
                    addition = "Rumnaheim ";
                }
                if (Lastname == 13)
                {
                    addition = "Strakeln ";
                }
                if (Lastname == 14)
                {
                    addition = "Torunn ";
                }
                if (Lastname == 15)
                {
                    addition = "Ungart ";
                }
                return addition;
            }

            // Plain Dwarf repeats the Hill Dwarf list entry for entry. An edit to one list has to
            // be copied to the other to keep them matching.
            if (RaceIN == "Dwarf")
            {
                // Same 0 to 15 range; a draw of 9 returns "Ironfist ".
                int Lastname = rnd.Next(0, 16);
                if (Lastname == 0)
                {
                    addition = "Balderk ";
                }
                if (Lastname == 1)
                {
                    addition = "Battlehammer ";
                }
                if (Lastname == 2)
                {
                    addition = "Brawnanvil ";
                }
                if (Lastname == 3)
                {
                    addition = "Dankil ";
                }
                if (Lastname == 4)
                {
                    addition = "Bronzebottom ";
                }
                if (Lastname == 5)
                {
                    addition = "Fireforge ";
                }
                if (Lastname == 6)
                {
                    addition = "Frostbeard ";
                }
                if (Lastname == 7)
                {
                    addition = "Gorunn ";
                }
                if (Lastname == 8)
                {
                    addition = "Holderhek ";
                }
                if (Lastname == 9)
                {
                    addition = "Ironfist ";
                }
                if (Lastname == 10)
                {
                    addition = "Loderr ";
                }
                if (Lastname == 11)
                {
                    addition = "Lutgehr ";
                }
                if (Lastname == 12)
                {
                    addition = "Rumnaheim ";
                }
                if (Lastname == 13)
                {
                    addition = "Strakeln ";
                }
                if (Lastname == 14)
                {
                    addition = "Torunn ";
                }
                if (Lastname == 15)
                {
                    addition = "Ungart ";
                }
                return addition;
            }
            // High Elf and Elf share a ten-name list, and Half-Elf also reaches this branch
            // through recursion.
            if (RaceIN == "High Elf")
            {
                // Draws 0 to 9, so each elf surname has a 10% chance.
                int Lastname = rnd.Next(0, 10);
                if (Lastname == 0)
                {
                    addition = "Amakiir ";
                }
                if (Lastname == 1)
                {
                    addition = "Amastacia ";
                }
                if (Lastname == 2)
                {
                    addition = "Galanodel ";
                }
                if (Lastname == 3)
                {
                    addition = "Holimion ";
                }
                if (Lastname == 4)
                {
                    addition = "Ilphelkiir ";
                }
                if (Lastname == 5)
                {
                    addition = "Liadon ";
                }
                if (Lastname == 6)
                {
                    addition = "Meliamne ";
                }
                if (Lastname == 7)
                {
                    addition = "Nailo ";
                }
                if (Lastname == 8)
                {
                    addition = "Siannodel ";
                }
                if (Lastname == 9)
                {
                    addition = "Xiloscient ";
                }
                return addition;
            }

            // Elf repeats the High Elf list name for name.
            if (RaceIN == "Elf")
            {
                // A draw of 5 returns "Liadon ".
                int Lastname = rnd.Next(0, 10);
                if (Lastname == 0)
                {
                    addition = "Amakiir ";
                }
                if (Lastname == 1)
                {
                    addition = "Amastacia ";
                }
                if (Lastname == 2)
                {
                    addition = "Galanodel ";
                }
                if (Lastname == 3)
                {
                    addition = "Holimion ";
                }
                if (Lastname == 4)
                {
                    addition = "Ilphelkiir ";
                }
                if (Lastname == 5)
                {
                    addition = "Liadon ";
                }
                if (Lastname == 6)
                {
                    addition = "Meliamne ";
                }
                if (Lastname == 7)
                {
                    addition = "Nailo ";
                }
                if (Lastname == 8)
                {
                    addition = "Siannodel ";
                }
                if (Lastname == 9)
                {
                    addition = "Xiloscient ";
                }
                return addition;
            }

            // Halfling has its own ten-name list.
            if (RaceIN == "Halfling")
            {
                // Draws 0 to 9, 10% per name.
                int Lastname = rnd.Next(0, 10);
                if (Lastname == 0)
                {
                    addition = "Brushgather ";
                }
                if (Lastname == 1)
                {
                    addition = "Goodbarrel ";
                }
                if (Lastname == 2)
                {
                    addition = "Greenbottle ";
                }
                if (Lastname == 3)
                {
                    // The hyphen is kept as part of the returned name.
                    addition = "High-Hill ";
                }
                if (Lastname == 4)
                {
                    addition = "Hilltopple ";
                }
                if (Lastname == 5)
                {
                    addition = "Leagallow ";
                }
                if (Lastname == 6)
                {
                    addition = "Tealeaf ";
                }
                if (Lastname == 7)
                {
                    addition = "Thorngage ";
                }
                if (Lastname == 8)
                {
                    addition = "Tosscobble ";
                }
                if (Lastname == 9)
                {
                    addition = "Underbough ";
                }
                return addition;
            }

            // Dragonborn has the longest list apart from Human, at eighteen names.
            if (RaceIN == "Dragonborn")
            {
                // Draws 0 to 17, about 5.6% per name; a draw of 17 gives "Yarjerit ".
                int Lastname = rnd.Next(0, 18);
                if (Lastname == 0)
                {
                    addition = "Clethinthiallor ";
                }
                if (Lastname == 1)
                {
                    addition = "Daardendrian ";
                }
                if (Lastname == 2)
                {
                    addition = "Delmirev ";
                }
                if (Lastname == 3)
                {
                    addition = "Drachedandion ";
                }
                if (Lastname == 4)
                {
                    addition = "Fenkenkabradon ";
                }
                if (Lastname == 5)
                {
                    addition = "Kepeshkmolik ";
                }
                if (Lastname == 6)
                {
                    addition = "Kerrhylon ";
                }
                if (Lastname == 7)
                {
                    addition = "Kimbatuul ";
                }
                if (Lastname == 8)
                {
                    addition = "Linxakasendalor ";
                }
                if (Lastname == 9)
                {
                    addition = "Myastan ";
                }
                if (Lastname == 10)
                {
                    addition = "Nemmonis ";
                }
                if (Lastname == 11)
                {
                    addition = "Norixius ";
                }
                if (Lastname == 12)
                {
                    addition = "Ophinshatalajiir ";
                }
                if (Lastname == 13)
                {
                    addition = "Prexijandilin ";
                }
                if (Lastname == 14)
                {
                    addition = "Shestendeliath ";
                }
                if (Lastname == 15)
                {
                    addition = "Turnuroth ";
                }
                if (Lastname == 16)
                {
                    addition = "Verthisathurgiesh ";
                }
                if (Lastname == 17)
                {
                    addition = "Yarjerit ";
                }
                return addition;
            }

            // Gnome and Rock Gnome share these eleven names.
            if (RaceIN == "Gnome")
            {
                // Draws 0 to 10, so each name has a chance of 1/11, about 9.1%.
                int Lastname = rnd.Next(0, 11);
                if (Lastname == 0)
                {
                    addition = "Beren ";
                }
                if (Lastname == 1)
                {
                    addition = "Daergel ";
                }
                if (Lastname == 2)
                {
                    addition = "Folkor ";
                }
                if (Lastname == 3)
                {
                    addition = "Garrick ";
                }
                if (Lastname == 4)
                {
                    addition = "Nackle ";
                }
                if (Lastname == 5)
                {
                    addition = "Murnig ";
                }
                if (Lastname == 6)
                {
                    addition = "Ningel ";
                }
                if (Lastname == 7)
                {
                    addition = "Raulnor ";
                }
                if (Lastname == 8)
                {
                    addition = "Scheppen ";
                }
                if (Lastname == 9)
                {
                    addition = "Timbers ";
                }
                if (Lastname == 10)
                {
                    addition = "Turen ";
                }
                return addition;
            }

            // Rock Gnome copies the Gnome list entry for entry.
            if (RaceIN == "Rock Gnome")
            {
                // A draw of 3 returns "Garrick ".
                int Lastname = rnd.Next(0, 11);
                if (Lastname == 0)
                {
                    addition = "Beren ";
                }
                if (Lastname == 1)
                {
                    addition = "Daergel ";
                }
                if (Lastname == 2)
                {
                    addition = "Folkor ";
                }
                if (Lastname == 3)
                {
                    addition = "Garrick ";
                }
                if (Lastname == 4)
                {
                    addition = "Nackle ";
                }
                if (Lastname == 5)
                {
                    addition = "Murnig ";
                }
                if (Lastname == 6)
                {
                    addition = "Ningel ";
                }
                if (Lastname == 7)
                {
                    addition = "Raulnor ";
                }
                if (Lastname == 8)
                {
                    addition = "Scheppen ";
                }
                if (Lastname == 9)
                {
                    addition = "Timbers ";
                }
                if (Lastname == 10)
                {
                    addition = "Turen ";
                }
                return addition;
            }

            // Half-Elf has no list of its own: it picks one of two lists by coin flip and
            // recurses.
            if (RaceIN == "Half-Elf")
            {
                // A separate generator used only for the coin flip. The recursive call then builds
                // its own generator for the name draw.
                Random Gender = new Random();
                // Next(0, 2) gives 0 or 1, so half the draws take a human name and half an elf
                // name. Each human surname then has a chance of 1/2 × 1/131 ≈ 0.38%, and each elf
                // surname 1/2 × 1/10 = 5%.
                if (Gender.Next(0, 2) == 0)
                {
                    // The recursive call lands in the Human branch and returns there, so the
                    // recursion goes only one level deep.
                    return RandomLastName("Human");
                }
                else
                {
                    // Routed through High Elf, which uses the same list as Elf.
                    return RandomLastName("High Elf");
                }
            }

            // Half-Orc always takes a human surname, so its odds match the Human list exactly.
            if (RaceIN == "Half-Orc")
            {
                return RandomLastName("Human");
            }

            // Tiefling surnames are "of" phrases, with fourteen entries.
            if (RaceIN == "Tiefling")
            {
                // Draws 0 to 13, about 7.1% per entry.
                int Lastname = rnd.Next(0, 14);
                if (Lastname == 0)
                {
                    addition = "of Yarko ";
                }
                if (Lastname == 1)
                {
                    addition = "of Harnin ";
                }
                if (Lastname == 2)
                {
                    addition = "of Trinken ";
                }
                if (Lastname == 3)
                {
                    addition = "of Varlen ";
                }
                if (Lastname == 4)
                {
                    addition = "of Grym ";
                }
                if (Lastname == 5)
                {
                    addition = "of Carcil ";
                }
                if (Lastname == 6)
                {
                    addition = "of Ninivin ";
                }
                if (Lastname == 7)
                {
                    // Index 7 returns a lone space, so one Tiefling draw in fourteen gets no
                    // family name, only the separator.
                    addition = " ";
                }
                if (Lastname == 8)
                {
                    addition = "of Rinlin ";
                }
                if (Lastname == 9)
                {
                    addition = "of Qaurg ";
                }
                if (Lastname == 10)
                {
                    addition = "of Pulmer ";
                }
                if (Lastname == 11)
                {
                    addition = "of Xinthar ";
                }
                if (Lastname == 12)
                {
                    addition = "of Drugar ";
                }
                if (Lastname == 13)
                {
                    addition = "of Marn ";
                }
                return addition;
            }
            // Reached only when RaceIN matched none of the race names above, null included, and
            // returns the unchanged fallback.
            return addition;
        }
    }
}
