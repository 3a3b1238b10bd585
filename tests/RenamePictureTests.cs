/*
 * Runs the RenamePicture main window against pictures in a temporary folder. Each test writes tiny
 * bitmaps, stamps EXIF date and model with the external exiftool program, clicks Rename through
 * the form and checks the resulting file names and any failures shown in the results dialog. The
 * constructor resets the shared Settings.Default that the form reads, so each test starts from the
 * same options pointed at its own folder. Apart from the test that hides exiftool, these tests
 * need exiftool reachable on PATH.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenamePicture;
using RenamePicture.Properties;
using Xunit;
using static Tests.FormsTests;

namespace Tests
{
    public class RenamePictureTests : TempDir
    {
        /// <summary>
        /// Settings.Default is one shared object that earlier tests and the form itself change, so
        /// every option the form reads is reset here.
        /// </summary>
        public RenamePictureTests()
        {
            Settings.Default.MustUpgrade = false;
            Settings.Default.LastPath = dir;
            Settings.Default.JpgOnly = false;
            Settings.Default.Recursive = false;
            Settings.Default.ReportErrors = false;
            Settings.Default.Extension = "unchanged";
            Settings.Default.ExtensionList = new StringCollection();
            // A fresh collection filled from the defaults lets a test edit ExtensionList without
            // touching DefaultExtensionList.
            Settings.Default.ExtensionList.AddRange(Settings.Default.DefaultExtensionList.Cast<string>().ToArray());
        }

        /// <summary>Writes a picture, dated with exiftool when a date is given</summary>
        private void Picture(string name, string date = null, string model = null)
        {
            // Writes a blank 8x8 image, in PNG when the name ends in .png and in JPEG otherwise.
            using (var bitmap = new Bitmap(8, 8))
                bitmap.Save(PathOf(name), name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            if (date == null)
                return;
            // -overwrite_original stops exiftool from leaving a backup beside the picture, which
            // would otherwise show up in Files().
            string args = $"-q -overwrite_original -DateTimeOriginal=\"{date}\"" + (model == null ? "" : $" -Model=\"{model}\"");
            // UseShellExecute false runs exiftool straight from PATH. The wait ensures the file is
            // dated before the form scans the folder.
            using (var exiftool = Process.Start(new ProcessStartInfo("exiftool", $"{args} \"{PathOf(name)}\"") { UseShellExecute = false }))
                exiftool.WaitForExit();
        }

        /// <summary>
        /// Ordinal sorting gives a fixed order for the assertions: digits and uppercase come before
        /// lowercase, so "20190708-091011-Pixel.png" precedes "nodate.jpg".
        /// </summary>
        private string[] Files() => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();

        /// <summary>Opens the main window, uses it, and closes it as its Close button does</summary>
        private static void WithForm(Action<MainForm> use)
        {
            var form = new MainForm();
            // Show raises the form's Load, so its startup work has run before the test uses it.
            // Close is in finally so the form goes away even when an assertion inside fails.
            form.Show();
            try
            {
                use(form);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>Clicks Rename; returns the failures listed in the results dialog, or null when none opened</summary>
        private static string Rename(MainForm form)
        {
            string errors = null;
            // The click does not return until renaming is done. The timer's ticks during that time
            // look for a RenameResults window, copy its errors text and close it so the click can
            // finish. If none ever opens, errors stays null.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var results = Application.OpenForms.OfType<RenameResults>().FirstOrDefault();
                    if (results == null)
                        return;
                    errors = Find<TextBox>(results, "errors").Text;
                    results.Close();
                };
                timer.Start();
                Find<Button>(form, "ok").PerformClick();
            }
            return errors;
        }

        [Fact]
        public void RenamesJpgsAfterTheirExifDate()
        {
            // a.jpg and b.jpg share a timestamp, so the second one renamed gets the _1 suffix.
            // norename--d.jpg is left as named, and 20000101-000000.jpg is skipped because it
            // already looks like a date name, even though its EXIF date differs.
            Picture("a.jpg", "2021:03:04 05:06:07");
            Picture("b.jpg", "2021:03:04 05:06:07");
            Picture("c.jpg", "2019:12:31 23:59:58");
            Picture("norename--d.jpg", "2018:01:01 00:00:00");
            Picture("20000101-000000.jpg", "2018:01:01 00:00:00");
            WithForm(form => Assert.Null(Rename(form)));
            Assert.Equal(new[] { "20000101-000000.jpg", "20191231-235958.jpg", "20210304-050607.jpg", "20210304-050607_1.jpg", "norename--d.jpg" }, Files());
        }

        [Fact]
        public void UnskippedDateNamesAreRenamedAndAFileKeepsItsNumberedName()
        {
            Picture("20000101-000000.jpg", "2018:01:01 00:00:00");
            Picture("20210304-050607_1.jpg", "2021:03:04 05:06:07");
            Picture("20210304-050607.jpg", "2021:03:04 05:06:07");
            WithForm(form =>
            {
                // With skipFormatted off, the 2000 name is corrected to its 2018 EXIF date. The
                // two 2021 files keep their names and no _2 appears.
                Find<CheckBox>(form, "skipFormatted").Checked = false;
                Assert.Null(Rename(form));
            });
            Assert.Equal(new[] { "20180101-000000.jpg", "20210304-050607.jpg", "20210304-050607_1.jpg" }, Files());
        }

        [Fact]
        public void OptionsReachTheNewName()
        {
            Picture("a.jpg", "2021:01:31 10:00:00", "EOS 5D");
            WithForm(form =>
            {
                // The offsets turn 2021-01-31 10:00:00 into 2021-03-01 09:59:55 in the expected
                // name. Spaces in the model and suffix become underscores, and "uppercase" gives
                // .JPG.
                Find<NumericUpDown>(form, "month").Value = 1;
                Find<NumericUpDown>(form, "day").Value = 1;
                Find<NumericUpDown>(form, "second").Value = -5;
                Find<CheckBox>(form, "appendModel").Checked = true;
                Find<TextBox>(form, "suffix").Text = "my trip";
                Find<ComboBox>(form, "extensionCombo").SelectedItem = "uppercase";
                Assert.Equal("20210301-095955-EOS_5D-my_trip.JPG", Find<TextBox>(form, "newName").Text);
                Assert.Null(Rename(form));
            });
            Assert.Equal(new[] { "20210301-095955-EOS_5D-my_trip.JPG" }, Files());
        }

        [Fact]
        public void ListedFilesGoThroughExiftoolAndFailuresAreListed()
        {
            // The .png goes through exiftool. nodate.jpg lacks a date, and nomodel.jpg lacks the
            // model that appendModel requires, so both fail and keep their names. notes.txt is not
            // a listed extension and is passed over without an error line.
            Picture("a.png", "2019:07:08 09:10:11", "Pixel");
            Picture("nodate.jpg");
            Picture("nomodel.jpg", "2020:01:01 00:00:00");
            File.WriteAllText(PathOf("notes.txt"), "not a picture");
            string errors = null;
            WithForm(form =>
            {
                Find<CheckBox>(form, "appendModel").Checked = true;
                errors = Rename(form);
            });
            Assert.Equal(new[] { "20190708-091011-Pixel.png", "nodate.jpg", "nomodel.jpg", "notes.txt" }, Files());
            Assert.Contains("nodate.jpg': No creation date in", errors);
            Assert.Contains("nomodel.jpg': No model info in", errors);
            Assert.DoesNotContain("notes.txt", errors);
        }

        [Fact]
        public void JpgOnlyAndTheExtensionListLeaveOtherFiles()
        {
            Picture("a.png", "2019:07:08 09:10:11");
            Picture("b.jpg", "2020:02:02 02:02:02");
            WithForm(form =>
            {
                // jpgOnly leaves a.png untouched while b.jpg is renamed.
                Find<CheckBox>(form, "jpgOnly").Checked = true;
                Assert.Null(Rename(form));
            });
            Assert.Equal(new[] { "20200202-020202.jpg", "a.png" }, Files());

            using (var selector = new ExtensionSelector())
            {
                var list = Find<CheckedListBox>(selector, "extensions");
                Assert.Equal(Settings.Default.DefaultExtensionList.Count, list.Items.Count);
                // Only ".JPG" stays checked, and clicking ok stores that choice in
                // Settings.Default.ExtensionList.
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, (string)list.Items[i] == ".JPG");
                selector.Show();
                Find<Button>(selector, "ok").PerformClick();
            }
            Assert.Equal(new[] { ".JPG" }, Settings.Default.ExtensionList.Cast<string>());
            Settings.Default.JpgOnly = false;
            // With JpgOnly off, a.png is still left alone because .png is no longer listed. b's
            // name already has the date form.
            WithForm(form => Assert.Null(Rename(form)));
            Assert.Equal(new[] { "20200202-020202.jpg", "a.png" }, Files());
        }

        [Fact]
        public void PreviewShowsTheFirstFileThatCanBeRenamed()
        {
            Picture("norename--a.jpg", "2018:01:01 00:00:00");
            Picture("b.jpg");
            WithForm(form =>
            {
                // The renamable file is excluded by its prefix and b.jpg has no date, so the
                // preview has nothing to show.
                Assert.Equal("-- NONE AVAILABLE --", Find<TextBox>(form, "oldName").Text);
                Picture("c.png", "2019:07:08 09:10:11");
                // c.png is written after the form opened. Toggling recursive makes the form scan
                // the folder again, which brings it into the preview.
                Find<CheckBox>(form, "recursive").Checked = true;
                Assert.Equal("c.png", Find<TextBox>(form, "oldName").Text);
                Assert.Equal("2019.07.08 09:10:11", Find<TextBox>(form, "exifData").Text);
                Assert.Equal("20190708-091011.png", Find<TextBox>(form, "newName").Text);
                // A two-hour offset moves 09:10:11 to 11:10:11 in the preview. Resetting clears
                // the offset and restores the plain name.
                Find<NumericUpDown>(form, "hour").Value = 2;
                Assert.Equal("20190708-111011.png", Find<TextBox>(form, "newName").Text);
                Find<Button>(form, "resetTimeDif").PerformClick();
                Assert.Equal(0, Find<NumericUpDown>(form, "hour").Value);
                Assert.Equal("20190708-091011.png", Find<TextBox>(form, "newName").Text);
            });
        }

        [Fact]
        public void CloseSavesTheFolderAndStopsExiftool()
        {
            var form = new MainForm();
            form.Show();
            // Reads the private exif field by reflection to check that showing the form started
            // exiftool.
            var exiftool = (ExifToolWrapper)typeof(MainForm).GetField("exif", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal(ExifToolWrapper.Statuses.Started, exiftool.Status);
            Settings.Default.LastPath = "";
            Find<CheckBox>(form, "recursive").Checked = true;
            // Cancel closes the form itself, so WithForm is not used. The check afterwards shows
            // that closing wrote back the folder and the recursive choice and stopped exiftool.
            Find<Button>(form, "cancel").PerformClick();
            Assert.Equal(dir, Settings.Default.LastPath);
            Assert.True(Settings.Default.Recursive);
            Assert.Equal(ExifToolWrapper.Statuses.NotStarted, exiftool.Status);
        }

        [Fact]
        public void WithoutExiftoolOnlyJpgsAreHandled()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            string errors = null;
            // PATH now holds only the temporary folder, which has no exiftool, so the form cannot
            // start it. It forces jpgOnly on, disables the box and raises an alert. PATH is
            // restored in finally.
            Environment.SetEnvironmentVariable("PATH", dir);
            try
            {
                WithForm(form =>
                {
                    Assert.True(Find<CheckBox>(form, "jpgOnly").Checked);
                    Assert.False(Find<CheckBox>(form, "jpgOnly").Enabled);
                    Assert.Equal("Can not start non-jpg file processor", CyvaRia.Alerts.LastMessage);
                    // A picture without a date needs no exiftool, and it still fails on rename
                    // with the missing-date message.
                    Picture("nodate.jpg");
                    Find<CheckBox>(form, "recursive").Checked = true;
                    Assert.Equal("-- NONE AVAILABLE --", Find<TextBox>(form, "oldName").Text);
                    errors = Rename(form);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Equal(new[] { "nodate.jpg" }, Files());
            Assert.Contains("nodate.jpg': No creation date in", errors);
            // The path names a file that does not exist, and Start leaves the status NotStarted
            // instead of throwing.
            var broken = new ExifToolWrapper(PathOf("exiftool"));
            broken.Start();
            Assert.Equal(ExifToolWrapper.Statuses.NotStarted, broken.Status);
        }

        [Fact]
        public void ExifToolWrapperReadsTagsByDescription()
        {
            Picture("a.png", "2019:07:08 09:10:11", "Pixel 7");
            using (var exiftool = new ExifToolWrapper(null))
            {
                exiftool.Start();
                // Tags are keyed by exiftool's descriptive names, the ones stored in settings, and
                // the date comes back with dots. A second fetch on the same started wrapper also
                // succeeds.
                var tags = exiftool.FetchExifFrom(PathOf("a.png"));
                Assert.Equal("2019.07.08 09:10:11", tags[Settings.Default.ExiftoolDateName]);
                Assert.Equal("Pixel 7", tags[Settings.Default.ExiftoolModelName]);
                Assert.Equal("a.png", exiftool.FetchExifFrom(PathOf("a.png"))["File Name"]);
            }
        }
    }
}
