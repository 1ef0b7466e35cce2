/*
 * Builds a random personality text from an alignment name. Each of the nine alignments has four
 * lists: personality traits, ideals, bonds and flaws. generatePersonality compares the alignment
 * string exactly, case included, against the nine names. On a match it takes one random entry from
 * each of that alignment's four lists and joins them in that order. Every entry ends with ". ", so
 * the result reads as four sentences with a trailing space. Any other string returns "It's great".
 * Nothing in the class changes the lists, so one instance can serve many calls.
 */
using System;
using System.Collections.Generic;

namespace NPC_Generator {
    /// <summary>
    /// Has no access modifier, so it is internal and usable only inside its own assembly.
    /// </summary>
    class Personality {

        /// <summary>
        /// Eight entries; generatePersonality uses one of indices 0–7 as the first sentence for
        /// "Lawful Good".
        /// </summary>
        private List<string> LawfulGoodPersonality = new List<string>() {
            "I fill my world with order and justice. ",
            "I would never commit a crime. ",
            "I enjoy making people smile and sing. ",
            "I commonly Hum uplifting songs. ",
            "I enjoy the smell of flowers on a clean spring day. ",
            "I protect and serve those in my community. ",
            "I enjoy a good play that has a good moral. ",
            "I believe all are meant to be happy. "
        };
        /// <summary>
        /// Eight entries; one becomes the second sentence for "Lawful Good".
        /// </summary>
        private List<string> LawfulGoodIdeals = new List<string>() {
            "The world should be ordered and just. ",
            "Crime is disgusting and a plague. ",
            "No one should live without rules. ",
            "Law comes first. ",
            "Peace is made through strict obdience and not fear. ",
            "Fear is a tool of hate, and should be abolished. ",
            "Those who seek to do evil should be punished. ",
            "No one can escape Justice. "
        };
        /// <summary>
        /// Nine entries, one more than the other Lawful Good lists, so r.Next(0, 9) returns 0–8;
        /// the third sentence for "Lawful Good".
        /// </summary>
        private List<string> LawfulGoodBonds = new List<string>() {
            "I will uphold the law. ",
            "Crime must be punished, and I will see to it to assist. ",
            "I always will try to make the world a better place for all. ",
            "Where there is hate, I will bring peace and happiness. ",
            "I will never abandon those who are in need of aide from evil. ",
            "I seek to show the world that good can and will win. ",
            "I can't leave someone sad. ",
            "I seek out evil to destroy it. ",
            "I punish the wicked in order to bring peace to this world. "
        };
        /// <summary>
        /// Eight entries; the closing sentence for "Lawful Good". This alignment yields 8 × 8 × 9 ×
        /// 8 = 4608 possible texts.
        /// </summary>
        private List<string> LawfulGoodFlaws = new List<string>() {
            "When crime is commited, all bonds of friendship are broken. ",
            "Order and Justice must be maintained, even if it means sacrafice. ",
            "When the world can't find peace, neither can I. ",
            "If I cannot sing, then I cannot go on in this world. ",
            "A world without peace and calm cannot be my home. ",
            "If those who fall under me die I hold it as a personal failure. ",
            "When laughing fails, so does my heart. ",
            "If someone departs without peace I must do all I can to assist them from beyond. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Lawful Neutral".
        /// </summary>
        private List<string> LawfulNeutralPersonality = new List<string>() {
            "I will follow the orders of those I trust. ",
            "The world needs order, and my personal codes reflect that. ",
            "Balance in all things allows peace and order. ",
            "I seek balance and structure in all things. ",
            "I believe Justice requires balance. ",
            "I have a strong sense of morals which I stick to. ",
            "I believe in always doing ones duty. ",
            "It is always important to strike balance within Justice. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Lawful Neutral".
        /// </summary>
        private List<string> LawfulNeutralIdeals = new List<string>() {
            "The world must be in order and balance. ",
            "One must obey strictly the creeds they follow. ",
            "Law and code are merciless, mercy is for the weak. ",
            "Order is just as important and following laws and rules. ",
            "Any means required to achieve balance must be used at any cost. ",
            "The greater purpose is always more important than the means. ",
            "All must submit to law and balance. ",
            "True grit will do more for anyone than anything else. "
        };
        /// <summary>
        /// Nine entries, so indices 0–8 are drawn; generatePersonality refers to this list by this
        /// exact field name for the "Lawful Neutral" bond.
        /// </summary>
        private List<string> LawfulNeturalBonds = new List<string>() {
            "My personal code is my rod of sanity. ",
            "Without balance and justice all is chaos. ",
            "Where there is chaos there must be order. ",
            "Those I serve I trust above all else. ",
            "I must complete a task I've promised to do. ",
            "I cannot allow chaos to exist within a person. ",
            "Obedience to code is more important than all else. ",
            "I will follow my creeds till my death. ",
            "Ones duty must be put before all else, death is the cowards way out. "
        };
        /// <summary>
        /// Eight entries; the last sentence for "Lawful Neutral", which gives 8 × 8 × 9 × 8 = 4608
        /// combinations.
        /// </summary>
        private List<string> LawfulNeutralFlaws = new List<string>() {
            "I cannot work with someone who has double standards. ",
            "Failure to obey can only be allowed if that failure came from death. ",
            "If I break my code I break myself entirely. ",
            "One cannot break their own code without destroying themselves. ",
            "I trust only those who are strictly obedient. ",
            "I commonly use evil means to follow my code. ",
            "If I fail a task, I must end my life. ",
            "I will do all I can to obey any order from those I have committed to. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Lawful Evil". The entry with \"small details\"
        /// uses escaped quotes, so the output contains plain double quotes.
        /// </summary>
        private List<string> LawfulEvilPersonality = new List<string>() {
            "Personal gain is right at the top of my todo list. ",
            "Laws make excellent tools for extortion. ",
            "Wanting something is fun, then I get to strategically take it. ",
            "If it means someone will suffer, I'll enjoy it. ",
            "I enjoy a few tears now and then from those I'm around. ",
            "I like to make those \"small details\" to get what I want. ",
            "Sometimes I promise people something they didn't expect or want, and it makes me smile. ",
            "I enjoy the sound of money. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Lawful Evil".
        /// </summary>
        private List<string> LawfulEvilIdeals = new List<string>() {
            "I believe in helping someone, only if it helps me and they wriggled out of me screwing them. ",
            "I have one agenda, and that is my own. ",
            "If I want something, then I'll take it using the Law. ",
            "Rules seem to be made to be exploited. ",
            "I care for others while them caring for me is useful. ",
            "I believe I am more important than everything else. ",
            "Exploitation is the best game of them all. ",
            "If someone was a fool enough to be fooled, they deserved it. "
        };
        /// <summary>
        /// Eight entries; the third sentence for "Lawful Evil".
        /// </summary>
        private List<string> LawfulEvilBonds = new List<string>() {
            "I need order to operate, chaos is just too, uncivilized. ",
            "I serve the law, to serve myself. ",
            "I must be the most powerful and respected. ",
            "Others are chess pieces in the game I am the master of. ",
            "Promises are useful, they make others do things for you. ",
            "I seek to more knowledgeable than all others. ",
            "I must surround myself with the most beautiful things. ",
            "Others should be dependent on me. "
        };
        /// <summary>
        /// Eight entries; the last sentence for "Lawful Evil", which gives 8 × 8 × 8 × 8 = 4096
        /// combinations.
        /// </summary>
        private List<string> LawfulEvilFlaws = new List<string>() {
            "I must always get what I want. ",
            "Screw me and I will do anything to end you. ",
            "Hurt my family and you shall be hunted into eternity. ",
            "If you have something I need then you will be removed. ",
            "I am blinded by personal ambition. ",
            "Status is everything to me. ",
            "If you offend me, you must die. ",
            "My own goals are more important than anything else. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Neutral Good".
        /// </summary>
        private List<string> NeutralGoodPersonality = new List<string>() {
            "Making someone smile is great. ",
            "Life should be enjoyed by all. ",
            "Everyone should express themselves. ",
            "Traditions are cute, but life is meant to be enjoyed. ",
            "Art is a wonderful thing that shows who someone really is. ",
            "It's fun to point out what is wonderful in the world. ",
            "Kindness should always be given. ",
            "Peace and warmth are things to be strived for. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Neutral Good".
        /// </summary>
        private List<string> NeutralGoodIdeals = new List<string>() {
            "Traditions aren't as important as making the most of life. ",
            "No one should be held back from something they love. ",
            "Evil cannot be allowed to exist. ",
            "Good should be done no matter what. ",
            "I believe we should carve our own paths in this life. ",
            "Seeking personal gain isn't important. ",
            "Good will triumph Evil, but Goodness is not bound to a book. ",
            "Chaos and Law are extremes, good rather is the natural balance of things. "
        };
        /// <summary>
        /// Eight entries; the third sentence for "Neutral Good".
        /// </summary>
        private List<string> NeutralGoodBonds = new List<string>() {
            "My friends are my life. ",
            "Innocence must be perserved in all things. ",
            "While rules are subject to change Good and Evil are not on their base level of definition. ",
            "No one should be bound to tradition, it only makes us slaves to our past. ",
            "I go on because of the kind deeds of others. ",
            "Where there is shadow I always find the light. ",
            "When someone needs help I answer. ",
            "There is a little bit of good in all of us. "
        };
        /// <summary>
        /// Seven entries, so r.Next(0, 7) returns 0–6; "Neutral Good" yields 8 × 8 × 8 × 7 = 3584
        /// combinations.
        /// </summary>
        private List<string> NeutralGoodFlaws = new List<string>() {
            "Without my friends I am nothing. ",
            "If one is defiled on their innocence I will defile those who did so. ",
            "Evil in any form must be destroyed no matter what. ",
            "Nothing can stop me from freeing those who do not wish to be bound by tradition. ",
            "If someone does a good deed for a bad motive, I must repay them for the evil they've done. ",
            "Without light my life cannot go on. ",
            "I will always try to save those whom are evil. "
        };
        /// <summary>
        /// Eight entries; the first sentence for the plain "Neutral" alignment. Its "It's fun to
        /// point out..." line also appears in NeutralGoodPersonality.
        /// </summary>
        private List<string> NeutralPersonality = new List<string>() {
            "Nature is wonderful and beautiful. ",
            "All life is valuable and important. ",
            "All will live and all will eventually die. ",
            "I dislike cities, they disrupt beauty and balance. ",
            "I enjoy contemplating the simplicity of life. ",
            "It's fun to point out what is wonderful in the world. ",
            "The world is harsh and kind, we should all follow it's footsteps. ",
            "I enjoy watching things grow. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Neutral". "Seeking personal gain isn't
        /// important." also appears in NeutralGoodIdeals.
        /// </summary>
        private List<string> NeutralIdeals = new List<string>() {
            "Helping is all you can do in life, either help to grow or help to experience rebirth. ",
            "Balance is in all things if we let it. ",
            "Live and let live, just allow life to go on. ",
            "Nature represents the purest form of balance. ",
            "Caring is important, but so is letting something go. ",
            "Seeking personal gain isn't important. ",
            "Respect means allowing something to happen, not forcing your own path. ",
            "Life never ends, it just cycles into a new tale. "
        };
        /// <summary>
        /// Eight entries; the third sentence for "Neutral".
        /// </summary>
        private List<string> NeutralBonds = new List<string>() {
            "I will always defend nature. ",
            "Life on all sides must be cherished. ",
            "I must allow nature to take its course when it has spoken. ",
            "Simplicity keeps me sane and holds me together. ",
            "I seek to make others smile and see the beauty of lifes cycle. ",
            "Life is what is given, you should accept the cards you are given. ",
            "I seek to grow and to care for all things. ",
            "Life can only be simple, to make it not is to disrupt the balance of things. "
        };
        /// <summary>
        /// Seven entries, indices 0–6; the last sentence for "Neutral".
        /// </summary>
        private List<string> NeutralFlaws = new List<string>() {
            "I hurt anyone who thinks to hurt nature. ",
            "I will turn on my friends if they seek to disrupt balance in life. ",
            "I will not try to overcome death. ",
            "I will destroy anything which destroys simplicity. ",
            "Hate and Fear, or Love and Peace in too much abudance cannot exist. ",
            "There is no point to rise above your station. ",
            "If it is complex, it must be abandonded. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Neutral Evil".
        /// </summary>
        private List<string> NeutralEvilPersonality = new List<string>() {
            "Life is hard, you have to fight for yourself. ",
            "When the world kicks me down I get back up. ",
            "Each day is a battle I aim to win. ",
            "Life isn't easy, and isn't looking out for you. ",
            "Everyone is on their own in this world. ",
            "Trusting someone is a silly concept, trusting yourself is all you have. ",
            "Each day is a challenge you must take head on. ",
            "Not everything is personal to me, but it impacts me and must be controlled. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Neutral Evil".
        /// </summary>
        private List<string> NeutralEvilIdeals = new List<string>() {
            "I'm on my own and I need to take care of myself. ",
            "There are a lot of people in this world, but I am the one that will survive. ",
            "I don't know what the future holds, but I'll make my place in it. ",
            "Some people call me selfish, but I know I'm just a survivor. ",
            "If it benefits me, I'll consider it; consider the price that is. ",
            "Looking out for others is a waste of time. ",
            "Everyone makes choices, and I am not responsible for them. ",
            "I'll do whatever it takes to make it to the next day. "
        };
        /// <summary>
        /// Eight entries; the third sentence for "Neutral Evil". The 'greatest' entry uses single
        /// quotes, so no escaping is needed.
        /// </summary>
        private List<string> NeutralEvilBonds = new List<string>() {
            "My family meant everything to me, seeing their lives avenged is all that matters. ",
            "Nothing else matters besides my ambitions. ",
            "I will do whatever it takes to rid this world of the plague no one else appears to see. ",
            "My research means everything to me. ",
            "I will be the 'greatest' to ever live. ",
            "I will not let down my master, I will continue his dream. ",
            "Corruption must be destroyed with fire, and I will end all of it. ",
            "Passion drives us, and my passion is to rule and drive everyone else. "
        };
        /// <summary>
        /// Seven entries, indices 0–6; the last sentence for "Neutral Evil".
        /// </summary>
        private List<string> NeutralEvilFlaws = new List<string>() {
            "I do not care for other people. ",
            "I'll keep a promise till it no longer benefits me. ",
            "I often speak too much, revealing my own hand. ",
            "If someone else is wrong, I will go out of my way to show them how wrong they are. ",
            "Arrogance? I'm simply confident of my abilities. ",
            "If there is a way, then it doesn't matter what I must do. ",
            "I'm dedicated, to the point of missing what is around me. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Chaotic Good".
        /// </summary>
        private List<string> ChaoticGoodPersonality = new List<string>() {
            "Life is a garden ready to be grown and harvested. ",
            "There's always room for a good deed without care of reward. ",
            "Making people smile is a wonderful thing. ",
            "Always look out for those around you. ",
            "What people think about you is less important than how they think about themselves. ",
            "A person should know themselves, and not rely on others opinions. ",
            "It's important to not lose faith in yourself, and to not lose faith in the world. ",
            "Morning sunshine will always shine no matter how dark the night is before. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Chaotic Good".
        /// </summary>
        private List<string> ChaoticGoodIdeals = new List<string>() {
            "Take care not to think about your image, just focus on the world. ",
            "People make mistakes, but mistakes don't define them. ",
            "There is good in the world, and it needs to be brought out. ",
            "Evil is a weed which must be pulled from the garden. ",
            "Life is worth protecting, and it doesn't matter what others think of you for that. ",
            "You define who you are, not others, not the world. ",
            "I tend to help others keep their chins up and see the good in the world. ",
            "Laws don't make good people, it's the choices those people make. "
        };
        /// <summary>
        /// Eight entries; the third sentence for "Chaotic Good".
        /// </summary>
        private List<string> ChaoticGoodBonds = new List<string>() {
            "I cannot stand to let evil take a grasp of this world. ",
            "I must always keep a vigil watch and defend my people. ",
            "I will do good, regardless of what society says. ",
            "I won't give up on this world. ",
            "Defence of those who can't defend themselves is the most honorable thing one can do. ",
            "I will become who I need to in order to bring peace to this world. ",
            "I will not let the weak and innocent be preyed on. ",
            "We all have a responsiblity to this world. "
        };
        /// <summary>
        /// Seven entries, indices 0–6; "Chaotic Good" yields 8 × 8 × 8 × 7 = 3584 combinations.
        /// </summary>
        private List<string> ChaoticGoodFlaws = new List<string>() {
            "I will destroy my image if it means saving one life. ",
            "I could not forgive myself if I did not speak up against evil. ",
            "I can be too quiet for my own good at times. ",
            "I will not hesitate to break a law to do a good deed. ",
            "I can be a little short sighted at times. ",
            "I speak openly, and sometimes rashly. ",
            "At times I forget that I am only a person. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Chaotic Neutral".
        /// </summary>
        private List<string> ChaoticNeutralPersonality = new List<string>() {
            "There's a lot to try in life, a lot you can do and it is wonderful. ",
            "It's not about what you are going to do next in life, it is more about what you want to do next. ",
            "Good and evil are two oddities, but they are fun to play on both sides of. ",
            "If it sounds fun, you may as well try it since it may be fun. ",
            "Being random in life is not happiness, but the freedom to be random is happiness. ",
            "It isn't about laws or chaos, it is only about the next high. ",
            "There's a lot of people in this world who you can enjoy spending time with. ",
            "Taking chances is part of the fun, rolling the dice one more time and betting everythingn on it. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Chaotic Neutral".
        /// </summary>
        private List<string> ChaoticNeutralIdeals = new List<string>() {
            "Go ahead and take a risk, it won't kill you and if it does then you don't have to fret about it anymore. ",
            "Oh, something new? Well then I will gladly try it. ",
            "People are too uptight in this world, they just need to loosen up a little. ",
            "Do what you want right? It is your life afterall. ",
            "With each step you can make a different choice, and that is beautiful. ",
            "I love the initial thrill of the jump, but what is better is the fall and what is at the bottom. ",
            "If I could gamble the world, well why not? ",
            "It eludes me to why some people would give up their freedom. "
        };
        /// <summary>
        /// Eight entries; C# allows the trailing comma after the last one, so Count is still 8 and
        /// indices run 0–7.
        /// </summary>
        private List<string> ChaoticNeutralBonds = new List<string>() {
            "I will not give up my freedom. ",
            "If I can take the riskier; but cooler, path then oh yeah I will. ",
            "I believe one should live in the moment and follow whatever feels right in that moment. ",
            "I stay away from extremes, but I will experiment with all sides. ",
            "I will try everything once as long as it is not extremely good or evil. ",
            "Life is interesting, and I aim to keep it interesting by letting fate decide. ",
            "I seek to fulfill my own self desires. ",
            "Life is about taking chances. ",

        };
        /// <summary>
        /// Seven entries, indices 0–6; the last sentence for "Chaotic Neutral".
        /// </summary>
        private List<string> ChaoticNeutralFlaws = new List<string>() {
            "I have a serious gambling problem. ",
            "My curiosity can make me lose my own clarity. ",
            "I'm really not that cautious at all. ",
            "I may let important events be decided by a coin. ",
            "If I want it, well then I must obtain it of course. ",
            "I have made a few bad calls based off of my intution, like really bad calls. ",
            "I endanger myself way too frequently for no good reason. "
        };
        /// <summary>
        /// Eight entries; the first sentence for "Chaotic Evil".
        /// </summary>
        private List<string> ChaoticEvilPersonality = new List<string>() {
            "Life is chaos, and choas is my life. ",
            "The darkness is a great ally, it keeps everyone of your secrets. ",
            "Random, violent, loud; these are all things I search for. ",
            "Everyday is a new day to stir something up, and make a scene. ",
            "You can't trust anyone and that's fine, they can't trust you either. ",
            "Misery is the best part of this world. ",
            "Chaos is life, and when all life submits to chaos then this world is right. ",
            "Power defines you now and far into the future, it is what this world demands of the strong. "
        };
        /// <summary>
        /// Eight entries; the second sentence for "Chaotic Evil".
        /// </summary>
        private List<string> ChaoticEvilIdeals = new List<string>() {
            "Gaining power is the true goal all the strong seek. ",
            "If misery can be caused, then misery shall be caused as far as you can see. ",
            "Truth or Lies, it doesn't matter. As long as they suffer you're doing it right. ",
            "You only know if someone is important if have a lot of control. Take it from them. ",
            "The world will burn with or without you, but it is so much better if it's because of you. ",
            "Playing with fates is one of the most entertaining things, people get so invested in their pathetic lives. ",
            "Take, or it shall be taken from you. ",
            "Everything has already been created, it is just waiting now to be destroyed. "
        };
        /// <summary>
        /// Eight entries; the third sentence for "Chaotic Evil".
        /// </summary>
        private List<string> ChaoticEvilBonds = new List<string>() {
            "If there are laws, then they must be uprooted. ",
            "I am as strongly invested into turning Vices into Profits. ",
            "People are little insects to squish and make squirm. ",
            "If I can create chaos, then I will make it so that is all which is known. ",
            "Weakness doesn't deserve to live unless it is to serve. ",
            "All must fear me, those who don't will understand why they should have. ",
            "I serve the darkness, only because I will one day despose of it and take its place. ",
            "I live only to see the world die. "
        };
        /// <summary>
        /// Seven entries, indices 0–6; the last sentence for "Chaotic Evil".
        /// </summary>
        private List<string> ChaoticEvilFlaws = new List<string>() {
            "I become over agressive and lose sight of the long term. ",
            "I get distracted by trying to control everything. ",
            "I do not trust anyone, sometimes even myself. ",
            "No one but I matter in this world, I will overlook someone. ",
            "Rashness is what I am. ",
            "There are times I am tricked because the offer included glory which I cannot ignore. ",
            "I often trample around without a plan. "
        };


        /// <summary>
        /// Needs no setup, since every list is filled by its field initializer.
        /// </summary>
        public Personality() {

        }

        public string generatePersonality(string alignIN) {
            // Created anew on each call; each r.Next(0, Count) has an exclusive upper bound, so it
            // always yields a valid index into a non-empty list.
            Random r = new Random();

            // Each branch returns at once, so at most one alignment is used; the tests are
            // independent string comparisons, so their order does not change the result.
            if (alignIN == "Lawful Good") {
                //alignement, description etc
                return LawfulGoodPersonality[r.Next(0, LawfulGoodPersonality.Count)] + LawfulGoodIdeals[r.Next(0, LawfulGoodIdeals.Count)] + LawfulGoodBonds[r.Next(0, LawfulGoodBonds.Count)] + LawfulGoodFlaws[r.Next(0, LawfulGoodFlaws.Count)];
            }
            // Reads bonds from LawfulNeturalBonds, the field name as declared.
            if (alignIN == "Lawful Neutral") {
                //alignement, description etc
                return LawfulNeutralPersonality[r.Next(0, LawfulNeutralPersonality.Count)] + LawfulNeutralIdeals[r.Next(0, LawfulNeutralIdeals.Count)] + LawfulNeturalBonds[r.Next(0, LawfulNeturalBonds.Count)] + LawfulNeutralFlaws[r.Next(0, LawfulNeutralFlaws.Count)];
            }
            // The four draws happen left to right in one expression, so the sentence order is
            // always personality, ideal, bond, flaw.
            if (alignIN == "Lawful Evil") {
                //alignement, description etc
                return LawfulEvilPersonality[r.Next(0, LawfulEvilPersonality.Count)] + LawfulEvilIdeals[r.Next(0, LawfulEvilIdeals.Count)] + LawfulEvilBonds[r.Next(0, LawfulEvilBonds.Count)] + LawfulEvilFlaws[r.Next(0, LawfulEvilFlaws.Count)];
            }
            // The flaw draw here has seven choices, while the other three have eight.
            if (alignIN == "Neutral Good") {
                //alignement, description etc
                return NeutralGoodPersonality[r.Next(0, NeutralGoodPersonality.Count)] + NeutralGoodIdeals[r.Next(0, NeutralGoodIdeals.Count)] + NeutralGoodBonds[r.Next(0, NeutralGoodBonds.Count)] + NeutralGoodFlaws[r.Next(0, NeutralGoodFlaws.Count)];
            }
            // Matches only the exact text "Neutral"; longer names that contain it do not match.
            if (alignIN == "Neutral") {
                //alignement, description etc
                return NeutralPersonality[r.Next(0, NeutralPersonality.Count)] + NeutralIdeals[r.Next(0, NeutralIdeals.Count)] + NeutralBonds[r.Next(0, NeutralBonds.Count)] + NeutralFlaws[r.Next(0, NeutralFlaws.Count)];
            }
            // Uses the seven-entry NeutralEvilFlaws list for the last sentence.
            if (alignIN == "Neutral Evil") {
                //alignement, description etc
                return NeutralEvilPersonality[r.Next(0, NeutralEvilPersonality.Count)] + NeutralEvilIdeals[r.Next(0, NeutralEvilIdeals.Count)] + NeutralEvilBonds[r.Next(0, NeutralEvilBonds.Count)] + NeutralEvilFlaws[r.Next(0, NeutralEvilFlaws.Count)];
            }
            // Draws from the four Chaotic Good lists in the fixed order.
            if (alignIN == "Chaotic Good") {
                //alignement, description etc
                return ChaoticGoodPersonality[r.Next(0, ChaoticGoodPersonality.Count)] + ChaoticGoodIdeals[r.Next(0, ChaoticGoodIdeals.Count)] + ChaoticGoodBonds[r.Next(0, ChaoticGoodBonds.Count)] + ChaoticGoodFlaws[r.Next(0, ChaoticGoodFlaws.Count)];
            }
            // Draws from the four Chaotic Neutral lists in the fixed order.
            if (alignIN == "Chaotic Neutral") {
                //alignement, description etc
                return ChaoticNeutralPersonality[r.Next(0, ChaoticNeutralPersonality.Count)] + ChaoticNeutralIdeals[r.Next(0, ChaoticNeutralIdeals.Count)] + ChaoticNeutralBonds[r.Next(0, ChaoticNeutralBonds.Count)] + ChaoticNeutralFlaws[r.Next(0, ChaoticNeutralFlaws.Count)];
            }
            // This is the last match; anything that fails it goes to the default below.
            if (alignIN == "Chaotic Evil") {
                //alignement, description etc
                return ChaoticEvilPersonality[r.Next(0, ChaoticEvilPersonality.Count)] + ChaoticEvilIdeals[r.Next(0, ChaoticEvilIdeals.Count)] + ChaoticEvilBonds[r.Next(0, ChaoticEvilBonds.Count)] + ChaoticEvilFlaws[r.Next(0, ChaoticEvilFlaws.Count)];
            }

            // The fallback equals Person's default Personality text, so an unmatched alignment
            // leaves the same text a new Person starts with.
            return "It's great";
        }

    }
}
