/*
 * Plays levels through the Host to the boss, to game over and to the scenes that follow. Scenes
 * are told apart by the "scene N" lines the host prints: N is the level plus one for a level, 9
 * for loading, 8 after the last boss and 0 for the main menu. Bosses are killed with direct
 * damage, and the ship is damaged repeatedly until it has no lives left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests {
	
	/// <summary>
	/// Waits up to 60 game seconds for the first object tagged Boss and returns it.
	/// </summary>
	static GameObject Boss(Host host) {
		Game.Until(host, 60f, s => GameObject.FindGameObjectsWithTag("Boss").Length > 0);
		return GameObject.FindGameObjectsWithTag("Boss")[0];
	}
	
	[Fact]
	public void LevelRunsToItsBossAndOnToTheNextLevel() {
		// A level time of 5 s brings the boss on almost at once.
		Host host = Game.Play(1, 5f);
		Game.Until(host, 10f, s => GameController.Current.PlayingCutScene);
		Assert.Equal(SceneType.PreBoss, CutSceneManager.Current.CurrScene);
		Assert.False(MothershipFactory.Current.Activated);
		GameObject boss = Boss(host);
		// Instantiate adds "(Clone)" to the name, and bosses[0] is level 1's boss.
		Assert.Equal(MothershipFactory.Current.bosses[0].name + "(Clone)", boss.name);
		boss.GetComponent<BossBehaviour>().ApplyDamage(10000f, boss.transform.position);
		Game.Until(host, 30f, s => CutSceneManager.Current.CurrScene == SceneType.PostBoss);
		// Until returns everything the host printed while waiting, which must be nothing but the
		// loading scene line.
		Assert.Equal("scene 9", Game.Until(host, 120f, s => s.Contains("scene ")).Trim()); // loading, then the next level
		host.Run("wait 0.1");
		Assert.Contains("\"" + Text.Get("LOADING") + "\"", host.Run("screen"));
		Assert.Equal("scene 3", Game.Until(host, 5f, s => s.Contains("scene ")).Trim());
		Assert.Equal(2, PlayerPrefs.GetInt("reachedLevel", 1));
		Assert.Equal(2, GameController.Current.CurrLevel);
		
		// after the last boss the game is won; its ending leads back to the main menu and level 1
		host = Game.Play(6, 5f);
		boss = Boss(host);
		Assert.Equal(MothershipFactory.Current.bosses[5].name + "(Clone)", boss.name);
		boss.GetComponent<BossBehaviour>().ApplyDamage(100000f, boss.transform.position);
		Assert.Equal("scene 8", Game.Until(host, 120f, s => s.Contains("scene ")).Trim());
		Assert.Equal("scene 0", Game.Until(host, 300f, s => s.Contains("scene ")).Trim());
		Assert.Equal(1, PlayerPrefs.GetInt("reachedLevel", 1));
	}
	
	[Fact]
	public void LosingTheLastLifeEndsInGameOverWithRetryAndMainMenu() {
		foreach (string button in new string[] {"Retry", "Main Menu"}) {
			Host host = Game.Play(2, 120f);
			Game.Until(host, 60f, s => {
				// Deals 1000 damage in each 0.02-s step until Lives drops below 0.
				SpaceShipControl.Current.ApplyDamage(1000f, SpaceShipControl.Current.transform.position);
				return SpaceShipControl.Current.Lives < 0;
			});
			Game.Until(host, 30f, s => GameController.Current.PlayingCutScene);
			Assert.Equal(SceneType.GameOver, CutSceneManager.Current.CurrScene);
			host.Run("wait 4");
			string printed = Game.TapLabel(host, button);
			if (button == "Retry") {
				Assert.Equal("scene 9", printed.Trim());
				Assert.Equal("scene 3", Game.Until(host, 5f, s => s.Contains("scene ")).Trim());
			}
			else {
				Assert.Equal("scene 0", printed.Trim());
			}
			// Losing keeps the level reached.
			Assert.Equal(2, PlayerPrefs.GetInt("reachedLevel", 1));
		}
	}
	
	[Fact]
	public void LosingTheLastLifeDuringAStorySceneStaysOnGameOverUntilRetry() {
		Host host = Game.Play(1, 5f);
		Game.Until(host, 10f, s => GameController.Current.PlayingCutScene);
		host.Run("wait 4");
		Game.Until(host, 60f, s => {
			SpaceShipControl.Current.ApplyDamage(1000f, SpaceShipControl.Current.transform.position);
			return SpaceShipControl.Current.Lives < 0;
		});
		Game.Until(host, 30f, s => CutSceneManager.Current.CurrScene == SceneType.GameOver);
		Assert.DoesNotContain("scene ", host.Run("wait 120")); // long after the pre-boss story would have ended
		Assert.Equal("scene 9", Game.TapLabel(host, "Retry").Trim());
		// Retry restarts level 1, which is scene 2.
		Assert.Equal("scene 2", Game.Until(host, 5f, s => s.Contains("scene ")).Trim());
	}
}
