/*
 * Describes one kind of mineral: a numeric type code mapped to a readable class label, plus a
 * display name normalised so that only its first letter is a capital.
 */
using UnityEngine;

public class GenericMineral {

	
	public int mineralType;
	public string mineralName;
	public string mineralClassName;
	
	public GenericMineral( int mineralTypeIn, string mineralNameIn )
	{
		mineralType = mineralTypeIn;
		mineralName = FormatName( mineralNameIn );
		// Each MineralsController category constant picks its own label; a code that matches none
		// of them gets a fallback label, which is the fixed prefix followed by that code.
		if( mineralTypeIn == MineralsController.COMMON )
			mineralClassName = "Common";
		else if( mineralTypeIn == MineralsController.CORROSIVE )
			mineralClassName = "Corrosive";
		else if( mineralTypeIn == MineralsController.BASE_METAL )
			mineralClassName = "Base Metal";
		else if( mineralTypeIn == MineralsController.NOBLE )
			mineralClassName = "Noble";
		else if( mineralTypeIn == MineralsController.RARE_EARTH )
			mineralClassName = "Rare Earth";
		else if( mineralTypeIn == MineralsController.PRECIOUS )
			mineralClassName = "Precious";
		else if( mineralTypeIn == MineralsController.RADIOACTIVE )
			mineralClassName = "Radioactive";
		else if( mineralTypeIn == MineralsController.EXOTIC )
			mineralClassName = "Exotic";
		else
			mineralClassName = "VILLA " + mineralTypeIn;
	}
	
	private string FormatName( string upperCaseName )
	{
		// Lowercases the whole name, then uppercases just the first character, so "IRON ORE"
		// becomes "Iron ore".
		upperCaseName = upperCaseName.ToLower();
		
		string firstLetter = upperCaseName.Substring( 0, 1 ).ToUpper();
		upperCaseName = upperCaseName.Substring( 1 );
		upperCaseName = firstLetter + upperCaseName;
		
		return upperCaseName;
	}
}
