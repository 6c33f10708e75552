using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The five side-scrolling levels, played from the start; each level script keeps its state in
// public fields of the same names, so the rules are checked over all of them. After its first
// frame a level has Destiny, 64x128, at (640, 432) facing right.
public class LevelTests {

	public static readonly TheoryData<string> levels = new TheoryData<string> {
		"Level 1", "Level 2", "Level 3", "Level 4", "Level 5"
	};
	// The levels with the bat, the mist and the maids.
	public static readonly TheoryData<string> batLevels = new TheoryData<string> {
		"Level 2", "Level 3", "Level 4", "Level 5"
	};

	// An enemy that stands still at x on the ground line, facing dir, in place of the level's.
	static Enemy Still (dynamic level, float x, int dir, bool isMaid) {
		Enemy enemy = new Enemy(new Rect(x, 432, 64, 128), 0, 1000, level.enWalkRight, level.enWalkLeft, level.enDeath,
			isMaid);
		enemy.dir = dir;
		enemy.moved = 500;
		level.enemies.Clear();
		level.enemies.Add(enemy);
		return enemy;
	}

	[Fact]
	public void Level1DestinyStandsAndLandsOnTheEnemiesGroundLine () {
		Scene scene = new Scene("Level 1");
		Level1Script level = scene.Started();
		float ground = level.enemies[0].rect.y;
		Assert.Equal(ground, level.charRect.y);
		scene.engine.Run("up");
		Assert.True(level.charRect.y < ground);
		scene.engine.Run("60");
		Assert.Equal(ground, level.charRect.y);
	}

	[Theory]
	[InlineData("Level 1", "PreLevel2NewMechanicCutscene")]
	[InlineData("Level 2", "PreTrain1")]
	[InlineData("Level 3", "Hunter")]
	[InlineData("Level 4", "PreTrain2")]
	[InlineData("Level 5", "PreGregor")]
	public void WalkingOffTheRightEndOpensTheNextScene (string name, string next) {
		Scene scene = new Scene(name);
		scene.Started().enemies.Clear();
		scene.engine.Run("3800 right");
		Assert.Equal(name, scene.engine.scene);
		scene.engine.Run("200 right");
		Assert.Equal(next, scene.engine.scene);
	}

	[Fact]
	public void AnEnemyTurnsAtItsDistanceAndBackAtItsStart () {
		Scene scene = new Scene("Level 1");
		Enemy enemy = scene.Started().enemies[0];
		scene.engine.Run("123");
		Assert.Equal(1, enemy.dir);
		scene.engine.Run("");
		Assert.Equal(-1, enemy.dir);
		Assert.Equal(1700, enemy.rect.x);
		scene.engine.Run("124");
		Assert.Equal(-1, enemy.dir);
		scene.engine.Run("");
		Assert.Equal(1, enemy.dir);
		Assert.Equal(1200, enemy.rect.x);
	}

	static bool Attack (string name, float x, int dir, int direction) {
		Scene scene = new Scene(name);
		dynamic level = scene.Started();
		Enemy enemy = Still(level, x, dir, false);
		level.direction = direction;
		scene.engine.Run("space");
		return enemy.dead;
	}

	[Theory]
	[MemberData(nameof(levels))]
	public void AnAttackKillsFromBehindWithHerLeadingEdgeShortOfTheMiddle (string name) {
		// Facing right her leading edge is at 704: short of the middle of an enemy at 680 (712),
		// past that of one at 660 (692). Facing left it is at 640.
		Assert.True(Attack(name, 680, 1, 1));
		Assert.False(Attack(name, 660, 1, 1));
		Assert.True(Attack(name, 600, -1, -1));
		Assert.False(Attack(name, 620, -1, -1));
		Assert.False(Attack(name, 680, -1, 1));
	}

	[Theory]
	[MemberData(nameof(levels))]
	public void HeadOnContactCosts10Every30FramesUntil15HitsKillAndTryAgainReloads (string name) {
		// The hits come at frames 1, 31, 61 and so on: the 15th at frame 421.
		Scene scene = new Scene(name);
		dynamic level = scene.Started();
		Still(level, 680, -1, false);
		scene.engine.Run("");
		Assert.Equal(140, level.hp);
		scene.engine.Run("29");
		Assert.Equal(140, level.hp);
		scene.engine.Run("");
		Assert.Equal(130, level.hp);
		scene.engine.Run("389");
		Assert.False(level.dead);
		scene.engine.Run("2");
		Assert.True(level.dead);
		Assert.False(level.musicPlayer.audio.isPlaying);
		Assert.True(level.deathSound.audio.isPlaying);
		List<string> shown = scene.engine.Show();
		Assert.Contains("box (540, 280, 200, 160) You died!", shown);
		Assert.Contains("button (565, 310, 150, 100) Try Again?", shown);
		scene.Printed();
		scene.engine.Run("click");
		Assert.Equal("scene: " + name, scene.Printed());
	}

	// The bat turns about her middle and flies between the screen's top and 64 pixels below her
	// ground line, where its bottom is at her feet.
	[Theory]
	[MemberData(nameof(batLevels))]
	public void BTurnsHerIntoABatThatFliesInBoundsAndOnlyTheBatIsHurtByMist (string name) {
		Scene scene = new Scene(name);
		dynamic level = scene.Started();
		level.enemies.Clear();
		scene.engine.Run("b");
		Assert.Equal(new Rect(640, 464, 64, 64), level.charRect);
		Assert.True(level.transformsound.audio.isPlaying);
		scene.engine.Run("100 up");
		Assert.Equal(0, level.charRect.y);
		scene.engine.Run("100 down");
		Assert.Equal(496, level.charRect.y);
		level.mistRects[0] = new Rect(0, 0, 1280, 720);
		scene.engine.Run("");
		Assert.Equal(140, level.hp);
		scene.engine.Run("b");
		scene.engine.Run("60");
		Assert.Equal(new Rect(640, 432, 64, 128), level.charRect);
		Assert.Equal(140, level.hp);
	}

	[Theory]
	[MemberData(nameof(batLevels))]
	public void AMaidThrowsABroomAtTheBatAboveHerButNeverHurtsHerOnFoot (string name) {
		Scene scene = new Scene(name);
		dynamic level = scene.Started();
		Still(level, 620, -1, true);
		scene.engine.Run("40");
		Assert.Equal(150, level.hp);
		level.enemies.Clear();
		scene.engine.Run("b");
		scene.engine.Run("30 up");
		Still(level, 620, -1, true);
		scene.engine.Run("");
		Assert.True(level.broomOn);
		scene.engine.Run("10");
		Assert.Equal(140, level.hp);
	}

	[Theory]
	[MemberData(nameof(batLevels))]
	public void DyingAsABatTurnsHerBackWhereTheBatWasAndSheFalls (string name) {
		Scene scene = new Scene(name);
		dynamic level = scene.Started();
		level.enemies.Clear();
		scene.engine.Run("b");
		scene.engine.Run("32 up");
		level.hp = 10;
		level.mistRects[0] = new Rect(0, 0, 1280, 720);
		scene.engine.Run("");
		Assert.True(level.dead);
		// The bat at y 272 sinks half a pixel, grows to 64x128 around its middle and falls a pixel.
		scene.engine.Run("");
		Assert.Equal(new Rect(640, 272 + 0.5f - 32 + 1, 64, 128), level.charRect);
		scene.engine.Run("60");
		Assert.True(level.charRect.y >= 432);
	}
}
