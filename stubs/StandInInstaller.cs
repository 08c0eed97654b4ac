// Stand-in for the LanlaNo installers and bundles, which can't be had here. Built by
// files-server.sh (or a test) under each installer's name; when run, it appends its own file
// name and arguments to installers.log beside it and exits 0.
using System;
using System.IO;
using System.Reflection;

static class StandInInstaller
{
    static int Main(string[] args)
    {
        string self = Assembly.GetExecutingAssembly().Location;
        string log = Path.Combine(Path.GetDirectoryName(self), "installers.log");
        File.AppendAllText(log, Path.GetFileName(self) + " " + string.Join(" ", args) + Environment.NewLine);
        return 0;
    }
}
