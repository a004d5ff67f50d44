/*
 * Runs each of nine built USB3000 sample programs as a child process through dotnet, with given
 * environment variables and typed stdin, then checks what it wrote to stdout and stderr. Every
 * test goes through Run, which finds the program's build output beside the test project's own,
 * captures both streams and returns them as text. Lines, Blocks and AoPoints turn that text into
 * comparable sequences: non-blank lines, the whitespace-separated values after each header, and
 * one analog output channel's floats. Sine rebuilds the waveform the output tests expect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Each test starts one of the nine built programs the way its user does, with the stand-in's
// signals in its environment, and reads what it printed (stdout) and what the card output (stderr).
public class ProgramTests
{
    /// <summary>
    /// Paths are relative to the folder above the test project; the last segment is the assembly
    /// name and the rest is the project folder Run looks in.
    /// </summary>
    const string Ai01 = "001_ai01/src/ai01/ai01";
    const string AiOneshot = "002_aioneshot/src/ai_oneshot";
    const string AoWaveform = "003_aowaveform/src/ao_waveform/ao_waveform";
    const string AoWaveformSync = "004_aowaveformsync/src/ao_waveform_sync/ao_waveform_sync";
    const string CtFreqMeas = "005_ctfreqmeassampleclocked/src/ct_freq_meas_sample_clocked/ct_freq_meas_sample_clocked/ct_freq_meas_sample_clocked";
    const string CtPulseWidth = "006_ctposinegapulsewidth/src/ct_posi_nega_pulse_width";
    const string DiContinuous = "007_dicontinuous/src/di_continuous";
    const string DiOneshot = "008_dioneshot2/src/di_oneshot2";
    const string DoImmediately = "009_doimmediately/src/do_immediately/do_immediately/do_immediately/do_immediately";

    [Fact]
    public void Ai01ReadsAiAndCounterClockedTogether()
    {
        // The "x" is the keypress that ends the program, reaching it through the terminal Run
        // opens for this program only.
        var (output, _) = Run(Ai01, "x", ("USB3000_AI", "1.5,-2"), ("USB3000_CT", "50000:50"));
        var ai = Blocks(output, "Ai0 100 data points", 100);
        var ct = Blocks(output, "ct0 100 data points", 100);
        Assert.Equal(10, ai.Count);
        // Values alternate with sample index, so even positions read 1.5 and odd ones -2 in every
        // block.
        Assert.All(ai, block => Assert.Equal(Enumerable.Range(0, 100).Select(j => j % 2 == 0 ? 1.5f : -2f), block.Select(v => float.Parse(v))));
        Assert.Equal(10, ct.Count);
        Assert.All(ct.SelectMany(block => block), v => Assert.Equal("50", v));
    }

    [Fact]
    public void AiOneshotReadsOneFrameAndLeavesTheRest()
    {
        var (output, _) = Run(AiOneshot, "", ("USB3000_AI", "0.25,0.5,0.75"));
        float[] signal = { 0.25f, 0.5f, 0.75f };
        // Sample i takes signal[i % 3], e.g. i = 4 gives 0.5; Single demands exactly one header in
        // the output.
        Assert.Equal(Enumerable.Range(0, 100).Select(i => signal[i % 3]), Blocks(output, "Ai0 100 data points", 100).Single().Select(v => float.Parse(v)));
        Assert.Contains("remain_buffer: 11", Lines(output));
        Assert.Contains("Last_remain_buffer: 11", Lines(output));
    }

    [Fact]
    public void AoWaveformOutputsSineUntilEnter()
    {
        // The newline is the Enter that stops output; stderr then holds the point list and the
        // stop line.
        var (_, card) = Run(AoWaveform, "\n");
        Assert.Equal(Sine(), AoPoints(card, 0));
        Assert.Contains("USB3000 AO0: stopped", Lines(card));
    }

    [Fact]
    public void AoWaveformSyncStartsFourChannelsTogetherThenSetsThemToZero()
    {
        var (output, card) = Run(AoWaveformSync, "\n");
        for (int chan = 0; chan < 4; chan++)
        {
            Assert.Equal(Sine(), AoPoints(card, chan));
            Assert.Contains($"USB3000 AO{chan}: 0 V", Lines(card));
            Assert.Contains($"0 {chan}_AoChannel is 0V", Lines(output));
        }
    }

    [Fact]
    public void CtFreqMeasCountsEdgesEverySample()
    {
        var (output, _) = Run(CtFreqMeas, "", ("USB3000_CT", "2000000:50"));
        // Exactly ten channel-0 lines must appear, all with the same text.
        Assert.Equal(Enumerable.Repeat("通道0频率： 2000khz", 10), Lines(output).Where(l => l.StartsWith("通道0")));
    }

    [Fact]
    public void CtPulseWidthMeasuresDutyOnThreeChannels()
    {
        var (output, _) = Run(CtPulseWidth, "", ("USB3000_CT", "100:25,1000:50,50:75"));
        // Builds each channel's expected line from its pair: for (250, 750), positive is 2500000
        // and negative 7500000, so the duty is 2500000 / 10000000 * 100 = 25.
        var expected = new[] { (250, 750), (50, 50), (1500, 500) }.Select(ticks =>
        {
            float positive = ticks.Item1 * 10000f, negative = ticks.Item2 * 10000f;
            return string.Format("PWM: {0}% positive_width: {1} (s) negative_width: {2} (s)", positive / (positive + negative) * 100, positive, negative);
        }).ToArray();
        // Checks the hand-built pairs really give 25, 50 and 75 percent before using them as
        // expectations.
        Assert.All(expected.Zip(new[] { 25, 50, 75 }), line => Assert.StartsWith($"PWM: {line.Second}% ", line.First));
        // The three channel lines must repeat in order 100 times, with no other PWM lines among
        // them.
        Assert.Equal(Enumerable.Repeat(expected, 100).SelectMany(l => l), Lines(output).Where(l => l.StartsWith("PWM")));
    }

    [Fact]
    public void DiContinuousReadsTheLinesOnAndOn()
    {
        var (output, _) = Run(DiContinuous, "", ("USB3000_DI", "1,2,4"));
        string[] signal = { "1", "2", "4" };
        var blocks = Blocks(output, "Di_channel 100 data points", 100);
        Assert.Equal(10, blocks.Count);
        // The ten blocks joined must keep the cycle across block edges, so sample 100 reads
        // signal[1].
        Assert.Equal(Enumerable.Range(0, 1000).Select(i => signal[i % 3]), blocks.SelectMany(block => block));
    }

    [Fact]
    public void DiOneshotReadsOneFrameAndLeavesTheRest()
    {
        var (output, _) = Run(DiOneshot, "", ("USB3000_DI", "0x0f,0xf0"));
        // Hex inputs are printed as decimal, so even samples read 15 and odd ones 240.
        Assert.Equal(Enumerable.Range(0, 100).Select(i => i % 2 == 0 ? "15" : "240"), Blocks(output, "Di_channel 100 data points", 100).Single());
        Assert.Contains("remain_buffer: 10", Lines(output));
        Assert.Contains("Last_remain_buffer: 10", Lines(output));
    }

    [Fact]
    public void DoImmediatelySwitchesAllLinesThenLineZero()
    {
        var (output, card) = Run(DoImmediately, "");
        var all = new[] { "USB3000 DO3-0: 1111", "USB3000 DO3-0: 0000" };
        var line0 = new[] { "USB3000 DO3-0: 0001", "USB3000 DO3-0: 0000" };
        // The card log must be exactly these twelve lines: three all-lines on/off pairs, then
        // three line-0 pairs.
        Assert.Equal(Enumerable.Repeat(all, 3).Concat(Enumerable.Repeat(line0, 3)).SelectMany(l => l), Lines(card));
        var now = new[] { "Now Do3 - 0 is all HIGH", "Now Do3 - 0 is all LOW" };
        var now0 = new[] { "Now DO 0 is 1", "Now DO 0 is 0" };
        Assert.Equal(Enumerable.Repeat(now, 3).Concat(Enumerable.Repeat(now0, 3)).SelectMany(l => l), Lines(output).Where(l => l.StartsWith("Now")));
    }

    [Fact]
    public void ProgramsReportTheErrorsWithNoCardPluggedIn()
    {
        var (output, card) = Run(DoImmediately, "", ("USB3000_DEVICES", "0"));
        Assert.Equal(Enumerable.Repeat("-5", 14), Lines(output));
        Assert.Empty(Lines(card));

        (output, _) = Run(AiOneshot, "", ("USB3000_DEVICES", "0"));
        var lines = Lines(output).ToList();
        Assert.Equal("Device_number: 0", lines[0]);
        // Skips past the device listing line and expects the next nine lines to be -5.
        Assert.Equal(Enumerable.Repeat("-5", 9), lines.Skip(lines.IndexOf("Device_Index: 0 Device_SN: -5 Device_Model: -5") + 1).Take(9));
    }

    /// <summary>
    /// The step is 4π/999, so i = 0 sits at -2π and i = 999 at 2π: two full periods over 1000
    /// points.
    /// </summary>
    static float[] Sine() =>
        Enumerable.Range(0, 1000).Select(i => (float)Math.Sin(-2 * Math.PI + i * (2 * Math.PI * 2) / 999)).ToArray();

    /// <summary>
    /// Splitting on spaces leaves "USB3000", "AO0:", "1000", "points:" first, hence Skip(4).
    /// </summary>
    static float[] AoPoints(string card, int chan) =>
        Lines(card).Single(l => l.StartsWith($"USB3000 AO{chan}: 1000 points: ")).Split(' ').Skip(4)
            .Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();

    /// <summary>
    /// Trimming \r handles CRLF line ends, as a terminal can produce; blank lines are dropped so
    /// they never count in comparisons.
    /// </summary>
    static IEnumerable<string> Lines(string text) =>
        text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0);

    // The values printed after each header line, whitespace apart.
    static List<string[]> Blocks(string output, string header, int count)
    {
        var blocks = new List<string[]>();
        // Each search starts one past the last hit, so every occurrence of the header yields a
        // block.
        for (int at = output.IndexOf(header); at >= 0; at = output.IndexOf(header, at + 1))
        {
            // If no newline follows the header, IndexOf gives -1 and the whole output is taken.
            string rest = output.Substring(output.IndexOf('\n', at) + 1);
            // A null separator array splits on any whitespace; a block with fewer than count
            // values borrows words from following lines, headers included.
            blocks.Add(rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Take(count).ToArray());
        }
        return blocks;
    }

    // Runs a program's own build output, typing input where it waits; 001's ReadKey needs a terminal, so script gives it one.
    static (string Output, string Card) Run(string program, string input, params (string Name, string Value)[] signals)
    {
        string tests = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(tests, "USB3000.Tests.csproj"))) tests = Path.GetDirectoryName(tests);
        // The build path tail under the test project is reused for every program, so each must be
        // built the same way.
        string build = Path.GetRelativePath(tests, AppContext.BaseDirectory);
        string dll = Path.Combine(Path.GetDirectoryName(tests), Path.GetDirectoryName(program), build, Path.GetFileName(program) + ".dll");
        var start = program == Ai01
            ? new ProcessStartInfo("script", $"-qec \"dotnet '{dll}'\" /dev/null")
            : new ProcessStartInfo("dotnet", $"\"{dll}\"");
        start.RedirectStandardInput = start.RedirectStandardOutput = start.RedirectStandardError = true;
        start.StandardOutputEncoding = start.StandardErrorEncoding = Encoding.UTF8;
        foreach (var (name, value) in signals) start.Environment[name] = value;
        using var process = Process.Start(start);
        // Both streams are drained asynchronously before input is written, so a child filling one
        // pipe cannot stall while the test waits.
        var output = process.StandardOutput.ReadToEndAsync();
        var card = process.StandardError.ReadToEndAsync();
        process.StandardInput.Write(input);
        // Closing stdin gives end of input to programs that read past the given text.
        process.StandardInput.Close();
        // Allows two minutes before failing the test.
        Assert.True(process.WaitForExit(120000), program + " did not end");
        return (output.Result, card.Result);
    }
}
