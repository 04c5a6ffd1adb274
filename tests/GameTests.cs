using System.Linq;
using UnityEngine;
using gamecontroller;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with typed lines, as a player does.</summary>
public class GameTests {
	public GameTests () {
		MainMenu.isQuit = false;
		DamageManager.deadcounter = 0;
		Animal_attack.isDrawBloodTexture = false;
		Program.Start();
		Play("");
	}

	static void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Play(line);
	}

	static void Level () { Play("tap 0.7 0.55"); }
	static int Said (string what) { return Engine.reports.Count(r => r.Contains(what)); }
	static bool Drawn (string what) { return GUI.drawn.Any(d => d.StartsWith(what)); }
	static T Find<T> (string tag) { return GameObject.FindGameObjectsWithTag(tag).Select(o => o.GetComponent<T>()).First(c => c != null); }

	[Fact]
	public void MenuAudioStartsOnAndItsButtonsFlip () {
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(1, AudioListener.volume);
		Play("tap 0.85 0.05");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Play("tap 0.85 0.05", "tap 0.94 0.05");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(1, Said("[SoundOn, False]"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void MutedMusicIsSavedAndStaysMutedBackInTheMenu () {
		Play("tap 0.85 0.05");
		Assert.Equal(1, Said("[MusicOn, False]"));
		Level();
		Play("key Escape", "tap 0.5 0.75");
		Assert.True(Drawn("button demusic"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void PlayLoadsTheLevelWithTheActivityIndicator () {
		Level();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Said("activity indicator started"));
	}

	[Fact]
	public void LinksOpenTheirUrls () {
		Play("tap 0.7 0.7", "tap 0.7 0.8");
		Assert.Equal(1, Said("open https://play.google.com/store/apps/developer"));
		Assert.Equal(1, Said("open http://www.facebook.com/sharer.php"));
	}

	[Fact]
	public void EscapeAsksToQuitAndItsButtonsQuitOrGoBack () {
		Play("key Escape");
		Assert.True(Drawn("texQuit"));
		Assert.False(Drawn("Name"));
		Play("tap 0.5 0.6");
		Assert.True(Drawn("Name"));
		Play("key Escape", "tap 0.5 0.5");
		Assert.Equal(1, Said("quit"));
	}

	[Fact]
	public void MenuInterstitialIsShownOnceLoaded () {
		Play("wait 1");
		Assert.Equal(1, Said("interstitial requested"));
		Assert.Equal(1, Said("interstitial shown"));
	}

	[Fact]
	public void FiringShootsWhereThePlayerAims () {
		Level();
		Play("aim 0 1 20");
		Assert.False(FPSInputController.attack);
		Play("fire");
		Assert.True(FPSInputController.attack);
		Assert.Equal(1, Said("sound hit at (0.0, 1.0, 19.5)"));
	}

	[Fact]
	public void BodyHitsDealTruncatedDamageAndOnMonstersOnlyTheFifth () {
		Level();
		Find<Hit_Body>("Enemy").DamageMult = 0.5f;
		Play("aim 0 1 20", "fire");
		Assert.Equal(88, Find<DamageManager>("Enemy").HP);
		DamageManager monster = Find<DamageManager>("Monsters");
		Play("aim 6 1 20", "fire", "fire", "fire", "fire");
		Assert.Equal(100, monster.HP);
		Play("fire");
		Assert.Equal(75, monster.HP);
		Play("fire");
		Assert.Equal(75, monster.HP);
	}

	[Fact]
	public void APartWithNoDamageManagerSoundsOnceAndDealsNothing () {
		Level();
		GameObject post = new GameObject("Post");
		post.transform.position = new Vector3(0, 1, 5);
		post.AddComponent<Hit_Body>().Sound = new AudioClip { name = "thud" };
		Play("aim 0 1 20", "fire");
		Assert.Equal(1, Said("sound thud"));
		Assert.Equal(100, Find<DamageManager>("Enemy").HP);
	}

	[Fact]
	public void HeadHitsDealThreeTimesOnEveryCreature () {
		Level();
		Play("aim 0 1.8 20", "fire", "aim 6 1.8 20", "fire");
		Assert.Equal(25, Find<DamageManager>("Enemy").HP);
		Assert.Equal(25, Find<DamageManager>("Monsters").HP);
	}

	[Fact]
	public void AKilledCreatureIsCountedOnceAndLeaves () {
		Level();
		DamageManager enemy = Find<DamageManager>("Enemy");
		Play("aim 0 1 20", "fire", "fire", "fire", "fire");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.True(Drawn("label \"1\""));
		enemy.ApplyDamage(25, new Vector3(), 0, 0);
		Assert.Equal(1, DamageManager.deadcounter);
	}

	[Fact]
	public void RagdollLooksAtTheCreatureWhenUnset () {
		Level();
		Assert.Same(Find<DamageManager>("Enemy").gameObject, Find<AS_RagdollReplace>("Enemy").LootAtObject);
	}

	[Fact]
	public void FirstShotAlarmsTheEnemyAndTwoSecondsLaterItAttacks () {
		Level();
		Animal_attack attack = Find<Animal_attack>("Enemy");
		Play("aim 0 0 10", "fire", "wait 1.5");
		Assert.Equal(0, Said("sound"));
		Assert.Equal(1, Said("Enemy plays idle"));
		Assert.Equal(1, Said("Enemy plays alarm"));
		Assert.False(attack.enabled);
		Play("wait 1");
		Assert.True(attack.enabled);
		Assert.Equal(1, Said("Enemy stops idle"));
	}

	[Fact]
	public void PatrolGoesOnUntilTheFirstShotThenTheMonsterAttacks () {
		Level();
		PatrolBehavior patrol = Find<PatrolBehavior>("Monsters");
		Play("wait 7");
		Assert.InRange(patrol.transform.position.z, 24, 25.9f);
		Play("aim 0 0 10", "fire", "wait 1.5");
		Assert.False(patrol.enabled);
		Assert.False(Find<Animal_attack>("Monsters").enabled);
		Play("wait 1");
		Assert.True(Find<Animal_attack>("Monsters").enabled);
	}

	[Fact]
	public void AnAwakeCreatureComesAndHurtsThePlayer () {
		Level();
		Play("aim 0 0 10", "fire");
		foreach (float health in new float[] { 900, 700 }) {
			for (int i = 0; i < 40 && Gameplay.player_Health > health; i++)
				Play("");
			Assert.Equal(health, Gameplay.player_Health);
			Assert.True(Drawn("blood"));
		}
	}

	[Fact]
	public void HealthBarFollowsHealthAndBloodShowsForASecond () {
		Level();
		Assert.True(Drawn("clockFG 0.125 0.032 0.244x"));
		Gameplay.player_Health = 500;
		Animal_attack.isDrawBloodTexture = true;
		Play("");
		Assert.True(Drawn("clockFG 0.125 0.032 0.122x"));
		Assert.True(Drawn("blood"));
		Play("wait 1");
		Assert.False(Drawn("blood"));
	}

	[Fact]
	public void GameOverStopsTheGameWithOneAdAndRestarts () {
		Level();
		Play("fire");
		Gameplay.player_Health = 0;
		Play("wait 1");
		Assert.True(Drawn("GameOver"));
		Assert.Equal(0, AudioListener.volume + Time.timeScale);
		Assert.False(Find<GuiGame>("Player").joystick.activeSelf || Find<FPSInputController>("Player").enabled);
		Assert.Equal(1, Said("Heyzap shows"));
		Play("tap 0.5 0.5");
		Assert.Equal(1000, Gameplay.player_Health);
		Assert.False(FPSInputController.attack);
		Assert.True(Drawn("clockFG"));
		Gameplay.player_Health = 0;
		Play("", "tap 0.5 0.6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ClearingTheLevelShowsCompleteTwoSecondsLater () {
		Level();
		foreach (GameObject creature in GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("Monsters")))
			Object.Destroy(creature);
		Play("wait 1.5");
		Assert.False(Drawn("GameComplete"));
		Play("wait 1");
		Assert.True(Drawn("GameComplete"));
		Assert.Equal(1, Said("Heyzap shows"));
		Play("tap 0.5 0.6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsAllWithAnAdAndResumeRestoresIt () {
		Level();
		Play("key Escape", "aim 0 1 20", "fire");
		Assert.True(Drawn("Pause"));
		Assert.Equal(0, AudioListener.volume + Time.timeScale);
		Assert.False(FPSInputController.attack);
		Assert.Equal(1, Said("Heyzap shows"));
		Play("tap 0.5 0.5");
		Assert.Equal(2, AudioListener.volume + Time.timeScale);
		Assert.True(Find<FPSInputController>("Player").enabled);
		Play("tap 0.03 0.05");
		Assert.Equal(2, Said("Heyzap shows"));
		Play("tap 0.5 0.75");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HeyzapStartsAndFetchesWithTheLevel () {
		Level();
		Assert.Equal(1, Said("Heyzap started"));
		Assert.Equal(1, Said("Heyzap fetches"));
	}
}
