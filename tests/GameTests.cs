/*
 * Runs the built game under mono, types a player name into its standard input and reads its output
 * one character at a time up to each division question. Each test uses a new GUID-based name, so
 * its score file in puanlar is either absent or as the test wrote it, and the test deletes that
 * file at the end. The output buffer gathers one test's whole transcript for the final asserts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Plays the built game as a process: its console is standard input and output, its window opens on
// the test's display.
public class GameTests
{
    /// <summary>
    /// Swaps tests/bin for src/bin in the test's own output path, so the game and its puanlar
    /// folder are looked for where the src project was built.
    /// </summary>
    private static readonly string GameFolder = AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("src", "bin"));

    private readonly StringBuilder output = new StringBuilder();

    private Process Start(string name)
    {
        var game = Process.Start(new ProcessStartInfo("mono", Path.Combine(GameFolder, "Oyun.exe"))
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = new UTF8Encoding(false),
        });
        game.StandardInput.WriteLine(name);
        return game;
    }

    // Reads the game's output up to the next question, such as "42/7=".
    private Match ReadQuestion(Process game)
    {
        Match match;
        do
        {
            int c = game.StandardOutput.Read();
            Assert.True(c >= 0, "the game ended early: " + output);
            output.Append((char)c);
            // The pattern is matched against the whole transcript and anchored at its end, so the
            // loop stops just after the = of a question such as 42/7=, and earlier questions
            // cannot match again.
            match = Regex.Match(output.ToString(), @"(\d+)/(\d+)=$");
        }
        while (!match.Success);
        return match;
    }

    private static string ScoreFile(string name) => Path.Combine(GameFolder, "puanlar", name + ".dat");

    [Fact]
    public void NewPlayerLosesThreeForAWrongAnswerAndGainsOneForARightOne()
    {
        string name = "yeni" + Guid.NewGuid().ToString("N");
        Process game = Start(name);
        Match question = ReadQuestion(game);
        // Integer division gives the expected answer, for example 6 for 42/7, and 7 is then sent
        // first as the wrong one.
        int answer = int.Parse(question.Groups[1].Value) / int.Parse(question.Groups[2].Value);
        game.StandardInput.WriteLine(answer + 1);
        ReadQuestion(game);
        game.StandardInput.WriteLine(answer);
        ReadQuestion(game);
        // At the end of input, the stub's TextWindow.Read exits the game, so WaitForExit returns.
        game.StandardInput.Close();
        game.WaitForExit();

        string text = output.ToString();
        Assert.True(text.IndexOf("Yanlış cevap tekrar dene") < text.IndexOf("Aferin"), text);
        // From a score of 0, minus 3 for the wrong answer and plus 1 for the right one leaves -2,
        // saved on the line after the name.
        Assert.Equal(new[] { name, "-2" }, File.ReadAllLines(ScoreFile(name)));
        File.Delete(ScoreFile(name));
    }

    [Fact]
    public void KnownPlayerStartsWithTheSavedScore()
    {
        string name = "eski" + Guid.NewGuid().ToString("N");
        File.WriteAllLines(ScoreFile(name), new[] { name, "7" });
        Process game = Start(name);
        ReadQuestion(game);
        game.StandardInput.Close();
        game.WaitForExit();

        Assert.Contains("Puanınız =7", output.ToString());
        File.Delete(ScoreFile(name));
    }
}
