using System.Diagnostics;
using System.IO;

// Starts the built game as a user does, in a fresh folder with the given PlayerPrefs.txt; commands are split by ';'.
static class GameRun
{
    public static string Run(string commands, string playerPrefs = "")
    {
        string _folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(_folder + "/PlayerPrefs.txt", playerPrefs.Replace(";", "\n"));
        ProcessStartInfo _start = new ProcessStartInfo("dotnet", typeof(GameManager).Assembly.Location) { WorkingDirectory = _folder, RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process _game = Process.Start(_start);
        _game.StandardInput.Write(commands.Replace(";", "\n") + "\n");
        _game.StandardInput.Close();
        return _game.StandardOutput.ReadToEnd().Replace("\r", "");
    }
}
