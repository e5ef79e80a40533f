using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class LevelTests {
	
	// PLAY on the main menu loads the reached level (its waves last the given seconds before the boss) and it starts
	internal static Host Play(int level, float levelTime, params string[] prefs) {
		List<string> lines = new List<string> {"langPicked\ti\t0", "gameRuns\ti\t1", "reachedLevel\ti\t" + level};
		lines.AddRange(prefs);
		Host host = Game.Start(lines.ToArray());
		host.Run("wait 0.2");
		Assert.Contains("scene " + (level + 1), host.Run("tap 100 228"));
		GameController.Current.levelTime = levelTime;
		Until(host, 5f, s => MothershipFactory.Current != null && MothershipFactory.Current.Activated && SpaceShipControl.Current.Activated);
		return host;
	}
	
	// Frames go by until the condition holds (at most the given seconds); returns what the host printed meanwhile
	internal static string Until(Host host, float seconds, Func<string, bool> done) {
		string printed = "";
		for (float t = 0f; t < seconds && !done(printed); t += 0.02f) {
			printed += host.Run("wait 0.02");
		}
		Assert.True(done(printed), "not within " + seconds + " s: " + printed);
		return printed;
	}
	
	static GameObject Boss(Host host) {
		Until(host, 60f, s => GameObject.FindGameObjectsWithTag("Boss").Length > 0);
		return GameObject.FindGameObjectsWithTag("Boss")[0];
	}
	
	// Taps the centre of the label showing the text
	static string TapLabel(Host host, string text) {
		foreach (DrawnItem d in Engine.Drawn) {
			if (d.Kind == "label" && d.Text == text) {
				return host.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", d.Rect.x + d.Rect.width / 2f, d.Rect.y + d.Rect.height / 2f));
			}
		}
		throw new Exception("no label " + text);
	}
	
	[Fact]
	public void LevelRunsToItsBossAndOnToTheNextLevel() {
		Host host = Play(1, 5f);
		Until(host, 10f, s => GameController.Current.PlayingCutScene);
		Assert.Equal(SceneType.PreBoss, CutSceneManager.Current.CurrScene);
		Assert.False(MothershipFactory.Current.Activated);
		GameObject boss = Boss(host);
		Assert.Equal(MothershipFactory.Current.bosses[0].name + "(Clone)", boss.name);
		boss.GetComponent<BossBehaviour>().ApplyDamage(10000f, boss.transform.position);
		Until(host, 30f, s => CutSceneManager.Current.CurrScene == SceneType.PostBoss);
		Assert.Equal("scene 3", Until(host, 120f, s => s.Contains("scene ")).Trim());
		Assert.Equal(2, PlayerPrefs.GetInt("reachedLevel", 1));
		Assert.Equal(2, GameController.Current.CurrLevel);
		
		// after the last boss the game is won; its ending leads back to the main menu and level 1
		host = Play(6, 5f);
		boss = Boss(host);
		Assert.Equal(MothershipFactory.Current.bosses[5].name + "(Clone)", boss.name);
		boss.GetComponent<BossBehaviour>().ApplyDamage(100000f, boss.transform.position);
		Assert.Equal("scene 8", Until(host, 120f, s => s.Contains("scene ")).Trim());
		Assert.Equal("scene 0", Until(host, 300f, s => s.Contains("scene ")).Trim());
		Assert.Equal(1, PlayerPrefs.GetInt("reachedLevel", 1));
	}
	
	[Fact]
	public void LosingTheLastLifeEndsInGameOverWithRetryAndMainMenu() {
		foreach (string button in new string[] {"Retry", "Main Menu"}) {
			Host host = Play(2, 120f);
			Until(host, 60f, s => {
				SpaceShipControl.Current.ApplyDamage(1000f, SpaceShipControl.Current.transform.position);
				return SpaceShipControl.Current.Lives < 0;
			});
			Until(host, 30f, s => GameController.Current.PlayingCutScene);
			Assert.Equal(SceneType.GameOver, CutSceneManager.Current.CurrScene);
			host.Run("wait 4");
			string printed = TapLabel(host, button);
			if (button == "Retry") {
				Assert.Equal("scene 9", printed.Trim());
				Assert.Equal("scene 3", Until(host, 5f, s => s.Contains("scene ")).Trim());
			}
			else {
				Assert.Equal("scene 0", printed.Trim());
			}
			Assert.Equal(2, PlayerPrefs.GetInt("reachedLevel", 1));
		}
	}
}
