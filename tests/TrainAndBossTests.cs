/*
 * Plays the two train rides and the two boss fights from the start through Scene, checking the
 * scene script's fields, the engine's current scene name and what was printed. Each test builds
 * its own Scene, takes the script after the first frame with Started, then sets fields directly to
 * force one case before running more frames. Run with "" plays one frame and with a number plays
 * that many, which the frame 3000 test bears out.
 */
using UnityEngine;
using Xunit;

// The two train rides and the two boss fights, played from the start.
public class TrainAndBossTests {

	[Theory]
	[InlineData("TrainScene", "Level 3")]
	[InlineData("TrainScene2", "Level 5")]
	public void TheRideOpensTheNextLevelAtFrame3000 (string name, string next) {
		Scene scene = new Scene(name);
		// The constructor plays no frame, so 2999 frames leave the ride in its own scene and the
		// one frame after makes 3000.
		scene.engine.Run("2999");
		Assert.Equal(name, scene.engine.scene);
		scene.engine.Run("");
		Assert.Equal(next, scene.engine.scene);
	}

	[Theory]
	[InlineData("TrainScene")]
	[InlineData("TrainScene2")]
	public void TheBackgroundsScrollAndTheWrappedOneGetsARandomPanel (string name) {
		Scene scene = new Scene(name);
		dynamic train = scene.Started();
		Assert.Equal(-20, train.backRect1.x);
		// backRect1 starts at -20, and 63 more frames later it has wrapped to 1280 while backRect2
		// has reached 0.
		scene.engine.Run("63");
		Assert.Equal(0, train.backRect2.x);
		Assert.Equal(1280, train.backRect1.x);
		Assert.Contains(train.backPic1, train.possiblePics);
	}

	// Destiny stands on the lower deck at x 1152 facing left, where the enemies land at y 392.
	[Theory]
	[InlineData("TrainScene")]
	[InlineData("TrainScene2")]
	public void ATouchScores0AnEscape2AndABatHit1WithABatEvery60Frames (string name) {
		Scene scene = new Scene(name);
		dynamic train = scene.Started();
		// The list is emptied so only the enemies placed below can change the score.
		train.onScreen.Clear();
		// This enemy is placed on Destiny's own spot, so it touches at once, is removed and scores
		// nothing.
		train.onScreen.Add(new Enemyt(1152, 392, 128, 0, train.enWalkRight));
		scene.engine.Run("");
		Assert.Empty(train.onScreen);
		Assert.Equal(0, train.score);
		train.onScreen.Add(new Enemyt(1279, 192, 128, 4, train.enWalkRight));
		scene.engine.Run("");
		Assert.Equal(2, train.score);
		train.onScreen.Add(new Enemyt(900, 392, 128, 0, train.enWalkRight));
		// One swing, then 29 frames for it to land, takes the score from 2 to 3.
		scene.engine.Run("space");
		scene.engine.Run("29");
		Assert.Equal(3, train.score);
		Assert.Equal("Score: 3", train.scoreText.text);
		// A swing about 30 frames after the last one is refused and leaves baton false, and 29
		// frames later it is allowed.
		scene.engine.Run("space");
		Assert.False(train.baton);
		scene.engine.Run("29");
		scene.engine.Run("space");
		Assert.True(train.baton);
	}

	[Theory]
	[InlineData("MiniBoss", "PostHunterCutscene")]
	[InlineData("FinalBoss", "PostGregor")]
	public void TheBossKilledByABatOpensTheNextSceneAfterItsDeath (string name, string next) {
		Scene scene = new Scene(name);
		dynamic fight = scene.Started();
		// With one point left, a single bat hit ends the fight, but the next scene loads only
		// after the death has played out.
		fight.bosshp = 1;
		scene.engine.Run("space");
		scene.engine.Run("40");
		Assert.Equal(0, fight.bosshp);
		Assert.Equal(name, scene.engine.scene);
		scene.engine.Run("100");
		Assert.Equal(next, scene.engine.scene);
	}

	[Fact]
	public void MiniBossIsShieldedFromBatsWhileItAttacks () {
		Scene scene = new Scene("MiniBoss");
		BossFightScript fight = scene.Started();
		// The large delay holds attack mode 1, and in it a swing neither lowers bosshp from 15 nor
		// leaves baton on.
		fight.bossAttackMode = 1;
		fight.delay = 1000;
		scene.engine.Run("space");
		scene.engine.Run("40");
		Assert.Equal(15, fight.bosshp);
		Assert.False(fight.baton);
		// Back in mode 0, after 20 frames, the same swing lowers bosshp to 14.
		fight.bossAttackMode = 0;
		scene.engine.Run("20");
		scene.engine.Run("space");
		scene.engine.Run("40");
		Assert.Equal(14, fight.bosshp);
	}

	[Fact]
	public void GregorsPunchCosts30AndHisChase10 () {
		Scene scene = new Scene("FinalBoss");
		FinalBossFightScript fight = scene.Started();
		fight.bossAttackMode = 1;
		fight.delay = 1000;
		// Putting the boss on Destiny's rectangle makes the punch land on the very next frame.
		fight.bossRect = fight.charRect;
		scene.engine.Run("");
		Assert.Equal(140, fight.hp);
		scene.engine.Run("30");
		fight.charRect = new Rect(600, 592, 64, 128);
		fight.bossRect = new Rect(560, 592, 64, 128);
		fight.bossAttackMode = 2;
		fight.dirpunch = 1;
		scene.engine.Run("");
		Assert.Equal(110, fight.hp);
	}

	[Fact]
	public void ASpikeThatFallsOnDestinyCosts10AndOneThatMissesEndsAtTheGround () {
		Scene scene = new Scene("FinalBoss");
		FinalBossFightScript fight = scene.Started();
		fight.bossAttackMode = 4;
		fight.delay = 1000;
		fight.spikeRect1 = new Rect(fight.charRect.x, 400, 100, 200);
		fight.spikeRect1on = true;
		// This spike starts far from Destiny at x 100, so after 40 frames it has ended without
		// changing hp.
		fight.spikeRect2 = new Rect(100, 0, 100, 200);
		fight.spikeRect2on = true;
		scene.engine.Run("");
		Assert.Equal(140, fight.hp);
		Assert.False(fight.spikeRect1on);
		scene.engine.Run("40");
		Assert.False(fight.spikeRect2on);
		Assert.Equal(140, fight.hp);
	}

	[Theory]
	[InlineData("MiniBoss")]
	[InlineData("FinalBoss")]
	public void DestinysDeathGivesTryAgainThatReloadsTheFight (string name) {
		Scene scene = new Scene(name);
		dynamic fight = scene.Started();
		fight.hp = 10;
		fight.bossAttackMode = 1;
		fight.delay = 1000;
		// With hp at 10 and the boss on Destiny, two frames are enough to bring hp to 0.
		fight.bossRect = fight.charRect;
		scene.engine.Run("2");
		Assert.Equal(0, fight.hp);
		Assert.False(fight.musicPlayer.audio.isPlaying);
		Assert.True(fight.deathSound.audio.isPlaying);
		Assert.Contains("button (565, 310, 150, 100) Try Again?", scene.engine.Show());
		// Earlier output is cleared so the click's output is only the reload.
		scene.Printed();
		scene.engine.Run("click");
		Assert.Equal("scene: " + name, scene.Printed());
	}
}
