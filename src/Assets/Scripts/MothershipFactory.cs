/*
 * Drives enemy spawning for the current level in timed phases, each pairing a primary enemy type
 * with an optional companion type. ActivateFactory runs Initialize, which builds the enemy
 * configuration, zeroes the per-type usage counts and picks the first phase. Every 0.1 seconds
 * Update then tries to spawn both selected types. When a phase runs out, SwitchPhase waits until
 * the old types are gone before choosing the least-used type next. Spawns are throttled by a
 * shared timer advanced in FixedUpdate and placed in lanes not already blocked by enemies; once
 * FinalBoss is set, normal spawning stops and the level's boss appears after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class MothershipFactory : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recently started instance; other scripts reach the factory through
    /// it.
    /// </summary>
    public static MothershipFactory Current;

    private const float MAX_X = 90f;
    private const float MIN_X = -90f;
    private const float MAX_POS_Z = 130f;
    private const int WAIT_FOR_BOSS_SECONDS = 5;
    private const float MIN_SPAWN_WAIT = 1.0f;
    private const int NUM_ENEMIES_PER_LEVEL = 8;
    /// <summary>
    /// Width of one spawn lane, used both as the spacing between slots and as the offset between
    /// the three linecasts per slot.
    /// </summary>
    private const float COLLISION_CYL_DIAMETER = 12f;
    private const float RANDOM_ENEMY_FREQUENCY = 2f;

    //level controling variables which shouldnt be touched normally
    public int currPrimaryEnemy;
    public int currSecondaryEnemy = EnemyType.NO_ENEMY;
    private float spawnBoost = 1f;
    /// <summary>
    /// Starts high so the first spawn attempt is not held back by MIN_SPAWN_WAIT.
    /// </summary>
    private float timeSinceLastSpawn = 999f;
    private float currPhaseTime;
    private float phaseTime;
    /// <summary>
    /// Interval in seconds between spawn attempts in Update.
    /// </summary>
    private float spawnCheckTime = 0.1f;
    private float bossApproachTimer;
    private bool activated;
    private bool finalBoss;
    private bool bossSpawned;
    private float randomNextSpawnTime;
    /// <summary>
    /// True while a phase switch is deferred because enemies of the previous phase are still alive;
    /// Spawn does nothing meanwhile.
    /// </summary>
    private bool waitingToClear;
    private float currSpawnCheckTime;

    /// <summary>
    /// Indexed by enemy type id: the tag at position n is searched to count or clear enemies of
    /// type n, so its order must match the ids used for enemies and enemyConfiguration.
    /// </summary>
    private string[] activeTags = {"Enemy_1_1", "Enemy_1_2", "Enemy_2_1", "Enemy_2_2", "Enemy_3_1", "Enemy_3_2", "Enemy_4_1", "Enemy_4_2", "Enemy_5_1", "Enemy_5_2", "Enemy_6_1", "Enemy_6_2",
        "Enemy_7_1", "Enemy_7_2", "Enemy_8_1", "Enemy_8_2", "Enemy_9_1", "Enemy_9_2", "Enemy_10_1", "Enemy_10_2", "Enemy_11_1", "Enemy_11_2", "Enemy_12_1", "Enemy_12_2", "Enemy_13_1", "Enemy_13_2", 
        "Enemy_14_1", "Enemy_14_2", "Enemy_15_1", "Enemy_15_2", "Enemy_16_1", "Enemy_16_2", "Enemy_17_1", "Enemy_17_2", "Enemy_18_1", "Enemy_18_2", "Enemy_19_1", "Enemy_19_2"};
    /// <summary>
    /// How many phases each enemy type of the current level has been primary; SwitchPhase favours
    /// the lowest counts.
    /// </summary>
    private Dictionary<int, int> occurances;

    public List<GameObject> enemies;
    public List<GameObject> bosses;

    private Dictionary<int, EnemyConfiguration> enemyConfiguration;

    public float TimeSinceLastSpawn { get { return timeSinceLastSpawn; } }
    public bool FinalBoss { get { return finalBoss; } set { finalBoss = value; } }
    public bool Activated { get { return activated; } set { activated = value; } }

    void Start()
    {
        Current = this;
    }

    public void Initialize()
    {
        finalBoss = false;
        bossSpawned = false;

        currPhaseTime = 0f;
        bossApproachTimer = 0f;
        //this has to happen before calling SwitchPhase!
        enemyConfiguration = EnemyConfiguration.ConstructConfigurations();
        ResetOccurances();

        // Integer overload of Random.Range with an exclusive maximum, so the first phase lasts a
        // whole number of seconds from 10 to 29.
        phaseTime = Random.Range(10, 30);
        SwitchPhase();
    }

    public void ActivateFactory()
    {
        Initialize();
        activated = true;
    }

    public void Reset()
    {
        activated = false;
        finalBoss = false;
        bossSpawned = false;

        bossApproachTimer = 0f;

        enemyConfiguration = EnemyConfiguration.ConstructConfigurations();
        ResetOccurances();
    }

    private void ResetOccurances()
    {
        occurances = new Dictionary<int, int>();
        // Only types configured for the current level get an entry, so enemyConfiguration must
        // already be built; SwitchPhase reads these entries directly.
        foreach (int i in CollectEnemyTypesForCurrLevel())
        {
            occurances[i] = 0;
        }
    }

    void FixedUpdate()
    {
        if (HUDManager.Paused)
            return;
        // Advanced in FixedUpdate, where Time.deltaTime gives the fixed step, and without checking
        // Activated, so it keeps counting while the factory is idle.
        timeSinceLastSpawn += Time.deltaTime;
    }

    void Update()
    {
        if (!Activated || HUDManager.Paused)
            return;
        currPhaseTime += Time.deltaTime;

        if (finalBoss)
        {
            if (!bossSpawned)
            {
                bossApproachTimer += Time.deltaTime;
                // The boss appears once more than WAIT_FOR_BOSS_SECONDS of unpaused time has
                // accumulated with FinalBoss set; bossSpawned limits this to a single instance.
                if (bossApproachTimer > WAIT_FOR_BOSS_SECONDS)
                {
                    var newSpawn = new Vector3(-6f, 0f, -1150f);
                    // Boss prefabs are indexed by level, so level 1 uses bosses[0].
                    Instantiate(bosses[GameController.Current.CurrLevel - 1], newSpawn, new Quaternion());
                    bossSpawned = true;
                }
            }
        }
        else
        {
            //do enemy spawns after a little of time has passed
            currSpawnCheckTime += Time.deltaTime;
            if (currSpawnCheckTime >= spawnCheckTime)
            {
                currSpawnCheckTime = 0f;
                SpawnCurrentlySelectedEnemies();
            }

            // A new length of 10 to 19 whole seconds is drawn here, but SwitchPhase may replace it
            // with 0.4 to recheck soon.
            if (currPhaseTime > phaseTime)
            {
                currPhaseTime = 0f;
                phaseTime = Random.Range(10, 20);
                SwitchPhase();
            }
        }
    }

    /// <summary>
    /// True if any enemy with an active tag or any object tagged EnemyWeapon remains; the Boss tag
    /// is not checked.
    /// </summary>
    public bool EnemiesExist()
    {
        foreach (string tag in activeTags)
        {
            GameObject[] enemyObjects = GameObject.FindGameObjectsWithTag(tag);
            if (enemyObjects.Length > 0)
                return true;
        }
        //take the bullets as well
        var eWeapons = GameObject.FindGameObjectsWithTag("EnemyWeapon");
        if (eWeapons.Length > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Destroys every enemy with an active tag and every Boss; objects tagged EnemyWeapon are left,
    /// so EnemiesExist can still return true afterwards.
    /// </summary>
    public void DestroyAllEnemiesOnScreen()
    {
        foreach (string tag in activeTags)
        {
            GameObject[] enemyObjects = GameObject.FindGameObjectsWithTag(tag);
            foreach (GameObject enemy in enemyObjects)
            {
                Destroy(enemy);
            }
        }
        //also destroying the remaining boss if given
        var bss = GameObject.FindGameObjectsWithTag("Boss");
        foreach (var bs in bss)
        {
            Destroy(bs);
        }
    }

    /// <summary>
    /// Fifteen lanes spaced 12 apart at z = -1030, with x from -90 to 78 (-90 + 14*12). A lane is
    /// free when none of its linecasts toward MAX_POS_Z first hits an existing enemy. A random free
    /// lane is returned, or a random lane out of all fifteen when every one is blocked. With
    /// bigShip false the enemy list stays empty, so no lane counts as blocked.
    /// </summary>
    private Vector3 GetNewSpawnPoint(bool bigShip)
    {
        List<GameObject> allEnemies = new List<GameObject>();
        if (bigShip)
        {
            foreach (string tag in activeTags)
            {
                allEnemies.AddRange(GameObject.FindGameObjectsWithTag(tag));
            }
        }
        int numOfSpawnSlots = 15;
        List<Vector3> possibleSlots = new List<Vector3>();
        for (int i = 0; i < numOfSpawnSlots; i++)
        {
            possibleSlots.Add(new Vector3(MIN_X + i * COLLISION_CYL_DIAMETER, 0f, -1030f));
        }
        bool foundAFreeSlot = false;
        List<Vector3> freeSlots = new List<Vector3>();
        foreach (Vector3 slot in possibleSlots)
        {
            Vector3 slotTargetEnd = new Vector3(slot.x, 0f, MAX_POS_Z);
            if (!CheckSpawnSlotCollides(slot, slotTargetEnd, allEnemies))
            {
                foundAFreeSlot = true;
                freeSlots.Add(slot);
            }
        }
        if (foundAFreeSlot)
        {
            return freeSlots[Random.Range(0, freeSlots.Count)];
        }
        return possibleSlots[Random.Range(0, possibleSlots.Count)];
    }

    private bool CheckSpawnSlotCollides(Vector3 start, Vector3 end, List<GameObject> objects)
    {
        RaycastHit hit = new RaycastHit();
        var numOfCasts = 3;
        // Casts run at start.x - 12, start.x and start.x + 12 (i = -1, 0, 1), so a slot also
        // counts as blocked by enemies in the neighbouring lanes.
        for (int i = -1; i < numOfCasts - 1; i++)
        {
            var currStart = new Vector3(start.x + (COLLISION_CYL_DIAMETER * i), start.y, start.z);
            var currEnd = new Vector3(currStart.x, end.y, end.z);
            var coll = Physics.Linecast(currStart, currEnd, out hit);
            // Linecast reports only the first collider hit, so an enemy behind another object in
            // the lane is not seen.
            if (coll && objects.Contains(hit.collider.gameObject))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The primary goes first; if it spawns, it resets timeSinceLastSpawn and the secondary's Spawn
    /// returns early in the same check.
    /// </summary>
    private void SpawnCurrentlySelectedEnemies()
    {
        if (currPrimaryEnemy != EnemyType.NO_ENEMY)
        {
            GameObject spawn1 = enemies[currPrimaryEnemy];
            Spawn(spawn1, false);
        }
        if (currSecondaryEnemy != EnemyType.NO_ENEMY)
        {
            GameObject spawn2 = enemies[currSecondaryEnemy];
            Spawn(spawn2, true);
        }
    }

    private void Spawn(GameObject spawn, bool secondary)
    {
        // No spawn within MIN_SPAWN_WAIT of the previous one, and none while a phase switch waits
        // for the field to clear.
        if (timeSinceLastSpawn < MIN_SPAWN_WAIT)
            return;
        if (waitingToClear)
            return;

        int spawnType = currPrimaryEnemy;
        if (secondary)
            spawnType = currSecondaryEnemy;

        var spawnTag = activeTags[spawnType];
        int numOfEnemies = GameObject.FindGameObjectsWithTag(spawnTag).Length;

        if (enemyConfiguration[spawnType].DesiredMinNum > numOfEnemies)
        {
            //boost a little if too little enemies are around
            spawnBoost += spawnCheckTime;
        }
        else
        {
            //speed the boost down to not get enemies spread all over the visible are of the ship
            spawnBoost -= spawnCheckTime * 3f;
            spawnBoost = Mathf.Max(1f, spawnBoost);
        }

        // Below DesiredMinNum the next wait is 0.2 to 1.5 s, though MIN_SPAWN_WAIT still holds it
        // to at least 1 s. From DesiredMinNum up to MaxNum it is 1.5 to 2 s, e.g. with a minimum
        // of 3, a maximum of 5 and 4 alive. At MaxNum or above nothing spawns and
        // randomNextSpawnTime is kept.
        if (timeSinceLastSpawn >= randomNextSpawnTime)
        {
            if (numOfEnemies < enemyConfiguration[spawnType].DesiredMinNum)
            {
                randomNextSpawnTime = Random.Range(0.2f, 1.5f);
                DoSpawn(spawn);
            }
            else if (numOfEnemies < enemyConfiguration[spawnType].MaxNum)
            {
                randomNextSpawnTime = Random.Range(1.5f, 2f);
                DoSpawn(spawn);
            }
        }
    }

    private void DoSpawn(GameObject spawn)
    {
        Vector3 newSpawn = GetNewSpawnPoint(true);
        Instantiate(spawn, newSpawn, new Quaternion());
        timeSinceLastSpawn = 0f;
    }

    /// <summary>
    /// The switch is deferred while any enemy of the current primary or secondary type is alive:
    /// waitingToClear stops spawning, and a phaseTime of 0.4 makes Update call back after 0.4 s.
    /// </summary>
    private void SwitchPhase()
    {
        int primaryPresent = 0;
        if (currPrimaryEnemy != EnemyType.NO_ENEMY)
        {
            var prId = activeTags[currPrimaryEnemy];
            primaryPresent = GameObject.FindGameObjectsWithTag(prId).Length;
        }
        int secondaryPresent = 0;
        if (currSecondaryEnemy != EnemyType.NO_ENEMY)
        {
            var secId = activeTags[currSecondaryEnemy];
            secondaryPresent = GameObject.FindGameObjectsWithTag(secId).Length;
        }

        if (primaryPresent > 0 || secondaryPresent > 0)
        {
            waitingToClear = true;
            phaseTime = 0.4f;
            return;
        }

        waitingToClear = false;
        List<int> possibles = CollectEnemyTypesForCurrLevel();
        // Least-used selection: with counts {3:1, 5:0, 7:0} the minimum is 0, types 5 and 7 tie,
        // and one of them is picked at random and its count raised to 1. This needs at least one
        // type configured for the level.
        var minOcc = 999;
        foreach (int p in possibles)
        {
            int occ = occurances[p];
            if (occ < minOcc)
            {
                minOcc = occ;
            }
        }
        List<int> lowestOcc = new List<int>();
        foreach (int p in possibles)
        {
            int occ = occurances[p];
            if (occ == minOcc)
            {
                lowestOcc.Add(p);
            }
        }
        int primaryIndex = Random.Range(0, lowestOcc.Count);
        currPrimaryEnemy = lowestOcc[primaryIndex];
        occurances[currPrimaryEnemy]++;
        List<int> canLink = enemyConfiguration[currPrimaryEnemy].CompanionShips;
        // A random companion is drawn from CompanionShips. If it does not appear in this level,
        // the first listed companion that does replaces it; otherwise there is no secondary.
        currSecondaryEnemy = canLink[(Random.Range(0, canLink.Count))];
        //check if the given one also appears in the current level!
        if (currSecondaryEnemy != EnemyType.NO_ENEMY && !enemyConfiguration[currSecondaryEnemy].AppearInLevels.Contains(GameController.Current.CurrLevel))
        {
            bool foundOneInCurrLevel = false;
            foreach (var s in canLink)
            {
                if (enemyConfiguration[s].AppearInLevels.Contains(GameController.Current.CurrLevel))
                {
                    currSecondaryEnemy = s;
                    foundOneInCurrLevel = true;
                    break;
                }
            }
            if (!foundOneInCurrLevel)
                currSecondaryEnemy = EnemyType.NO_ENEMY;
        }
    }

    /// <summary>
    /// Returns true when select equals the smallest value in selection; with an empty selection the
    /// minimum stays 999.
    /// </summary>
    private bool IsLowestPossibleForCurrLevel(int select, ref List<int> selection)
    {
        int minVal = 999;
        foreach (var i in selection)
        {
            if (i < minVal)
                minVal = i;
        }
        if (select == minVal)
            return true;
        return false;
    }

    /// <summary>
    /// Includes every configured id whose AppearInLevels contains the current level, in the
    /// dictionary's key order.
    /// </summary>
    private List<int> CollectEnemyTypesForCurrLevel()
    {
        List<int> possibles = new List<int>();
        foreach (int id in enemyConfiguration.Keys)
        {
            if (enemyConfiguration[id].AppearInLevels.Contains(GameController.Current.CurrLevel))
            {
                possibles.Add(id);
            }
        }
        return possibles;
    }
}
