/*
 * A combat tracker page that gathers everyone in a fight, orders them by initiative and lets the
 * user apply healing or damage. Setup runs as a chain of async prompts: an encounter's monsters
 * get initiative first (encounter constructor only), then the campaign's players, then a loop that
 * adds extra creatures. Each step ends by calling updateCombatList, which recomputes display text,
 * re-sorts and rebinds the list view. An optional per-turn countdown shares combatTime, pause,
 * shown and ticking with the page lifecycle handlers and the pause and reset buttons.
 */
using NPC_Generator;
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DM_Tools.Game_Master_Tools;
using Xamarin.Essentials;

namespace DM_Tools.Game_Master
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCombat : ContentPage
    {
        /// <summary>
        /// Holds monsters and players together; players are added by reference, so HP and
        /// initiative changes here also change the campaign's own Person objects.
        /// </summary>
        List<Person> combatList = new List<Person>();
        private Campaign camp;
        /// <summary>
        /// Cleared when the user declines to add another creature, after which setUp's loop no
        /// longer runs.
        /// </summary>
        bool morePeople = true;
        private System.Timers.Timer timer;
        /// <summary>
        /// Starts true, so the countdown does not move until the pause button is pressed once.
        /// </summary>
        bool pause = true;
        bool shown = true;      //the turn timer runs only while this page is shown
        /// <summary>
        /// True while a Device timer callback is still scheduled; used to avoid starting a second
        /// timer.
        /// </summary>
        bool ticking;

        int combatTime;

        public NewCombat(Campaign campIN)
        {
            camp = campIN;

            InitializeComponent();

            // A turn length of zero or less leaves the timer controls hidden and never starts a
            // timer.
            if (camp.getTimerCombat() > 0) 
            {
                TimerLabel.IsVisible = true;
                pauseTimer.IsVisible = true;
                resetTimer.IsVisible = true;

                combatTime = camp.getTimerCombat();
                startTimer();
            }
            // Starts the player prompts, which in turn start the extra-creature loop.
            playerSetUp();
        }

        public NewCombat(Encounter encounterIN, Campaign campIN)
        {
            camp = campIN;
            // Monsters are queued before InitializeComponent; their initiative is asked for in
            // setUpEncounter.
            foreach (Person x in encounterIN.monsterList)
            {
                combatList.Add(x);
            }


            InitializeComponent();

            if (camp.getTimerCombat() > 0)
            {
                TimerLabel.IsVisible = true;
                pauseTimer.IsVisible = true;
                resetTimer.IsVisible = true;

                combatTime = camp.getTimerCombat();
                startTimer();
            }
            // Runs first in the chain: monster initiative, then players via playerSetUp, then
            // setUp.
            setUpEncounter();
        }

        public void startTimer() 
        {
            ticking = true;
            // Ticks every second on the UI thread; the callback's return value decides whether it
            // fires again.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                // Returning false ends this timer once the page is hidden; OnAppearing starts a
                // fresh one.
                if (!shown)
                {
                    ticking = false;
                    return false;
                }
                // With a 30 second turn the label shows 30 down to 0, combatTime reaches -1, and
                // the next unpaused tick vibrates and resets it to 30 without updating the label.
                if (combatTime >= 0 && !pause)
                {
                    TimerLabel.Text = "Time Remaining: " + (combatTime).ToString();
                    combatTime--;
                } 
                else if (!pause) 
                {
                    Vibration.Vibrate(500);
                    combatTime = camp.getTimerCombat();
                }

                // True  = Repeat again, False = Stop the timer
                return true;
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            shown = true;
            // If the page comes back within a second, the old callback has not yet seen shown as
            // false, so ticking is still true and no duplicate timer starts.
            if (!ticking && camp.getTimerCombat() > 0)
                startTimer();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            shown = false;
        }

        /// <summary>
        /// Parses the time as today's date, so "12:00:30" read at 12:00:00 gives 30000; a time
        /// already past gives a negative result.
        /// </summary>
        public static int getTimeLeft(string endTime)
        {
            return (int)DateTime.ParseExact(endTime, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).Subtract(DateTime.Now).TotalMilliseconds;
        }

        private async void setUpEncounter() 
        {


            Random roll2 = new Random();
            for (int i = 0; i < combatList.Count; i++)
            {
                int initiative = 0;
                if (camp.getAutoRoll()) 
                {
                    // Next's upper bound is exclusive, so automatic rolls fall in 1 to 21.
                    initiative = roll2.Next(1, 22);
                }
                else 
                {
                    // A cancelled or non-numeric answer makes TryParse write 0, which falls
                    // through to the random roll below.
                    int.TryParse(await DisplayPromptAsync(combatList[i].Race + " " + combatList[i].name, "What is their initiative?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""), out initiative);
                }

                // Zero means no usable initiative was given, so a value from 1 to 20 is rolled
                // instead.
                if (initiative != 0)
                {
                    combatList[i].init = initiative;
                }
                else
                {
                    Random roll = new Random();
                    combatList[i].init = roll.Next(1, 21);
                }


            }

            // Sorts and shows monsters before the player prompts start.
            updateCombatList();

            playerSetUp();
        }

        private async void setUp()
        {
            //Setting Up Code
            while (morePeople)
            {
                string newName = "";

                // Declining ends the loop and leads to the final list refresh.
                if (!await DisplayAlert("Done", "Add another person/creature?", "Yes", "No"))
                {
                    Console.WriteLine("No more");

                    morePeople = false;

                    break;
                }
                Console.WriteLine("Asking Questions");


                newName = await DisplayPromptAsync("Player/Monster Name", "What's their name?");

                int newAC = 5;
                // TryParse writes 0 on failure or cancel, so the starting values of 5 here and for
                // health do not survive a bad answer.
                int.TryParse(await DisplayPromptAsync("AC ", "What is their Armor Class?", "Ok", "Cancel", "0", 2, Keyboard.Numeric), out newAC);
                int newInit = 0;
                int.TryParse(await DisplayPromptAsync("Initiative ", "What is their initiative?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""), out newInit);



                int newHP = 5;
                int newMaxHp = 5;
                int.TryParse(await DisplayPromptAsync("Health ", "What is their health?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""), out newHP);
                int.TryParse(await DisplayPromptAsync("Max Health ", "What is their max health?", "Ok", "Cancel", "0", 5, Keyboard.Numeric), out newMaxHp);

                Person tempPerson = new Person();
                tempPerson.name = newName;
                tempPerson.HP = newHP;
                tempPerson.MaxHP = newMaxHp;
                if (newInit != 0)
                {
                    tempPerson.init = newInit;
                }
                else
                {
                    Random roll = new Random();
                    tempPerson.init = roll.Next(1, 21);
                }

                // AC goes through setAC rather than a field assignment.
                tempPerson.setAC(newAC);
                


                combatList.Add(tempPerson);

            }


            

            updateCombatList();
        }

        private async void playerSetUp() 
        {
            for (int i = 0; i < camp.getPlayerList().Count; i++)
            {
                int initiative = 0;
                
                // Prompts one player at a time; each await finishes before the next prompt
                // appears.
                int.TryParse(await DisplayPromptAsync(camp.getPlayerList()[i].name, "What is their initiative?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""), out initiative);

                if (initiative != 0)
                {
                    camp.getPlayerList()[i].init = initiative;
                }
                else
                {
                    Random roll = new Random();
                    camp.getPlayerList()[i].init = roll.Next(1, 21);
                }

                // The same player object is added, so repeated calls would list that player more
                // than once.
                combatList.Add(camp.getPlayerList()[i]);
            }

            updateCombatList();

            // Continues the setup chain with the loop for additional creatures.
            setUp();
        }

        private async void onPersonClicked(object sender, EventArgs e)
        {
            var btn = sender as Button;
            // The tapped button's BindingContext is the Person row it was rendered for.
            Person personIN = btn.BindingContext as Person;

            double tempDouble = 1.0;

            bool answer = await DisplayAlert("Heal or Damage?", "Is this createure being healed or taking damage?", "Healed", "Damage");

            int tempInt = 0;

            try
            {
                if (answer)
                {
                    // A cancelled prompt returns null, which Convert.ToInt32 turns into 0;
                    // non-numeric text throws and reaches the catch.
                    tempInt = Convert.ToInt32(await DisplayPromptAsync("Healed", "How much do they heal by?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    personIN.UpdateHealth(tempInt);
                }
                else
                {
                    tempInt = Convert.ToInt32(await DisplayPromptAsync("Damage", "How much damage did they take?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""));
                    // Damage is passed as a negative change to the same health update.
                    personIN.UpdateHealth(-tempInt);
                }
                // HP is cast to double so that 15 of 30 gives 0.5 rather than integer division's
                // 0.
                tempDouble = (double)personIN.HP / personIN.MaxHP;

                // Shrinks the button's width to the remaining health fraction as a health bar.
                await btn.ScaleXTo(tempDouble, 500, Easing.CubicOut);
            }
            catch 
            {
                await DisplayAlert("Error", "Bad value inputed, please try again", "Ok");
            }

            // Runs even after an error so the HP text stays in step with the Person.
            updateCombatList();
        }

        /// <summary>
        /// Adds a single creature mid-combat with the same prompts as one pass of setUp's loop,
        /// without asking whether to continue.
        /// </summary>
        private async void clickedNewPerson(object sender, EventArgs e)
        {
            //Setting Up Code
           
                string newName = "";

               Console.WriteLine("Asking Questions");


                newName = await DisplayPromptAsync("Player/Monster Name", "What's their name?");

                int newAC = 5;
                int.TryParse(await DisplayPromptAsync("AC ", "What is their Armor Class?", "Ok", "Cancel", "0", 2, Keyboard.Numeric), out newAC);
                int newInit = 0;
                int.TryParse(await DisplayPromptAsync("Initiative ", "What is their initiative?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""), out newInit);



                int newHP = 5;
                int newMaxHp = 5;
                int.TryParse(await DisplayPromptAsync("Health ", "What is their health?", "OK", "Cancel", null, -1, Keyboard.Numeric, ""), out newHP);
                int.TryParse(await DisplayPromptAsync("Max Health ", "What is their max health?", "Ok", "Cancel", "0", 5, Keyboard.Numeric), out newMaxHp);

                Person tempPerson = new Person();
                tempPerson.name = newName;
                tempPerson.HP = newHP;
                tempPerson.MaxHP = newMaxHp;
                if (newInit != 0)
                {
                    tempPerson.init = newInit;
                }
                else
                {
                    Random roll = new Random();
                    tempPerson.init = roll.Next(1, 21);
                }

                tempPerson.setAC(newAC);

            combatList.Add(tempPerson);

            updateCombatList();


        }

        private void updateCombatList() 
        {
            for (int i = 0; i < combatList.Count; i++)
            {
                // Rebuilds the bound display strings because Person values may have changed since
                // the last refresh.
                combatList[i].combatInfo = combatList[i].getRace() + " " + combatList[i].name;
                combatList[i].hpInfo = combatList[i].HP.ToString() + "/" + combatList[i].MaxHP.ToString();
            }

            combatList.Sort(delegate (Person x, Person y)
            {
              
                // Sorts highest first by absolute initiative, so initiatives 12, -15 and 8 are
                // ordered -15, 12, 8.
                return Math.Abs(y.init).CompareTo(Math.Abs(x.init));
            });


            // The list is the same instance and raises no change events, so clearing ItemsSource
            // first makes the view reload it.
            CombatListView.ItemsSource = null;
            CombatListView.ItemsSource = combatList;
        }

        private void pauseTimer_Clicked(object sender, EventArgs e)
        {
            if (!pause)
            {
                // Button text names the action the next press will take.
                pauseTimer.Text = "Resume Turn Timer";
                pause = true;
            }
            else 
            {
                pauseTimer.Text = "Pause Turn Timer";
                pause = false;
            }
        }

        private void resetTimer_Clicked(object sender, EventArgs e)
        {
            // Restores the full turn length and shows it at once, even while paused.
            combatTime = camp.getTimerCombat();

            TimerLabel.Text = "Time Remaining: " + (combatTime).ToString();
        }
    }

    
}
