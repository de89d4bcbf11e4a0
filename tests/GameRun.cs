using System.Diagnostics;
using System.IO;
using System.Text;

// Starts the built game as a user does: in a fresh folder, with typed commands, returning what it prints.
static class GameRun
{
    public static string Run(string commands, string playerPrefs = "")
    {
        string _folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(_folder, "PlayerPrefs.txt"), playerPrefs);
        ProcessStartInfo _start = new ProcessStartInfo("dotnet", typeof(GameManager).Assembly.Location)
        {
            WorkingDirectory = _folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        using Process _game = Process.Start(_start);
        _game.StandardInput.Write(commands.Replace(";", "\n") + "\n");
        _game.StandardInput.Close();
        string _output = _game.StandardOutput.ReadToEnd();
        _game.WaitForExit();
        return _output;
    }

    // What the last "show" printed.
    public static string LastShow(string output) => output.Substring(output.LastIndexOf("> show"));
}
