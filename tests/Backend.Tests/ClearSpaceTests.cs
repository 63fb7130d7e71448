/*
 * Exercises the space cleaner end to end on a temporary folder tree. FileHelper.ReadFile lists
 * files by suffix, the window's nested FileModel filters them by age, and FileHelper.ClearFiles
 * deletes the chosen files along with the folders they leave empty.
 */
using JSON.GTA.ClearSpace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    public class ClearSpaceTests
    {
        /// <summary>
        /// Creates the folder if needed, then backdates the file's last write time by daysOld days,
        /// which is the age the model filters on.
        /// </summary>
        static string Write(string dir, string name, int daysOld)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, name);
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-daysOld));
            return path;
        }

        [Fact]
        public void ScanFindsFilesBySuffix_AgeChoosesTheOld_ClearDeletesThemAndEmptiedFolders()
        {
            // A GUID in the folder name keeps each run in its own tree; the finally block removes
            // it whatever happens.
            string root = Path.Combine(Path.GetTempPath(), "ClearSpaceTests" + Guid.NewGuid().ToString("N"));
            try
            {
                string logs = Path.Combine(root, "Logs");
                // The tree holds an old log in its own subfolder, a recent log with an upper-case
                // suffix in another subfolder, and an old file with a different suffix directly
                // under Logs.
                string oldLog = Write(Path.Combine(logs, "202001"), "a.log", 40);
                string newLog = Write(Path.Combine(logs, "now"), "b.LOG", 1);
                string oldTxt = Write(logs, "c.txt", 40);
                var helper = new FileHelper();

                List<FileConfig> found = helper.ReadFile(logs, ".log");
                // Finding b.LOG for ".log", and a.log one level down, shows the scan is
                // case-insensitive and recursive. The paths are sorted because scan order is not
                // fixed.
                Assert.Equal(new[] { oldLog, newLog }, found.Select(f => f.Path).OrderBy(p => p));

                // The 30-days choice of a Config.xml item, as the window's FileModel applies it.
                Type modelType = typeof(FileHelper).Assembly.GetType("JSON.GTA.ClearSpace.ClearSpaceViewModel+FileModel");
                // FileModel is nested in the view model and not public, so it is created and
                // driven through reflection.
                object model = Activator.CreateInstance(modelType);
                modelType.GetProperty("FileList").SetValue(model, found);
                modelType.GetProperty("SelectItem").SetValue(model, 30);
                var chosen = (List<FileConfig>)modelType.GetMethod("GetFileList").Invoke(model, null);
                // With 30 chosen, the 40-day-old file is kept and the 1-day-old one is dropped.
                Assert.Equal(new[] { oldLog }, chosen.Select(f => f.Path));

                helper.ClearFiles(chosen.Select(f => f.Path).ToArray());

                // The 202001 folder held only a.log, so it is removed; "now" and Logs still hold
                // files and stay.
                Assert.False(Directory.Exists(Path.GetDirectoryName(oldLog)));
                Assert.True(File.Exists(newLog));
                Assert.True(File.Exists(oldTxt));
            }
            finally
            {
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
