// Stand-in for four programs urDrive starts that are not in the tree: the portable Maxthon browser
// (Resources\MaxthonPortable\Bin\Maxthon.exe), which the web search opens its results in,
// urDrive.UsbEject.exe, which the exit runs to eject the drive, the uninstaller (unInstaller.exe
// at the drive's root) and the backup program (Resources\V-drive\V-drive.exe). It opens, ejects,
// uninstalls and backs up nothing: it appends the arguments it was started with (the address, the
// drive), one line a start, to "<its name>.log" beside it. The build compiles it under all four names.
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
