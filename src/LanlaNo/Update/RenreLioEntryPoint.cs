using System;
using System.IO;
using System.Windows.Forms;

namespace LanlaNo.Update
{
    static class RenreLioEntryPoint
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();

            // The update target defaults to this updater's own file, so a call without arguments
            // updates the updater itself.
            String filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Only the date part is kept, so the time of day never affects the comparison.
            DateTime creationDate = new System.IO.FileInfo(filePath).CreationTime.Date;
            // A single argument ending in ".exe" in any case names a sibling program to update
            // instead.
            if (args.Length == 1 && args[0].ToLower().EndsWith(".exe"))
            {
                // The date in creationDate then comes from that program's file too.
                filePath = Path.GetDirectoryName(filePath) + Env.AlvaTorEnv.bs + args[0];
                creationDate = new System.IO.FileInfo(filePath).CreationTime.Date;
            }
    
            AlvaTorDownload.Go(args, filePath, creationDate);
        }
    }
}
