using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the README does, from fresh PlayerPrefs (or the given ones), types the commands,
/// and keeps what it printed and what it saved. Only the touch named as refused may be refused.
/// </summary>
public class Play
{
	public readonly string Output;
	public readonly JsonElement Prefs;

	public Play(string commands, string prefs = null, string refused = null)
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
		if (prefs != null) File.WriteAllText(file, prefs);
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		start.ArgumentList.Add("--prefs");
		start.ArgumentList.Add(file);
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(commands.Replace("\t", "") + "\nquit\n");
			p.StandardInput.Close();
			Output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
		}
		Prefs = File.Exists(file) ? JsonDocument.Parse(File.ReadAllText(file)).RootElement : default(JsonElement);
		File.Delete(file);
		Assert.DoesNotContain("Exception:", Output);
		Assert.DoesNotContain("Error:", Output);
		Assert.DoesNotContain("error:", refused == null ? Output : Output.Replace("error: refused: " + refused, ""));
	}

	public void Shows(string line) { Assert.Contains(line, Output); }
	public void DoesNotShow(string line) { Assert.DoesNotContain(line, Output); }

	public int Int(string key) { JsonElement v; return Prefs.GetProperty("ints").TryGetProperty(key, out v) ? v.GetInt32() : -1; }
	public float Float(string key) { JsonElement v; return Prefs.GetProperty("floats").TryGetProperty(key, out v) ? v.GetSingle() : -1; }
	public string Str(string key) { JsonElement v; return Prefs.GetProperty("strings").TryGetProperty(key, out v) ? v.GetString() : null; }

	/// <summary>From the start screen into the level grid of a truck's mode.</summary>
	public static string ToModeLevels(int truck, string mode)
	{
		string s = "click Menu/Main/Play\nwait 0.5\n";
		for (int i = 1; i < truck; i++) s += "click Menu/ModeSelection/Down\nwait 0.5\n";
		return s + "click Menu/ModeSelection/Scroll/Truck_" + truck + "/" + mode + "\n";
	}

	/// <summary>From the start screen to a truck's difficulty panel in the career.</summary>
	public static string ToCareer(int truck)
	{
		string s = "click Menu/Main/CareerButton\n";
		for (int i = 1; i < truck; i++) s += "click Career/TruckPanel/Right\nwait 0.5\n";
		return s + "click Career/TruckPanel/Trucks/Truck_" + truck + "/Select\nwait 0.5\n";
	}

	/// <summary>Saved badges on the first levels: stars earned, which unlock trucks and modes.</summary>
	public static string Stars(int levels, string more = "")
	{
		string s = "{\"strings\":{";
		for (int n = 1; n <= levels; n++) s += (n > 1 ? "," : "") + "\"NORMAL_NORMAL_TRUCK_1_" + n + "\":\"111\"";
		return s + "}" + more + "}";
	}

	/// <summary>Wins the career levels 1 to last from the mode menu, each mode from its level grid.</summary>
	public static string WinLevels(int last)
	{
		string[] modes = { "1 Normal", "1 Racing", "2 Normal", "1 Extreme" };
		string s = "";
		for (int n = 1; n <= last; n++)
		{
			string[] mode = modes[(n - 1) / 8].Split(' ');
			if (n % 8 != 1) s += "click UI/EndPanel/Win/Next\n";
			else s += (n > 1 ? "click UI/EndPanel/Menu\n" : "") + ToModeLevels(int.Parse(mode[0]), mode[1]) + "click Menu/LevelsSelection/Grid/" + n + "\n";
			s += Park("Truck_" + mode[0], n) + "click UI/StopEngine\n";
		}
		return s;
	}

	/// <summary>Drives off, passes the level's checkpoints and parks on its objective.</summary>
	public static string Park(string truck, int level)
	{
		return "press UI/Controls/Left/Throttle\nwait 0.5\nrelease UI/Controls/Left/Throttle\n"
			+ "enter " + truck + " Level_" + level + "/Checkpoints/Checkpoint_1\n"
			+ "enter " + truck + " Level_" + level + "/Checkpoints/Checkpoint_2\n"
			+ "enter " + truck + " Level_" + level + "/Objective\nwait 0.2\n";
	}
}
