using System.Diagnostics;
using System.IO;
using Xunit;

// A fresh process a run, in its own folder: the scripts keep static state, PlayerPrefs its file.
public class ProgramTests {
	const string Buttons = "=Menu,Play,SettingsButton,MoreGames,RateUs,Settings,";

	static string[] Run(string commands, string folder = null) {
		var start = new ProcessStartInfo("dotnet", typeof(MainMenu).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.WorkingDirectory = folder ?? Directory.CreateTempSubdirectory().FullName;
		using (var process = Process.Start(start)) {
			process.StandardInput.Write(commands + "\n");
			process.StandardInput.Close();
			return process.StandardOutput.ReadToEnd().Trim().Split('\n');
		}
	}

	// A job a case: its commands, then a part of each line printed.
	[Theory]
	// The buttons replace the loading text after the 3 s ads delay.
	[InlineData("wait 2.9\nwait 0.2", "=Menu,Loading,Settings,", Buttons)]
	// Settings swaps the panel and the buttons.
	[InlineData("wait 3.1\nclick OnSettings\nclick OnSettings", "", "=Menu,SettingsPanel,Settings,Tilt,Stick,", Buttons)]
	// Play shows the loading text and loads the game.
	[InlineData("wait 3.1\nclick OnStart\nwait 0.1", "", "scene=0 shown=Menu,Loading,Settings,", "scene=1 shown=Game,StartHint,Joystick,Settings,")]
	[InlineData("click MoreGames\nclick OnRateUs", "market://search?q=pub:", "", "market://details?id=", "")]
	[InlineData("back\nwait 1", "")]
	// The joystick follows the drag within a radius of 50 and recenters.
	[InlineData("click OnStart\ntouch 100 100\ntouch 110 110\ntouch 130 140\ntouch 190 220\ntouch", "", "=0,0", "=10,10", "=30,40", "=30,40", "=0,0")]
	[InlineData("click OnStart\nwait 0.1\ntouch 0 0", "", "=Game,StartHint,", "=Game,Joystick,")]
	[InlineData("sprite 200 80", " collider=200,80,1 ")]
	[InlineData("screen 800 600", " screen=800,600 iphone5=1136,640")]
	public void Job(string commands, params string[] parts) {
		var lines = Run(commands);
		Assert.Equal(parts.Length, lines.Length);
		for (var i = 0; i < parts.Length; i++)
			Assert.Contains(parts[i], lines[i]);
	}

	[Fact]
	public void ControlChoiceIsStoredAndReadBack() {
		var folder = Directory.CreateTempSubdirectory().FullName;
		var lines = Run("wait 0.1\ntilt", folder);
		Assert.Contains(" tilt=False toggles=False,True ", lines[0]);
		Assert.Contains(" tilt=True toggles=True,False ", lines[1]);
		lines = Run("wait 0.1\nclick OnStart\nwait 0.1", folder);
		Assert.Contains(" tilt=True toggles=True,False ", lines[0]);
		Assert.EndsWith(" tilt=True stick=0,0", lines[2]);
	}
}
