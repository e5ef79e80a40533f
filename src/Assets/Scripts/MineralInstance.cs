/*
 * Pairs a mineral kind with an amount and a prefab, deriving a game object name and display text
 * from the kind's class label.
 */
using UnityEngine;

public class MineralInstance {

	// Structured data
	public GenericMineral mineralType;
	public int amount;
	// Prefab ref
	public GameObject prefab;
	// Game object instance
	public string gameObjectName;
	
	public MineralInstance( GenericMineral mineralTypeIn, int amountIn, GameObject prefabIn ){
		
		prefab = prefabIn;
		mineralType = mineralTypeIn;
		amount = amountIn;
		// Spaces are stripped from the label, so the class "Base Metal" gives "MineralBaseMetal".
		gameObjectName = "Mineral" + mineralType.mineralClassName.Replace( " ", string.Empty );
	}
	
	public string GetText(){
		return mineralType.mineralClassName + ": " + mineralType.mineralName;
	}
	
}
