/*
 * Each test runs the built example program as a child process on a save folder, types lines into
 * it and asserts on the screen printed back up to the ">" prompt. Reusing one folder for two Game
 * instances checks what survives a relaunch, and the ADS_READY variable decides whether the stub
 * ads are ready. The correct answer is read off the picture's name, so tests can answer without
 * knowing the question order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The example program on a save folder of its own: lines typed, the screens printed back.
class Game : IDisposable
{
	Process process;
	public string Screen;

	public Game (string folder, string adsReady = "1")
	{
		var start = new ProcessStartInfo ("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "example.dll"));
		start.ArgumentList.Add (folder);
		// "0" makes the stub's Advertisement.IsReady false.
		start.Environment ["ADS_READY"] = adsReady;
		process = Process.Start (start);
		Read ();
	}

	public string Type (string line)
	{
		process.StandardInput.WriteLine (line);
		return Read ();
	}

	string Read ()
	{
		string line;
		Screen = "";
		// Screen holds only the latest output, which may show several screens when routines
		// printed midway.
		while ((line = process.StandardOutput.ReadLine ()) != null && line != ">")
			Screen += line + "\n";
		return Screen;
	}

	// The answer, read off the picture's name.
	public string Answer { get { return Regex.Matches (Screen, @"picture: (\w+) \d").Last ().Groups [1].Value; } }

	public void Dispose ()
	{
		// Closing input ends the program's read loop so it exits.
		process.StandardInput.Close ();
		process.WaitForExit ();
	}
}

public class GameTests
{
	static string NewFolder ()
	{
		return Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
	}

	[Fact]
	public void WrongOrEmptyAnswerKeepsTheQuestionRightOneMovesOn ()
	{
		using var game = new Game (NewFolder ());
		Assert.Contains ("progress: 1/ 10", game.Type ("play"));
		Assert.Contains ("hints: 3", game.Screen);
		string answer = game.Answer;
		// A wrong word and an empty line both go through Done and leave the progress at 1.
		foreach (string wrong in new[] { "nothing", "" }) {
			Assert.Contains ("result: wrong (alpha 0)", game.Type (wrong));
			Assert.DoesNotContain ("2/ 10", game.Screen);
		}
		Assert.Contains ("result: correct", game.Type (answer.ToUpper ()));
		Assert.Contains ("progress: 2/ 10", game.Screen);
	}

	[Fact]
	public void HintsShowTheNextPicturesThenTheAdPopup ()
	{
		string folder = NewFolder ();
		// With ads not ready, the ad button shows the no-ad image and grants no hints.
		using (var game = new Game (folder, "0")) {
			game.Type ("play");
			string answer = game.Answer;
			Assert.Contains ("picture: " + answer + " 2", game.Type ("hint"));
			Assert.Contains ("hints: 2", game.Screen);
			Assert.Contains ("picture: " + answer + " 3", game.Type ("hint"));
			Assert.Contains ("hints: 1", game.Screen);
			// Only three pictures exist, so the hint button hides after the second hint.
			Assert.Contains ("hint is hidden", game.Type ("hint"));
			game.Type (answer);
			Assert.Contains ("hints: 0", game.Type ("hint"));
			// At zero hints the hint button opens the ad popup.
			Assert.Contains ("ad close", game.Type ("hint"));
			Assert.Contains ("no ad: no ad (alpha 250)", game.Type ("ad"));
			Assert.DoesNotContain ("hints: 2", game.Screen);
			Assert.DoesNotContain ("ad close", game.Type ("close"));
		}
		// Relaunched with ads ready, the ad grants 2 hints and closes the popup.
		using (var game = new Game (folder)) {
			game.Type ("play");
			game.Type ("hint");
			Assert.Contains ("hints: 2", game.Type ("ad"));
			Assert.DoesNotContain ("ad close", game.Screen);
		}
	}

	[Fact]
	public void BackAndRelaunchResumeTheSameQuestion ()
	{
		string folder = NewFolder ();
		string before;
		using (var game = new Game (folder)) {
			game.Type ("play");
			game.Type (game.Answer);
			before = game.Type ("hint");
			Assert.Contains ("== Menu", game.Type ("back"));
		}
		// The relaunch must show the same progress, picture and hints lines as before going back.
		using (var game = new Game (folder))
			Assert.Equal (State (before), State (game.Type ("play")));
	}

	static string State (string screen)
	{
		return string.Join ("\n", Regex.Matches (screen, "(progress|picture|hints): .*").Select (m => m.Value));
	}

	[Fact]
	public void TenthQuestionGivesTwoHintsAndTheEndHintsGoToTheNextGame ()
	{
		string folder = NewFolder ();
		using (var game = new Game (folder)) {
			game.Type ("play");
			// Nine right answers reach question 10, where the 3 starting hints have become 5.
			for (int k = 0; k < 9; k++)
				game.Type (game.Answer);
			Assert.Contains ("progress: 10/ 10", game.Screen);
			Assert.Contains ("hints: 5", game.Screen);
			game.Type ("back");
			Assert.Contains ("hints: 5", game.Type ("play"));
			Assert.Contains ("== EndGame", game.Type (game.Answer));
			Assert.Contains ("== Menu", game.Type ("menu"));
		}
		// A like in the menu after a relaunch saves the hints waiting there, not 0 over them.
		using (var game = new Game (folder)) {
			game.Type ("like");
			Assert.Contains ("progress: 1/ 10", game.Type ("play"));
			Assert.Contains ("hints: 55", game.Screen);
		}
	}

	[Fact]
	public void LikeOpensThePageAndGivesSixHintsOnce ()
	{
		using var game = new Game (NewFolder ());
		// The like button hides at once after opening the page.
		Assert.Contains ("open https://", game.Type ("like"));
		Assert.Contains ("click: play\n", game.Screen);
		game.Type ("play");
		Assert.Contains ("bonus: 6 hints (alpha 255)", game.Type ("back"));
		Assert.Contains ("like is hidden", game.Type ("like"));
		// The like's 6 hints come on top of the starting 3, and the bonus shows only once.
		Assert.Contains ("hints: 9", game.Type ("play"));
		Assert.DoesNotContain ("alpha 255", game.Type ("back"));
		Assert.Contains ("hints: 9", game.Type ("play"));
	}

	[Fact]
	public void SoundSettingIsKeptAcrossScenesAndRelaunches ()
	{
		string folder = NewFolder ();
		using (var game = new Game (folder)) {
			// Music starts muted on a first launch.
			Assert.Matches ("SoundManager: music \\d playing muted", game.Screen);
			game.Type ("play");
			Assert.Contains ("sound: sound on", game.Type ("sound"));
			Assert.Contains ("click sound: click", game.Screen);
			Assert.Contains ("answer sound: answer playing", game.Type (game.Answer));
			game.Type ("back");
			game.Type ("play");
			Assert.Matches ("SoundManager: music \\d playing\n", game.Type ("back"));
			// Returning to the menu, which builds a new SoundManager, still leaves only one.
			Assert.Single (Regex.Matches (game.Screen, "SoundManager"));
		}
		using (var game = new Game (folder)) {
			Assert.Matches ("SoundManager: music \\d playing\n", game.Screen);
			Assert.Contains ("sound: sound on", game.Type ("play"));
		}
	}
}
