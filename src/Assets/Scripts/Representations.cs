/*
 * Game-wide definitions: integer enemy kind codes, the contract for anything that can take damage,
 * and enums for menus, weapon status, UI styling, collision handling, scenes and weapon previews.
 */
using UnityEngine;

/// <summary>
/// Holds plain int constants rather than an enum, so codes mix freely with ints; level L variant V
/// maps to (L-1)*2 + (V-1), e.g. ENEMY_7_2 = 6*2 + 1 = 13, giving 0..37 for levels 1..19.
/// </summary>
public struct EnemyType {
  public const int ENEMY_1_1 = 0;
  public const int ENEMY_1_2 = 1;
  public const int ENEMY_2_1 = 2;
  public const int ENEMY_2_2 = 3;
  public const int ENEMY_3_1 = 4;
  public const int ENEMY_3_2 = 5;
  public const int ENEMY_4_1 = 6;
  public const int ENEMY_4_2 = 7;
  public const int ENEMY_5_1 = 8;
  public const int ENEMY_5_2 = 9;
  public const int ENEMY_6_1 = 10;
  public const int ENEMY_6_2 = 11;
  public const int ENEMY_7_1 = 12;
  public const int ENEMY_7_2 = 13;
  public const int ENEMY_8_1 = 14;
  public const int ENEMY_8_2 = 15;
  public const int ENEMY_9_1 = 16;
  public const int ENEMY_9_2 = 17;
  public const int ENEMY_10_1 = 18;
  public const int ENEMY_10_2 = 19;
  public const int ENEMY_11_1 = 20;
  public const int ENEMY_11_2 = 21;
  public const int ENEMY_12_1 = 22;
  public const int ENEMY_12_2 = 23;
  public const int ENEMY_13_1 = 24;
  public const int ENEMY_13_2 = 25;
  public const int ENEMY_14_1 = 26;
  public const int ENEMY_14_2 = 27;
  public const int ENEMY_15_1 = 28;
  public const int ENEMY_15_2 = 29;
  public const int ENEMY_16_1 = 30;
  public const int ENEMY_16_2 = 31;
  public const int ENEMY_17_1 = 32;
  public const int ENEMY_17_2 = 33;
  public const int ENEMY_18_1 = 34;
  public const int ENEMY_18_2 = 35;
  public const int ENEMY_19_1 = 36;
  public const int ENEMY_19_2 = 37;
  /// <summary>
  /// Sits well outside the 0..37 range, so it can never equal a real enemy code.
  /// </summary>
  public const int NO_ENEMY = 100;
}

/// <summary>
/// Implementers expose their Transform and take damage as an hp amount plus the world position of
/// the hit.
/// </summary>
public interface IEnemy {
  Transform GetTransform();
  void ApplyDamage(float hp, Vector3 pos);
}

public enum SecondaryWeaponStatus {
	Active = 0,
	InActiveButAvailable = 1,
	NotReached = 2,
}

public enum FontSize {
	ExtraBig = 0,
	Big = 1,
	Medium = 2,
	Small = 3,
}

public enum LabelColor {
	Green = 0,
	Blue = 1,
	Metallic = 2,
}

public enum UpgradeType {
	Shield,
	Weapon,
	Mineral
}

/// <summary>
/// Only None is pinned to 0; every later member is numbered by position, so inserting or reordering
/// members changes the integer value of those after it.
/// </summary>
public enum Menu {
	None = 0,
	Pause,
	Settings,
	SettingsFromSplashScreen,
	UpgradeBczPrimary,
	UpgradeBczSecondary,
	Shields,
	Weapons1,
	Weapons2,
	Preview,
	Upgrade,
	UpgradeFromMainMenu,
	ThanksForBuying,
	ThanksForBuyingMainMenu,
	InitLangSelect,
	SplashScreen,
	CreditsMainMenu,
  Instructions1,
  InstructionsIngame1,
  Instructions2,
  InstructionsIngame2,
  Instructions3,
  InstructionsIngame3,
  ConfirmQuitPause,
  ConfirmQuitSplash,
}

public enum CollisionResolveType {
	Normal = 0,
	NormalXAxis,
	NormalZAxis,
	SpeedUp,
	xAxis,
	zAxis
};

public enum SceneType {
	Intro,
	GameOver,
	GameWon,
	SplashScreen,
	PreBoss,
	PostBoss,
	None
};

public enum Direction {
	Left = 0,
	Right,
}

public enum Language { En, Is } ;

public enum PhaseType {
	Both = 0,
	Special = 1,
	Bullets = 2,
	PostPhase = 3,
};

/// <summary>
/// Numbering starts at 1, leaving 0 unnamed, so default(PreviewObject) is not a named member; None
/// is 18 rather than 0.
/// </summary>
public enum PreviewObject {
	RotorMissile = 1,
	RotorDoubleMissile = 2,
	RotorTrackingMissile = 3,
	RotorFireRing = 4,
	RotorShatterDrone = 5,
	RotorFlameThrower = 6,
	RotorPlasmaTorpedo = 7,
	RotorIonLaser = 8,
	RotorMorningStar = 9,
	RotorNuclearMissile = 10,
	RotorUpgrade = 11,
	RotorShields100 = 12,
	RotorShields200 = 13,
	RotorShields500 = 14,
	RotorShields2000 = 15,
	RotorShields10000 = 16,
	RotorShields100000 = 17,
	None = 18
}
