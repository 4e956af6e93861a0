/*
 * Checks that the help button starts the program named in MONO_HELP_VIEWER with the path of the
 * built help file. A small shell script acts as that viewer and writes the full path it was given
 * to a record file. The test then opens that path and checks that it begins with the CHM
 * signature.
 */
using System;
using System.IO;
using ConfiguratorDGSLight;
using Xunit;

namespace ConfiguratorDGSLight.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpButtonHandsTheBuiltHelpFileToTheViewer()
        {
            string record = Path.GetTempFileName(), viewer = Path.GetTempFileName();
            // The script writes its working directory joined with its first argument, so a
            // relative path from the program still comes out as a full path in the record.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$PWD/$1\" > " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            string directory = Environment.CurrentDirectory;
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            // Moving the working directory to the build output makes a relative help path resolve
            // there; the finally block puts the old directory back.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            FormMainView main = UI.MainWindow();
            try
            {
                UI.Click(main, "help_button_Click");
                // The viewer runs as a separate process, so the record file is polled for up to
                // 5000 ms before it is read.
                Assert.True(UI.Pump(() => new FileInfo(record).Length > 0, 5000));
                string file = File.ReadAllText(record).Trim();
                Assert.EndsWith("/help.chm", file);
                // Compiled HTML Help files start with the four bytes ITSF, so this proves the path
                // points at a real help file and not just at a matching name.
                using (var reader = new StreamReader(file))
                    Assert.Equal("ITSF", new string(new[] { (char)reader.Read(), (char)reader.Read(), (char)reader.Read(), (char)reader.Read() }));
            }
            finally
            {
                Environment.CurrentDirectory = directory;
                UI.Close(main);
            }
        }
    }
}
