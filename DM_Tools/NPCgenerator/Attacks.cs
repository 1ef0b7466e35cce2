/*
 * Holds serializable combat data: an attack's damage range, to-hit bonus, weapon, damage types,
 * attack count and reach; a legendary action with its cost and an optional attack; and a list of
 * skills. Each class sets its fields only in a constructor and exposes them through get methods,
 * with no setters.
 */
using System;
using System.Collections.Generic;

namespace DM_Tools.NPCgenerator
{
    [Serializable]
    public class Attacks
    {
        int damageMax;
        int damageMin;
        int toHit;
        String weapon;
        List<String> type;
        int numberOfAttacks;
        int reach;

        /// <summary>
        /// Stores each argument as given, with no validation; the typeIN list is kept by reference,
        /// so later changes the caller makes to that list show through getType.
        /// </summary>
        public Attacks(int damageMaxIN, int damageMinIN, int toHitIN, String weaponIN, List<string> typeIN, int numberAttacksIN, int reachIN)
        {
            this.damageMax = damageMaxIN;
            this.damageMin = damageMinIN;
            this.toHit = toHitIN;
            this.weapon = weaponIN;
            this.type = typeIN;
            this.numberOfAttacks = numberAttacksIN;
            this.reach = reachIN;
        }

        //get
        public int getDamageMax()
        {
            return damageMax;
        }

        public int getDamageMin()
        {
            return damageMin;
        }

        public int getToHit()
        {
            return toHit;
        }

        public String getWeapon()
        {
            return weapon;
        }

        public List<String> getType()
        {
            return type;
        }

        public int getNumberAttacks()
        {
            return numberOfAttacks;
        }

        public int getReach()
        {
            return reach;
        }

    }

    [Serializable]
    public class LegendaryActions
    {
        String Action;
        int cost;
        Attacks attack;

        public LegendaryActions(String ActionsIN, int costIN, Attacks attackIN)
        {
            Action = ActionsIN;
            cost = costIN;
            attack = attackIN;
        }

        /// <summary>
        /// Leaves attack null, so getAttack returns null for actions built this way and callers
        /// must check before using it.
        /// </summary>
        public LegendaryActions(String ActionsIN, int costIN)
        {
            Action = ActionsIN;
            cost = costIN;
        }

        public String getAction()
        {
            return Action;
        }

        public int getCost()
        {
            return cost;
        }

        public Attacks getAttack()
        {
            return attack;
        }
    }

    [Serializable]
    public class Skills
    {
        List<String> skills;

        /// <summary>
        /// The list is kept by reference, not copied.
        /// </summary>
        public Skills(List<String> skillsIN)
        {
            skills = skillsIN;
        }

        public List<String> getSkills()
        {
            return skills;
        }

    }
}
