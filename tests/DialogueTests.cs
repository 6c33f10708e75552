/*
 * Drives the story and dialogue scenes with clicks and checks the order of what they show. Each
 * test builds a Scene on one of Engine's scene names and reads the loaded scripts back through
 * engine.Script, so the expected lines come from the scripts' own text fields, not from copies of
 * the words. The expected steps pair Scene.Said lines with the "scene: name" line that Engine.Load
 * prints before it wakes the new scripts. Engine.Run("") is one frame with nothing pressed, and
 * Run("click") is one frame with a click.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The title, the credits, the story and the dialogue scenes, clicked through from the start.
public class DialogueTests {

	[Fact]
	public void TitleClickOpensCreditsWhileTheTitleMusicPlays () {
		Scene title = new Scene("TitleGUI");
		// The first frame runs the title's Start, then Update and OnGUI, before any click is read.
		title.engine.Run("");
		// A click with no coordinates lands at the screen's middle, (640, 360), and GUI.Button
		// tests that point against each button's rect on screen.
		title.engine.Run("click");
		// The load asked for by the click happens at the end of that frame, and Engine runs a new
		// script's Start only in the next one, so this empty frame is what lets Credits start and
		// show its first line.
		title.engine.Run("");
		Credits credits = title.engine.Script<Credits>();
		Assert.Equal("Credits", title.engine.scene);
		Assert.Equal(credits.c[0], credits.words.text);
		// Fill names any GameObject field called TitleMusicPlayer "TitleMusic", so this finds the
		// title's music object. It is still there after the load because Load destroys only
		// objects that are not kept.
		Assert.True(GameObject.Find("TitleMusic").audio.isPlaying);
	}

	[Fact]
	public void CreditsShowThenOpenInstructions () {
		Scene scene = new Scene("Credits");
		Credits credits = scene.engine.Script<Credits>();
		// One click gives two steps: the credits line, then the load of Instructions.
		List<string> steps = scene.Clicks(1, 0);
		Assert.Equal(new string[] { Scene.Said(credits.words, credits.c[0]), "scene: Instructions" }, steps);
	}

	[Fact]
	public void InstructionsShowSevenPagesThenOpenTheOpeningCutscene () {
		Scene scene = new Scene("Instructions");
		InstructionsGUI story = scene.engine.Script<InstructionsGUI>();
		// Seven clicks give the seven storyline pages in order, and the load of the opening
		// cutscene follows the seventh.
		List<string> steps = scene.Clicks(7, 0);
		List<string> expected = new List<string>();
		for (int page = 0; page < 7; page++)
			expected.Add(Scene.Said(story.words, story.storyline[page]));
		expected.Add("scene: Opening Cutscene");
		Assert.Equal(expected, steps);
	}

	[Fact]
	public void OpeningCutsceneAlternatesDestinyAndTheCultistThenOpensLevel1 () {
		Scene scene = new Scene("Opening Cutscene");
		PreLevel1Cultist cultist = scene.engine.Script<PreLevel1Cultist>();
		PreLevel1DestinyText destiny = scene.engine.Script<PreLevel1DestinyText>();
		List<string> steps = scene.Clicks(7, 0);
		Assert.Equal(new string[] {
			Scene.Said(destiny.Destiny, destiny.conversation[0]),
			Scene.Said(cultist.Cultist, cultist.conversation[0]),
			Scene.Said(cultist.Cultist, cultist.conversation[1]),
			Scene.Said(destiny.Destiny, destiny.conversation[1]),
			Scene.Said(cultist.Cultist, cultist.conversation[2]),
			Scene.Said(destiny.Destiny, destiny.conversation[2]),
			Scene.Said(cultist.Cultist, cultist.conversation[3]),
			"scene: Level 1"
		}, steps);
	}

	[Fact]
	public void PreLevel2GivesTheCultistThenDestinyThenOpensLevel2 () {
		Scene scene = new Scene("PreLevel2NewMechanicCutscene");
		PreLevel2CultistText cultist = scene.engine.Script<PreLevel2CultistText>();
		Prelevel2DestinyText destiny = scene.engine.Script<Prelevel2DestinyText>();
		List<string> steps = scene.Clicks(2, 0);
		Assert.Equal(new string[] {
			Scene.Said(cultist.words, cultist.Cultist[0]),
			Scene.Said(destiny.words, destiny.Destiny[0]),
			"scene: Level 2"
		}, steps);
	}

	[Fact]
	public void PreTrain1GivesTheCultistThenDestinyThenOpensTheTrain () {
		Scene scene = new Scene("PreTrain1");
		PreTrainCultist cultist = scene.engine.Script<PreTrainCultist>();
		Pretrain1Destiny destiny = scene.engine.Script<Pretrain1Destiny>();
		List<string> steps = scene.Clicks(2, 0);
		Assert.Equal(new string[] {
			Scene.Said(cultist.words, cultist.Cultist[0]),
			Scene.Said(destiny.words, destiny.Destiny[0]),
			"scene: TrainScene"
		}, steps);
	}

	[Fact]
	public void HunterNarratesThenTheHunterAndDestinyTalkThenOpensTheFight () {
		Scene scene = new Scene("Hunter");
		HunterGUI narration = scene.engine.Script<HunterGUI>();
		HunterConversation hunter = scene.engine.Script<HunterConversation>();
		DestinyHunter destiny = scene.engine.Script<DestinyHunter>();
		// The named bubbles are followed too. Engine.Load starts each bubble at x -100, so
		// "SpeechBubbles x 0" in a step marks the bubble brought on screen with that line.
		List<string> steps = scene.Clicks(7, 0, "SpeechBubbles");
		Assert.Equal(new string[] {
			Scene.Said(narration.words, narration.miniboss[0]),
			Scene.Said(narration.words, narration.miniboss[1]),
			Scene.Said(hunter.Hunter, hunter.conversation[0]) + "\nSpeechBubbles x 0",
			Scene.Said(destiny.Destiny, destiny.conversation[0]),
			Scene.Said(hunter.Hunter, hunter.conversation[1]),
			Scene.Said(destiny.Destiny, destiny.conversation[1]),
			Scene.Said(hunter.Hunter, hunter.conversation[2]),
			"scene: MiniBoss"
		}, steps);
	}

	[Fact]
	public void PostHunterAlternatesTheCultistAndDestinyThenOpensLevel4 () {
		Scene scene = new Scene("PostHunterCutscene");
		PostHunterCultist cultist = scene.engine.Script<PostHunterCultist>();
		PostHunterDestiny destiny = scene.engine.Script<PostHunterDestiny>();
		List<string> steps = scene.Clicks(6, 0);
		Assert.Equal(new string[] {
			Scene.Said(cultist.Cultist, cultist.conversation[0]),
			Scene.Said(destiny.Destiny, destiny.conversation[0]),
			Scene.Said(cultist.Cultist, cultist.conversation[1]),
			Scene.Said(destiny.Destiny, destiny.conversation[1]),
			Scene.Said(cultist.Cultist, cultist.conversation[2]),
			Scene.Said(destiny.Destiny, destiny.conversation[2]),
			"scene: Level 4"
		}, steps);
	}

	[Fact]
	public void PreTrain2GivesTheCultistThenDestinyThenOpensTheTrain () {
		Scene scene = new Scene("PreTrain2");
		PreTrain2Cultist cultist = scene.engine.Script<PreTrain2Cultist>();
		PreTrain2Destiny destiny = scene.engine.Script<PreTrain2Destiny>();
		List<string> steps = scene.Clicks(2, 0);
		Assert.Equal(new string[] {
			Scene.Said(cultist.words, cultist.Cultist[0]),
			Scene.Said(destiny.words, destiny.Destiny[0]),
			"scene: TrainScene2"
		}, steps);
	}

	[Fact]
	public void PreGregorPlaysEveryLineInClickOrderThenOpensTheFinalBoss () {
		Scene scene = new Scene("PreGregor");
		PreGregorIntro intro = scene.engine.Script<PreGregorIntro>();
		cultistpregregor cultist = scene.engine.Script<cultistpregregor>();
		PreGregorDestinyText destiny = scene.engine.Script<PreGregorDestinyText>();
		PreGregorWinstonText winston = scene.engine.Script<PreGregorWinstonText>();
		PreGregorGregorText gregor = scene.engine.Script<PreGregorGregorText>();
		// Thirteen clicks give fourteen steps. "x -100" marks a bubble sent back off screen, as
		// the cultist's bubble is at the fourth step. The step with Gregor's first line both hides
		// Winston's bubble and brings out Gregor's.
		List<string> steps = scene.Clicks(13, 0, "CultistBubblepregregor", "PreGregorwinstonBubble", "PreGregorGregorBubble");
		Assert.Equal(new string[] {
			Scene.Said(intro.words, intro.IntroMiddle[0]),
			Scene.Said(cultist.words, cultist.Cultist[0]) + "\nCultistBubblepregregor x 0",
			Scene.Said(destiny.words, destiny.Destiny[0]),
			Scene.Said(intro.words, intro.IntroMiddle[1]) + "\nCultistBubblepregregor x -100",
			Scene.Said(intro.words, intro.IntroMiddle[2]),
			Scene.Said(winston.words, winston.Winston[0]) + "\nPreGregorwinstonBubble x 0",
			Scene.Said(destiny.words, destiny.Destiny[1]),
			Scene.Said(gregor.words, gregor.Gregor[0]) + "\nPreGregorwinstonBubble x -100\nPreGregorGregorBubble x 0",
			Scene.Said(gregor.words, gregor.Gregor[1]),
			Scene.Said(destiny.words, destiny.Destiny[2]),
			Scene.Said(gregor.words, gregor.Gregor[2]),
			Scene.Said(destiny.words, destiny.Destiny[3]),
			Scene.Said(gregor.words, gregor.Gregor[3]),
			"scene: FinalBoss"
		}, steps);
	}

	[Fact]
	public void PostGregorClosesTheStoryThenOpensTheTitleAgain () {
		Scene scene = new Scene("PostGregor");
		ConclusionGUI conclusion = scene.engine.Script<ConclusionGUI>();
		PostGregorDestiny destiny = scene.engine.Script<PostGregorDestiny>();
		PostGregorWinstonText winston = scene.engine.Script<PostGregorWinstonText>();
		List<string> steps = scene.Clicks(3, 0, "PostGregorSpeechBubble");
		Assert.Equal(new string[] {
			Scene.Said(conclusion.words, conclusion.miniboss[0]),
			Scene.Said(destiny.Destiny, destiny.conversation[0]) + "\nPostGregorSpeechBubble x 0",
			Scene.Said(winston.Winston, winston.conversation[0]),
			"scene: TitleGUI"
		}, steps);
	}

	[Fact]
	public void TitleMusicLoopsAndSurvivesTheLoadsUntilLevel1Wakes () {
		Scene scene = new Scene("TitleGUI");
		scene.engine.Run("");
		AudioSource music = GameObject.Find("TitleMusic").audio;
		// An AudioSource here plays until it is stopped, so music playing again after the next
		// frame means the title script calls Play again, not only once.
		music.Stop();
		scene.engine.Run("");
		Assert.True(music.isPlaying);
		string[] loads = { "Credits", "Instructions", "Opening Cutscene" };
		// Clicks needed in each scene in turn: one leaves the title, one leaves the credits, and
		// seven go through the instruction pages to the opening cutscene.
		int[] clicks = { 1, 1, 7 };
		for (int load = 0; load < loads.Length; load++) {
			for (int click = 0; click < clicks[load]; click++)
				scene.engine.Run("click");
			Assert.Equal(loads[load], scene.engine.scene);
			Assert.True(GameObject.Find("TitleMusic").audio.isPlaying);
		}
		// Seven clicks end the opening cutscene. Load passes kept objects over, so a null Find in
		// Level 1 means something in that scene destroyed the music object.
		for (int click = 0; click < 7; click++)
			scene.engine.Run("click");
		Assert.Equal("Level 1", scene.engine.scene);
		Assert.Null(GameObject.Find("TitleMusic"));
	}

	[Fact]
	public void TitleSetsAWindowNot1280WideTo1280x720 () {
		Scene scene = new Scene("TitleGUI");
		// This runs after the engine is made, and its constructor already sets 1280x720. Only the
		// title script's own call in the next frame can bring the size back.
		Screen.SetResolution(800, 600, false);
		scene.engine.Run("");
		Assert.Equal(1280, Screen.width);
		Assert.Equal(720, Screen.height);
	}

	[Theory]
	[InlineData("Opening Cutscene", 7)]
	[InlineData("PreLevel2NewMechanicCutscene", 2)]
	[InlineData("PreTrain1", 2)]
	[InlineData("Hunter", 7)]
	[InlineData("PostHunterCutscene", 6)]
	[InlineData("PreTrain2", 2)]
	[InlineData("PreGregor", 13)]
	[InlineData("PostGregor", 3)]
	public void ALineShowsOncePerClickWhenFramesPassWithoutOne (string name, int clicks) {
		// Two fresh scenes differ only in Clicks' second argument, 0 against 10. Equal step lists
		// mean that argument neither adds, repeats nor skips a line.
		Assert.Equal(new Scene(name).Clicks(clicks, 0), new Scene(name).Clicks(clicks, 10));
	}

	[Fact]
	public void ClicksPastTheLastLineLeaveItShown () {
		Scene hunter = new Scene("Hunter");
		HunterGUI narration = hunter.engine.Script<HunterGUI>();
		// Six clicks in Hunter go past the narration's two lines. Its text must still be the
		// second line, not cleared or moved on.
		hunter.Clicks(6, 0);
		Assert.Equal(narration.miniboss[1], narration.words.text);
		Scene postGregor = new Scene("PostGregor");
		ConclusionGUI conclusion = postGregor.engine.Script<ConclusionGUI>();
		// PostGregor's conclusion has one line, and a second click must leave it shown.
		postGregor.Clicks(2, 0);
		Assert.Equal(conclusion.miniboss[0], conclusion.words.text);
	}
}
