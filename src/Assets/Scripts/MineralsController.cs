/*
 * Keeps a catalogue of named minerals in eight numbered classes and turns it into mineral drops
 * and summaries. Start fills one list per class. GetOfType and SpawnMinerals read those lists to
 * build a MineralInstance from a GenericMineral, an amount and the shared prefab. SpawnMinerals
 * draws a class by weighted lottery from the enemy class, sizes the amount from enemy mass,
 * instantiates the prefab and hands the instance to its MineralBehaviour. The static helpers map
 * class numbers to totals, display names and market values, and they work without an instance.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity calls Start on this component only once it is on an active GameObject. The class lists are
/// per instance, while the class numbers and the lookup helpers are static and shared.
/// </summary>
public class MineralsController : MonoBehaviour {

	// Constants
	private const float MINERAL_SIZE_RANGE = 100f;
	
	// Mineral Types
	public static int
	COMMON = 1,
	CORROSIVE = 2,
	BASE_METAL = 3,
	NOBLE = 4,
	RARE_EARTH = 5,
	PRECIOUS = 6,
	RADIOACTIVE = 7,
	EXOTIC = 8;
	
	// Mineral Classes
	public ArrayList arrCommons;
	/// <summary>
	/// Like arrCommons, each of these lists holds GenericMineral entries of one class only, as
	/// Start builds them. List order matters, because GetOfType always takes index 0.
	/// </summary>
	public ArrayList arrCorrosives;
	public ArrayList arrBaseMetals;
	public ArrayList arrNobles;
	public ArrayList arrRareEarths;
	public ArrayList arrPrecious;
	public ArrayList arrRadioactives;
	public ArrayList arrExotics;
	
	// Prefabs
	public GameObject mineralPrefab;
	
	
	/// <summary>
	/// Builds a MineralInstance of the given class holding the first catalogue entry of that class
	/// and the requested amount. No random choice is made, so the same type always yields the same
	/// named mineral.
	/// </summary>
	public MineralInstance GetOfType( int mineralType, int amount ){
		
		// Start is called here so this method still works if it runs before Unity has run Start.
		// If any list is null, all eight are rebuilt, which also replaces any list that was
		// already filled.
		if( arrCommons == null || arrCorrosives == null || arrBaseMetals == null || arrNobles == null || arrRareEarths == null || arrPrecious == null || arrRadioactives == null || arrExotics == null )
		{Start();}
		
		// This local shadows the field of the same name, and every branch below sets it from
		// this.mineralPrefab, so the result always carries the inspector-assigned prefab.
		GameObject mineralPrefab = null;
		GenericMineral genericMineral = null;
		
		// The class numbers are compared one by one. The order of the checks does not matter
		// because each class number is distinct.
		if( mineralType == COMMON )
		{
			genericMineral = (GenericMineral)arrCommons[0];
			mineralPrefab = this.mineralPrefab;
		}
		else if( mineralType == CORROSIVE )
		{
			genericMineral = (GenericMineral)arrCorrosives[0];
			mineralPrefab = this.mineralPrefab;
		}
		else if( mineralType == BASE_METAL )
		{
			genericMineral = (GenericMineral)arrBaseMetals[0];
			mineralPrefab = this.mineralPrefab;
		}
		else if( mineralType == NOBLE )
		{
			genericMineral = (GenericMineral)arrNobles[0];
			mineralPrefab = this.mineralPrefab;
		}
		else if( mineralType == RARE_EARTH )
		{
			genericMineral = (GenericMineral)arrRareEarths[0];
			mineralPrefab = this.mineralPrefab;
		}
		else if( mineralType == PRECIOUS )
		{
			genericMineral = (GenericMineral)arrPrecious[0];
			mineralPrefab = this.mineralPrefab;
		}
		else if( mineralType == RADIOACTIVE )
		{
			genericMineral = (GenericMineral)arrRadioactives[0];
			mineralPrefab = this.mineralPrefab;
		}
		else
		{
			// This branch runs for EXOTIC and for any other number outside 1 to 7, including 0 or
			// negative values, so an unknown class gives the first exotic entry.
			genericMineral = (GenericMineral)arrExotics[0];
			mineralPrefab = this.mineralPrefab;
		}
		
		
		// The amount is passed through unchecked, so zero or negative amounts reach
		// MineralInstance as given.
		return new MineralInstance( genericMineral, amount, mineralPrefab );
	}
	
	
	// Returns a hashtable with
	// key : value = mineral class int : total amount
	public static Hashtable EnumerateMinerals( ArrayList minerals )
	{
	// All eight keys are seeded with 0 first. That way the (int) unboxing below always finds an
	// int, and the result has eight entries even for an empty list, e.g. an empty list gives eight
	// zeros.
	Hashtable totalMinerals = new Hashtable();
			totalMinerals[ COMMON ] = 0;
			totalMinerals[ CORROSIVE ] = 0;
			totalMinerals[ BASE_METAL ] = 0;
			totalMinerals[ NOBLE ] = 0;
			totalMinerals[ RARE_EARTH ] = 0;
			totalMinerals[ PRECIOUS ] = 0;
			totalMinerals[ RADIOACTIVE ] = 0;
			totalMinerals[ EXOTIC ] = 0;

		// Each element is cast to MineralInstance, so an element of another type throws
		// InvalidCastException and stops the count.
		foreach ( MineralInstance item in minerals )
		{
			// The class number comes from the item's mineralType member's own mineralType. Any
			// number outside 1 to 7 falls to the last branch and is added to the EXOTIC total. For
			// example, two common items of 3 and 4 plus one noble of 2 give COMMON 7 and NOBLE 2.
			if( item.mineralType.mineralType == COMMON )
				totalMinerals[ COMMON ] = (int) totalMinerals[ COMMON ] + item.amount;
			else if( item.mineralType.mineralType == CORROSIVE )
				totalMinerals[ CORROSIVE ] = (int) totalMinerals[ CORROSIVE ] + item.amount;
			else if( item.mineralType.mineralType == BASE_METAL )
				totalMinerals[ BASE_METAL ] = (int) totalMinerals[ BASE_METAL ] + item.amount;
			else if( item.mineralType.mineralType == NOBLE )
				totalMinerals[ NOBLE ] = (int) totalMinerals[ NOBLE ] + item.amount;
			else if( item.mineralType.mineralType == RARE_EARTH )
				totalMinerals[ RARE_EARTH ] = (int) totalMinerals[ RARE_EARTH ] + item.amount;
			else if( item.mineralType.mineralType == PRECIOUS )
				totalMinerals[ PRECIOUS ] = (int) totalMinerals[ PRECIOUS ] + item.amount;
			else if( item.mineralType.mineralType == RADIOACTIVE )
				totalMinerals[ RADIOACTIVE ] = (int) totalMinerals[ RADIOACTIVE ] + item.amount;
			else
				totalMinerals[ EXOTIC ] = (int) totalMinerals[ EXOTIC ] + item.amount;
		}
		return totalMinerals;
	}
	
	// Returns a hashtable with
	// key : value = mineral class int : class name
	public static Hashtable EnumerateMineralNames()
	{
	// This holds the same labels that GetName returns for classes 1 to 8, built as a fresh table
	// on each call so callers may change it freely.
	Hashtable names = new Hashtable();
			names[ COMMON ] = "Common";
			names[ CORROSIVE ] = "Corrosive";
			names[ BASE_METAL ] = "Base Metal";
			names[ NOBLE ] = "Noble";
			names[ RARE_EARTH ] = "Rare Earth";
			names[ PRECIOUS ] = "Precious";
			names[ RADIOACTIVE ] = "Radioactive";
			names[ EXOTIC ] = "Exotic";
		return names;
	}
	
	/// <summary>
	/// Draws one mineral drop for a destroyed enemy and spawns it at pos. Unlike GetOfType, it does
	/// not call Start, so the class lists must already be filled, or the list lookups below will
	/// fail.
	/// </summary>
	public void SpawnMinerals( int enemyClass, float enemyMass, Vector3 enemyMovementVector, Vector3 explosionPos, Vector3 pos ){
		
		// Create probability group
		int commonWeight = 0;
		int corrosiveWeight = 0;
		int baseMetalWeight = 0;
		int nobleWeight = 0;
		int rareEarthWeight = 0;
		int preciousWeight = 0;
		int radioactiveWeight = 0;
		int exoticWeight = 0;
		// The enemy class picks one of four weight tiers: below 5, below 10, below 15, and
		// everything else. Weights left at 0 keep that class out of the draw for the tier.
		if( enemyClass<5 )
		{
			commonWeight = 40;
			corrosiveWeight = 30;
			baseMetalWeight = 15;
			nobleWeight = 10;
			rareEarthWeight = 7;
			preciousWeight = 3;
			// The second assignment replaces the first, so precious has weight 1 here. Radioactive
			// and exotic stay 0, giving a bucket of 103 entries, e.g. a 40 in 103 chance of
			// common.
			preciousWeight = 1;
		}
		else if( enemyClass < 10 )
		{
			commonWeight = 30;
			corrosiveWeight = 40;
			baseMetalWeight = 30;
			nobleWeight = 20;
			rareEarthWeight = 15;
			preciousWeight = 7;
			// Again the later value wins, so precious is 3. With radioactive at 1 and exotic at 0,
			// the bucket holds 139 entries.
			preciousWeight = 3;
			radioactiveWeight = 1;
		}
		else if( enemyClass < 15 )
		{
			commonWeight = 30;
			corrosiveWeight = 40;
			baseMetalWeight = 35;
			nobleWeight = 30;
			rareEarthWeight = 25;
			preciousWeight = 15;
			// Precious ends at 7 after the overwrite. This is the first tier where exotic can
			// drop, at 2 of 172 entries.
			preciousWeight = 7;
			radioactiveWeight = 3;
			exoticWeight = 2;
		}
		else
		{
			// In the top tier every class has weight. The bucket totals 227, so noble is the
			// likeliest class at 47 in 227 and exotic is 5 in 227.
			commonWeight = 30;
			corrosiveWeight = 30;
			baseMetalWeight = 45;
			nobleWeight = 47;
			rareEarthWeight = 30;
			preciousWeight = 25;
			radioactiveWeight = 15;
			exoticWeight = 5;
		}
	
		// The bucket repeats each class number as many times as its weight, so a uniform pick of
		// one slot is a weighted pick of a class.
		ArrayList bucket = new ArrayList();
		if( commonWeight > 0 ) for( int i=0; i < commonWeight; i++ ) bucket.Add( COMMON );
		if( corrosiveWeight > 0 ) for( int i=0; i < corrosiveWeight; i++ ) bucket.Add( CORROSIVE );
		if( baseMetalWeight > 0 ) for( int i=0; i < baseMetalWeight; i++ ) bucket.Add( BASE_METAL );
		if( nobleWeight > 0 ) for( int i=0; i < nobleWeight; i++ ) bucket.Add( NOBLE );
		if( rareEarthWeight > 0 ) for( int i=0; i < rareEarthWeight; i++ ) bucket.Add( RARE_EARTH );
		if( preciousWeight > 0 ) for( int i=0; i < preciousWeight; i++ ) bucket.Add( PRECIOUS );
		if( radioactiveWeight > 0 ) for( int i=0; i < radioactiveWeight; i++ ) bucket.Add( RADIOACTIVE );
		if( exoticWeight > 0 ) for( int i=0; i < exoticWeight; i++ ) bucket.Add( EXOTIC );
		
		// The integer overload of Random.Range excludes its maximum, so the index is 0 to Count-1.
		// The chosen slot is then unboxed into a class number.
		int mineralType = UnityEngine.Random.Range( 0, bucket.Count );
		mineralType = (int) bucket[mineralType];
		
		int amount;
		MineralInstance minerals = null;
		if( mineralType == COMMON )
		{
			int i = UnityEngine.Random.Range( 0, arrCommons.Count );
			GenericMineral type = (GenericMineral)arrCommons[i];
			
			// The mass is scaled by MINERAL_SIZE_RANGE / 400, so a mass of 400 gives 100 and a
			// mass of 12 gives 3. Mathf.RoundToInt rounds a half to the even integer, so a mass of
			// 10 gives 2.
			amount = Mathf.RoundToInt( (enemyMass/400f)*MINERAL_SIZE_RANGE );
			// Because the maximum is exclusive, a base of 100 gives 1 to 103. The +2 and +1 in the
			// next two branches give corrosive and base metal drops 1 to 101 and 1 to 100.
			amount = UnityEngine.Random.Range( 1, amount+4 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else if( mineralType == CORROSIVE )
		{
			int i = UnityEngine.Random.Range( 0, arrCorrosives.Count );
			GenericMineral type = (GenericMineral)arrCorrosives[i];

			amount = Mathf.RoundToInt( (enemyMass/400f)*MINERAL_SIZE_RANGE );
			amount = UnityEngine.Random.Range( 1, amount+2 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else if( mineralType == BASE_METAL )
		{
			int i = UnityEngine.Random.Range( 0, arrBaseMetals.Count );
			GenericMineral type = (GenericMineral)arrBaseMetals[i];

			amount = Mathf.RoundToInt( (enemyMass/400f)*MINERAL_SIZE_RANGE );
			amount = UnityEngine.Random.Range( 1, amount+1 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else if( mineralType == NOBLE )
		{
			int i = UnityEngine.Random.Range( 0, arrNobles.Count );
			GenericMineral type = (GenericMineral)arrNobles[i];

			amount = Mathf.RoundToInt( (enemyMass/400f)*MINERAL_SIZE_RANGE );
			// With +0 the upper bound is the base itself, exclusive, so a base of 100 gives noble
			// amounts of 1 to 99. Rare earth below uses the same bound.
			amount = UnityEngine.Random.Range( 1, amount+0 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else if( mineralType == RARE_EARTH )
		{
			int i = UnityEngine.Random.Range( 0, arrRareEarths.Count );
			GenericMineral type = (GenericMineral)arrRareEarths[i];
			amount = Mathf.RoundToInt( (enemyMass/400f)*MINERAL_SIZE_RANGE );
			amount = UnityEngine.Random.Range( 1, amount+0 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else if( mineralType == PRECIOUS )
		{
			int i = UnityEngine.Random.Range( 0, arrPrecious.Count );
			GenericMineral type = (GenericMineral)arrPrecious[i];
			// Precious drops ignore mass entirely and give 1 to 24 units.
			amount = UnityEngine.Random.Range( 1, 25 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else if( mineralType == RADIOACTIVE )
		{
			int i = UnityEngine.Random.Range( 0, arrRadioactives.Count );
			GenericMineral type = (GenericMineral)arrRadioactives[i];

			amount = Mathf.RoundToInt( (enemyMass/400f)*MINERAL_SIZE_RANGE );
			// This overwrites the mass-based value just computed, so radioactive drops are always
			// 1 to 9 units whatever the mass.
			amount = UnityEngine.Random.Range( 1, 10 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		else
		{
			int i = UnityEngine.Random.Range( 0, arrExotics.Count );
			GenericMineral type = (GenericMineral)arrExotics[i];

			// Exotic drops also ignore mass and give 1 to 4 units.
			amount = UnityEngine.Random.Range( 1, 5 );

			minerals = new MineralInstance( type, amount, mineralPrefab );
		}
		
		
		// The drop is pushed away from the blast along the unit direction from explosionPos to
		// pos. If both points coincide, Unity's Normalize leaves a zero vector.
		Vector3 deflectionVector = pos - explosionPos;
		deflectionVector.Normalize();
		
		// Instantiate returns a UnityEngine.Object, which is cast to GameObject. The prefab must
		// carry a MineralBehaviour, otherwise the lookup gives null and the Init call throws.
		System.Object spawnedMineral = Instantiate( minerals.prefab, pos, Quaternion.identity );
		MineralBehaviour script = (MineralBehaviour)( (GameObject)spawnedMineral ).GetComponent( typeof(MineralBehaviour) );
		script.Init( minerals, deflectionVector, enemyMovementVector );
		
	}
	
	/// <summary>
	/// Rebuilds all eight class lists from scratch on each call. GetOfType may call this before
	/// Unity does, and the later Unity call then replaces those lists with equal new ones.
	/// </summary>
	void Start()
	{		
		arrCommons = new ArrayList();
		arrCorrosives = new ArrayList();
		arrBaseMetals = new ArrayList();
		arrNobles = new ArrayList();
		arrRareEarths = new ArrayList();
		arrPrecious = new ArrayList();
		arrRadioactives = new ArrayList();
		arrExotics = new ArrayList();
		
		// This first entry is the one GetOfType returns for COMMON. In all, 38 entries are added
		// to the common list, and SpawnMinerals picks among them uniformly.
		arrCommons.Add( new GenericMineral( COMMON, "IRON COMPOUNDS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "ALUMINUM COMPOUNDS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "NITROUS OXIDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "RADIOACTIVES" ) );
		
		arrCommons.Add( new GenericMineral( COMMON, "HYDROCARBONS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "CARBON COMPOUNDS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "CALCIUM COMPOUNDS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "NITRIC ACID" ) );
		arrCommons.Add( new GenericMineral( COMMON, "OZONE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "FREE RADICALS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "CARBON DIOXIDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "CARBON MONOXIDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "AMMONIA" ) );
		arrCommons.Add( new GenericMineral( COMMON, "METHANE" ) );

		arrCommons.Add( new GenericMineral( COMMON, "SULFURIC ACID" ) );
		arrCommons.Add( new GenericMineral( COMMON, "HYDROCHLORIC ACID" ) );
		arrCommons.Add( new GenericMineral( COMMON, "HYDROCYANIC ACID" ) );
		arrCommons.Add( new GenericMineral( COMMON, "FORMIC ACID" ) );
		arrCommons.Add( new GenericMineral( COMMON, "PHOSPHORIC ACID" ) );
		arrCommons.Add( new GenericMineral( COMMON, "FORMALDEHYDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "CYANOACETYLENE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "METHANOL" ) );
		arrCommons.Add( new GenericMineral( COMMON, "ETHANOL" ) );

		arrCommons.Add( new GenericMineral( COMMON, "SILICON MONOXIDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "TITANIUM OXIDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "ZIRCONIUM OXIDE" ) );
		arrCommons.Add( new GenericMineral( COMMON, "WATER" ) );
		arrCommons.Add( new GenericMineral( COMMON, "SILICON COMPOUNDS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "METAL OXIDES" ) );

		arrCommons.Add( new GenericMineral( COMMON, "HYDROGEN" ) );
		arrCommons.Add( new GenericMineral( COMMON, "HELIUM" ) );
		arrCommons.Add( new GenericMineral( COMMON, "LITHIUM" ) );
		arrCommons.Add( new GenericMineral( COMMON, "CARBON" ) );
		arrCommons.Add( new GenericMineral( COMMON, "NITROGEN" ) );
		arrCommons.Add( new GenericMineral( COMMON, "SILICON" ) );
		arrCommons.Add( new GenericMineral( COMMON, "PHOSPHORUS" ) );
		arrCommons.Add( new GenericMineral( COMMON, "ARSENIC" ) );
		arrCommons.Add( new GenericMineral( COMMON, "SELENIUM" ) );

		// Corrosives hold 6 entries. Index 0 is the one GetOfType returns for CORROSIVE.
		arrCorrosives.Add( new GenericMineral( CORROSIVE, "OXYGEN" ) );
		arrCorrosives.Add( new GenericMineral( CORROSIVE, "FLUORINE" ) );
		arrCorrosives.Add( new GenericMineral( CORROSIVE, "SULFUR" ) );
		arrCorrosives.Add( new GenericMineral( CORROSIVE, "CHLORINE" ) );
		arrCorrosives.Add( new GenericMineral( CORROSIVE, "BROMINE" ) );
		arrCorrosives.Add( new GenericMineral( CORROSIVE, "IODINE" ) );
		
		// Base metals hold 43 entries, the largest pool after commons.
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "BERYLLIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "BORON" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "SODIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "MAGNESIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "ALUMINUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "POTASSIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "CALCIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "SCANDIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "TITANIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "VANADIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "CHROMIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "MANGANESE" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "IRON" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "COBALT" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "NICKEL" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "COPPER" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "ZINC" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "GALLIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "GERMANIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "RUBIDIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "STRONTIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "YTTRIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "ZIRCONIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "NIOBIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "MOLYBDENUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "RUTHENIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "RHODIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "CADMIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "INDIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "TIN" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "ANTIMONY" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "TELLURIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "CESIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "BARIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "HAFNIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "TANTALUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "TUNGSTEN" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "RHENIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "OSMIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "MERCURY" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "THALLIUM" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "LEAD" ) );
		arrBaseMetals.Add( new GenericMineral( BASE_METAL, "BISMUTH" ) );
		
		// Nobles hold 5 entries. Rare earths, precious and radioactives follow with 15, 5 and 11.
		arrNobles.Add( new GenericMineral( NOBLE, "NEON" ) );
		arrNobles.Add( new GenericMineral( NOBLE, "ARGON" ) );
		arrNobles.Add( new GenericMineral( NOBLE, "KRYPTON" ) );
		arrNobles.Add( new GenericMineral( NOBLE, "XENON" ) );
		arrNobles.Add( new GenericMineral( NOBLE, "RADON" ) );
		
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "LANTHANUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "CERIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "PRASEODYMIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "NEODYMIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "PROMETHIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "SAMARIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "EUROPIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "GADOLINIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "TERBIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "DYPROSIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "HOLMIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "ERBIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "THULIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "YTTERBIUM" ) );
		arrRareEarths.Add( new GenericMineral( RARE_EARTH, "LUTETIUM" ) );
		
		arrPrecious.Add( new GenericMineral( PRECIOUS, "PALLADIUM" ) );
		arrPrecious.Add( new GenericMineral( PRECIOUS, "SILVER" ) );
		arrPrecious.Add( new GenericMineral( PRECIOUS, "IRIDIUM" ) );
		arrPrecious.Add( new GenericMineral( PRECIOUS, "PLATINUM" ) );
		arrPrecious.Add( new GenericMineral( PRECIOUS, "GOLD" ) );
		
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "TECHNETIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "POLONIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "ASTATINE" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "FRANCIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "RADIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "ACTINIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "THORIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "PROTACTINIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "URANIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "NEPTUNIUM" ) );
		arrRadioactives.Add( new GenericMineral( RADIOACTIVE, "PLUTONIUM" ) );
		
		// Exotics hold 10 entries, and they can only be drawn by enemy classes of 10 and above,
		// where their weight is non-zero.
		arrExotics.Add( new GenericMineral( EXOTIC, "ANTIMATTER" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "CHARON DUST" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "REISBURG HELICES" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "TZO CRYSTALS" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "QUANTUM BLACK HOLES" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "NEUTRONIUM" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "MAGNETIC MONOPOLES" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "DEGENERATE MATTER" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "SUPER FLUIDS" ) );
		arrExotics.Add( new GenericMineral( EXOTIC, "AGUUTI NODULES" ) );
	}
	
	/// <summary>
	/// Maps a class number to its display label. The checks need no particular order because every
	/// class number is distinct.
	/// </summary>
	public static string GetName( int type )
	{
		if( type == COMMON )
			return "Common";
		if( type == BASE_METAL )
			return "Base Metal";
		
		if( type == CORROSIVE )
			return "Corrosive";
		if( type == NOBLE )
			return "Noble";
		if( type == RARE_EARTH )
			return "Rare Earth";
		if( type == PRECIOUS )
			return "Precious";
		if( type == RADIOACTIVE )
			return "Radioactive";
		if( type == EXOTIC )
			return "Exotic";
		// Any number outside 1 to 8 is labelled as common, matching the fallback in
		// GetMarketValue.
		return "Common";
	}
	
	/// <summary>
	/// Gives a fixed value for each class, rising from 1.5 for common to 250 for exotic. Corrosive
	/// at 2.25 sits between common and base metal.
	/// </summary>
	public static float GetMarketValue( int type )
	{
		if( type == COMMON )
			return 1.5f;
		if( type == BASE_METAL )
			return 5f;
		if( type == CORROSIVE )
			return 2.25f;
		if( type == NOBLE )
			return 10f;
		if( type == RARE_EARTH )
			return 25f;
		if( type == PRECIOUS )
			return 50f;
		if( type == RADIOACTIVE )
			return 100f;
		if( type == EXOTIC )
			return 250f;
		// Unknown class numbers are priced as common.
		return 1.5f;
	}
	
	void Update()
	{
		
	}
}
