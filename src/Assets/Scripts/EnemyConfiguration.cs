/*
 * Builds the table of spawn limits per enemy type: each entry pairs a minimum and maximum count on
 * screen with the types that may fly alongside it and the levels it appears in.
 * ConstructConfigurations makes a new dictionary of new entries on every call, so one caller's
 * changes do not reach another's copy.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * How many of an enemy type the factory keeps on screen, which types it may fly with and in which levels it appears.
 */
public class EnemyConfiguration
{
    public int DesiredMinNum;
    public int MaxNum;
    public List<int> CompanionShips;
    public List<int> AppearInLevels;

    /// <summary>
    /// Private, so entries only come from ConstructConfigurations; the arrays are copied into new
    /// lists, so no entry shares its list with another.
    /// </summary>
    private EnemyConfiguration(int desiredMinNum, int maxNum, int[] companionShips, int[] appearInLevels)
    {
        DesiredMinNum = desiredMinNum;
        MaxNum = maxNum;
        CompanionShips = new List<int>(companionShips);
        AppearInLevels = new List<int>(appearInLevels);
    }

    // Keys are EnemyType ids. A companion list is either real ids or only NO_ENEMY, never both.
    // Group types (a master that spawns the rest) and single-ship types never have more than one on screen.
    public static Dictionary<int, EnemyConfiguration> ConstructConfigurations()
    {
        // Assigning through the indexer means a repeated key would quietly replace the earlier
        // entry rather than throw as Add would.
        var conf = new Dictionary<int, EnemyConfiguration>();

        // One array serves all three entries without companions; sharing it works because the
        // constructor copies it into each entry's own list.
        int[] none = new int[] {EnemyType.NO_ENEMY};

        // Arguments are minimum wanted, maximum allowed, companion ids and levels; here ENEMY_1_1
        // wants at least 3, allows up to 6 on screen, flies with ENEMY_1_2 and shows only in level
        // 1.
        conf[EnemyType.ENEMY_1_1] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_1_2}, new int[] {1});
        conf[EnemyType.ENEMY_1_2] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_1_1}, new int[] {1});
        conf[EnemyType.ENEMY_2_1] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_2_2}, new int[] {1});
        conf[EnemyType.ENEMY_2_2] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_2_1}, new int[] {1}); // slanted column
        conf[EnemyType.ENEMY_3_1] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_3_2}, new int[] {1, 2});
        conf[EnemyType.ENEMY_3_2] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_3_1}, new int[] {1, 2});
        conf[EnemyType.ENEMY_4_1] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_4_2}, new int[] {1, 2});
        conf[EnemyType.ENEMY_4_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_4_1}, new int[] {1, 2});
        conf[EnemyType.ENEMY_5_1] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_5_2}, new int[] {2});
        conf[EnemyType.ENEMY_5_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_5_1}, new int[] {2});
        conf[EnemyType.ENEMY_6_1] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_6_2}, new int[] {2, 3});
        conf[EnemyType.ENEMY_6_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_6_1}, new int[] {2, 3});
        conf[EnemyType.ENEMY_7_1] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_7_2}, new int[] {2, 3});
        // The only entry whose companions come from two classes, and it reaches back into level 1
        // alongside the class 1 ships.
        conf[EnemyType.ENEMY_7_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_7_1, EnemyType.ENEMY_4_1}, new int[] {1, 2, 3});
        conf[EnemyType.ENEMY_8_1] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_8_2}, new int[] {3}); // colonnade
        conf[EnemyType.ENEMY_8_2] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_8_1}, new int[] {3});
        conf[EnemyType.ENEMY_9_1] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_9_2}, new int[] {3, 4});
        conf[EnemyType.ENEMY_9_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_9_1}, new int[] {3, 4});
        // Flies with either class 9 ship, not with ENEMY_10_2, whose entry puts it in no level.
        conf[EnemyType.ENEMY_10_1] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_9_1, EnemyType.ENEMY_9_2}, new int[] {3, 4});
        conf[EnemyType.ENEMY_10_2] = new EnemyConfiguration(0, 0, none, new int[] {}); // no class: in no level
        conf[EnemyType.ENEMY_11_1] = new EnemyConfiguration(1, 2, new int[] {EnemyType.ENEMY_11_2}, new int[] {4});
        conf[EnemyType.ENEMY_11_2] = new EnemyConfiguration(1, 2, new int[] {EnemyType.ENEMY_11_1}, new int[] {4});
        conf[EnemyType.ENEMY_12_1] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_12_2}, new int[] {4, 5});
        conf[EnemyType.ENEMY_12_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_12_1}, new int[] {4, 5});
        conf[EnemyType.ENEMY_13_1] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_13_2}, new int[] {4, 5}); // single ship
        conf[EnemyType.ENEMY_13_2] = new EnemyConfiguration(3, 6, new int[] {EnemyType.ENEMY_13_1}, new int[] {4, 5});
        conf[EnemyType.ENEMY_14_1] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_14_2}, new int[] {5}); // single ship
        conf[EnemyType.ENEMY_14_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_14_1}, new int[] {5});
        // Both class 15 entries and ENEMY_18_2 take ENEMY_16_2 as companion; 15_1 may have two on
        // screen while 15_2 keeps one.
        conf[EnemyType.ENEMY_15_1] = new EnemyConfiguration(1, 2, new int[] {EnemyType.ENEMY_16_2}, new int[] {5, 6}); // juggernaut, alternates sides
        conf[EnemyType.ENEMY_15_2] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_16_2}, new int[] {5, 6}); // single ship
        conf[EnemyType.ENEMY_16_1] = new EnemyConfiguration(1, 2, new int[] {EnemyType.ENEMY_16_2}, new int[] {5, 6});
        conf[EnemyType.ENEMY_16_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_16_1}, new int[] {5, 6});
        conf[EnemyType.ENEMY_17_1] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_17_2}, new int[] {6}); // conga line
        conf[EnemyType.ENEMY_17_2] = new EnemyConfiguration(2, 4, new int[] {EnemyType.ENEMY_17_1}, new int[] {6});
        conf[EnemyType.ENEMY_18_1] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_17_2}, new int[] {6}); // circle
        conf[EnemyType.ENEMY_18_2] = new EnemyConfiguration(1, 1, new int[] {EnemyType.ENEMY_16_2}, new int[] {6}); // colonnade
        // The two class 19 types fly without companions, one at a time, in level 6 only.
        conf[EnemyType.ENEMY_19_1] = new EnemyConfiguration(1, 1, none, new int[] {6}); // breaks apart
        conf[EnemyType.ENEMY_19_2] = new EnemyConfiguration(1, 1, none, new int[] {6}); // breaks apart

        return conf;
    }
}
