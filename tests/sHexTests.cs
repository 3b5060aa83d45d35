using System;
using System.IO;
using Xunit;

/// <summary>
/// Runs sHex.Main with the console captured. All tests stay in this one class because the
/// console is shared and xunit runs classes in parallel.
/// </summary>
public class sHexTests
{

    private static string Run(byte[] data, params string[] options)
    {
        string FileName = Path.GetTempFileName();
        File.WriteAllBytes(FileName, data);
        string[] args = new string[options.Length + 2];
        args[0] = "-filename";
        args[1] = FileName;
        options.CopyTo(args, 2);
        try
        {
            return Capture(args);
        }
        finally
        {
            File.Delete(FileName);
        }
    }

    private static string Capture(string[] args)
    {
        TextWriter original = Console.Out;
        StringWriter sw = new StringWriter();
        Console.SetOut(sw);
        try
        {
            sHex.Main(args);
        }
        finally
        {
            Console.SetOut(original);
        }
        return sw.ToString();
    }

    [Fact]
    public void UsageWithoutFileName()
    {
        string output = Capture(new string[0]);
        Assert.StartsWith("usage: sHex.exe -filename", output);
        // A lone trailing argument ends parsing, so -filename without a value is no file name.
        Assert.Equal(output, Capture(new string[] { "-filename" }));
    }

    [Fact]
    public void DumpWrapsEachByteAndSeparatesThem()
    {
        string output = Run(new byte[] { 0x00, 0x0a, 0xff }, "-header", "<", "-footer", ">", "-derim", ",");
        Assert.Equal("<00>,<0a>,<ff>", output);
        // A running program's file can't be opened for writing, so the dump must open it for reading.
        string running = Environment.ProcessPath;
        Assert.Equal(2 * new FileInfo(running).Length, Capture(new string[] { "-filename", running }).Length);
    }

    [Fact]
    public void LineStartsNewLineWithoutSeparator()
    {
        string output = Run(new byte[] { 0, 1, 2, 3, 4 }, "-derim", ",", "-line", "2");
        Assert.Equal("00,01\n02,03\n04", output);
    }

    [Theory]
    [InlineData("0")]
    [InlineData("abc")]
    public void ZeroOrUnparsableLineLeavesOutputUnwrapped(string count)
    {
        string output = Run(new byte[] { 0, 1, 2 }, "-derim", ",", "-line", count);
        Assert.Equal("00,01,02", output);
    }

}
