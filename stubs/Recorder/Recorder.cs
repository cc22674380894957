// Stand-in for two programs urDrive starts that are not in the tree: the portable Maxthon browser
// (Resources\MaxthonPortable\Bin\Maxthon.exe), which the web search opens its results in, and
// urDrive.UsbEject.exe, which the exit runs to eject the drive. It opens and ejects nothing: it
// appends the arguments it was started with (the address, the drive), one line a start, to
// "<its name>.log" beside it. The build compiles it under both names.
using System;
using System.IO;
using System.Reflection;

static class Recorder
{
    static void Main(string[] args)
    {
        string exe = Assembly.GetExecutingAssembly().Location;
        File.AppendAllText(Path.ChangeExtension(exe, ".log"), string.Join(" ", args) + Environment.NewLine);
    }
}
