/*
 * A WinForms dialog that renames photos in a folder after the date they were taken, read from EXIF
 * data, optionally shifted by a time correction and followed by the camera model, a custom suffix
 * and a re-cased extension. Dates come from ExifReader for JPGs and from the exiftool wrapper for
 * other extensions or when ExifReader finds no date. PathCheck previews the first file that can be
 * renamed and runs again whenever an option changes. ok_Click runs the batch: it filters files,
 * builds each new name with GenerateNewName, adds a numeric counter on name clashes, and moves the
 * file. Options are loaded from user settings in the constructor and saved on close.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CyvaRia;
using ExifLib;

namespace RenamePicture
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Null once the exiftool process has failed to start or been disabled; the code then
		/// searches only "*.jpg" files.
		/// </summary>
		ExifToolWrapper exif;
		/// <summary>
		/// Matches an optional "_digits" counter plus the extension at the end of a name, so each
		/// replacement swaps the previous counter rather than stacking another one.
		/// </summary>
		readonly Regex rename = new Regex(@"(?:_\d+)?(\.\w+)$");
		readonly Regex dateFormat = new Regex(Properties.Settings.Default.DateFormatPattern);
		readonly Font origFont;
		readonly Font markingFont;
		readonly CultureInfo provider = CultureInfo.InvariantCulture;
		/// <summary>
		/// Set while the constructor assigns control values, because those assignments raise change
		/// events that would otherwise run PathCheck before the fonts exist.
		/// </summary>
		readonly bool inConstructor;

		public MainForm()
		{
			InitializeComponent();

			inConstructor = true;
			try
			{
				exif = new ExifToolWrapper(null);
				// Starts exiftool in the background so the form can open without waiting;
				// ExiftoolChecker later waits until it is ready.
				Task.Factory.StartNew(() => exif.Start());
			}
			catch (Exception ex)
			{
				Alerts.Debug(ex);
				ExiftoolDisabler();
			}
			if (Properties.Settings.Default.MustUpgrade)
			{
				Properties.Settings.Default.Upgrade();
				Properties.Settings.Default.MustUpgrade = false;
				Properties.Settings.Default.Save();
			}
			if (string.IsNullOrEmpty(Properties.Settings.Default.LastPath))
				Properties.Settings.Default.LastPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			path.Text = Properties.Settings.Default.LastPath;
			reportErrors.Checked = Properties.Settings.Default.ReportErrors;
			recursive.Checked = Properties.Settings.Default.Recursive;
			// When ExiftoolDisabler has already forced JPG-only mode, the saved preference is
			// ignored.
			if (jpgOnly.Enabled)
				jpgOnly.Checked = Properties.Settings.Default.JpgOnly;
			setCreationDate.Checked = Properties.Settings.Default.SetFileCreationDate;
			extensionCombo.SelectedItem = Properties.Settings.Default.Extension;
			extensionList.Enabled = !jpgOnly.Checked;
			origFont = oldName.Font;
			markingFont = new Font(origFont, FontStyle.Italic);
			inConstructor = false;
		}

		private void browse_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(path.Text) && Directory.Exists(path.Text))
				folderBrowser.SelectedPath = path.Text;
			if (folderBrowser.ShowDialog() == DialogResult.OK)
			{
				path.Text = folderBrowser.SelectedPath;
				PathCheck();
			}
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Reads DateTimeOriginal, and Model only when requested, through ExifReader. Returns false
		/// instead of throwing when the tag is missing or the file cannot be read, so the caller
		/// can fall back to exiftool.
		/// </summary>
		bool FastExtract(string file, out DateTime datePictureTaken, out string model)
		{
			model = "";
			try
			{
				using (ExifReader reader = new ExifReader(file)) 
				{
					if (!reader.GetTagValue(ExifTags.DateTimeOriginal, out datePictureTaken))
						return false;
					if (appendModel.Checked)
						reader.GetTagValue(ExifTags.Model, out model);
				}
				return true;
			}
			catch
			{
				datePictureTaken = DateTime.MinValue;
				return false;
			}
		}
		
		/// <summary>
		/// Reads the date through exiftool using the key and parse format from settings, parsed
		/// with the invariant culture. Throws when the date is missing or does not match the
		/// format. A missing model just leaves it empty.
		/// </summary>
		void SlowExtract(string file, out DateTime datePictureTaken, out string model)
		{
			model = "";
			var exifMeta = exif.FetchExifFrom(file);
			if (!exifMeta.ContainsKey(Properties.Settings.Default.ExiftoolDateName)
				|| !DateTime.TryParseExact(exifMeta[Properties.Settings.Default.ExiftoolDateName], Properties.Settings.Default.ExiftoolDateFormat, provider, DateTimeStyles.None, out datePictureTaken))
				throw new Exception("No creation date in " + file);
			if (appendModel.Checked && exifMeta.ContainsKey(Properties.Settings.Default.ExiftoolModelName))
				model = exifMeta[Properties.Settings.Default.ExiftoolModelName];
		}
		
		private void ok_Click(object sender, EventArgs e)
		{
			if (path.Text.Length == 0 || !Directory.Exists(path.Text))
			{
				Alerts.Error("Must specify an existing folder");
				return;
			}
			if (!jpgOnly.Checked && !ExiftoolChecker())
				return;
			bool stopIt = false;
			Wait wait = new Wait() { CanBeCancelled = true, Auto = false };
			wait.CancelRequestEvent += () => stopIt = true;
			try
			{
				// Every file is listed before the loop starts, so the files renamed during the
				// loop are not picked up again.
				var filenames = Directory.GetFiles(path.Text, jpgOnly.Checked || exif == null ? "*.jpg" : "*.*", recursive.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				if (filenames.Length == 0)
				{
					Alerts.Warning("No files found");
					return;
				}
				wait.Max = filenames.Length;
				wait.Start();
				int ok = 0;
				int bad = 0;
				int all = 0;
				StringBuilder errorLog = new StringBuilder();

				foreach (var file in filenames)
				{
					if (stopIt)
						break;
					if (!jpgOnly.Checked)
					{
						var ext = System.IO.Path.GetExtension(file);
						// The extension, with its dot and upper-cased, must be in the
						// ExtensionList setting. Other files advance the progress bar but are not
						// counted in the totals.
						if (string.IsNullOrEmpty(ext) || !Properties.Settings.Default.ExtensionList.Contains(ext.ToUpper()))
						{
							wait.Step();
							continue;
						}
					}
					++all;
					string origFilename = System.IO.Path.GetFileName(file);
					// Because && binds tighter than ||, files starting with NoRenamePrefix are
					// skipped even when skipFormatted is unchecked.
					if (skipFormatted.Checked && dateFormat.IsMatch(origFilename) || origFilename.StartsWith(Properties.Settings.Default.NoRenamePrefix))
						wait.Step();
					else
					{
						try
						{
							DateTime datePictureTaken;
							string newFilename = GenerateNewName(file, out datePictureTaken);
							if (file != newFilename)
							{
								int multi = 1;
								bool alreadyDone = false;
								while (File.Exists(newFilename))
								{
									// Name clash: "name.jpg" becomes "name_1.jpg", then
									// "name_2.jpg", and so on. If a candidate equals the current
									// file, the file already has that name and is left alone.
									newFilename = rename.Replace(newFilename, "_" + (multi++) + "$1");
									if (file == newFilename)
									{
										alreadyDone = true;
										break;
									}
								}
								if (!alreadyDone)
								{
									File.Move(file, newFilename);
									++ok;
									Alerts.Log("'{0}' -> '{1}'", file, newFilename);
								}
							}
							if (setCreationDate.Checked)
							{
								// newFilename is the file's current path here whether or not it
								// was moved. The last write time is only ever moved forward to the
								// date taken.
								FileInfo fi = new FileInfo(newFilename);
								if (fi.CreationTime != datePictureTaken)
									fi.CreationTime = datePictureTaken;
								if (fi.LastWriteTime < datePictureTaken)
									fi.LastWriteTime = datePictureTaken;
							}
						}
						catch (Exception er)
						{
							++bad;
							if (reportErrors.Checked)
							{
								// Answering No sets stopIt, which ends the loop before the next
								// file.
								if (!Alerts.Ask("Can not alter '{0}': {1}{2}Continue renaming?", file, er.Message, Environment.NewLine))
									stopIt = true;
							}
							else
							{
								string errorExplanation = string.Format("'{0}': {1}", file, er.Message);
								errorLog.AppendLine(errorExplanation);
								Alerts.Log("ERROR " + errorExplanation);
							}
						}
						wait.Step();
					}
				}
				wait.Stop();
				if (all == 0)
					Alerts.Warning("No files found");
				else
				{
					// The skipped count is derived as all − renamed − errors, so it includes files
					// skipped by prefix or date format and files whose name was already correct.
					string totalResult = string.Format("{0}{1} file(s), {2} renamed, {3} skipped, {4} error(s)", stopIt ? "Cancelled - " : "", all, ok, all - ok - bad, bad);
					if (errorLog.Length == 0 || reportErrors.Checked)
						Alerts.Info(totalResult);
					else
					{
						RenameResults infoDialog = new RenameResults(totalResult, errorLog.ToString());
						infoDialog.ShowDialog();
						infoDialog.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				wait.Stop();
				Alerts.Error(ex);
			}
			PathCheck();
		}

		/// <summary>
		/// Builds the full target path: formatted date, then "-model", then "-suffix", then the
		/// extension. Spaces and invalid file-name characters become "_", so model "Canon EOS"
		/// gives "-Canon_EOS". Throws when the file has no extension, no date, or no model while
		/// appendModel is checked. Returns the corrected date through datePictureTaken.
		/// </summary>
		private string GenerateNewName(string file, out DateTime datePictureTaken)
		{
			string model;
			string extension = System.IO.Path.GetExtension(file);
			if (string.IsNullOrEmpty(extension))
				throw new InvalidOperationException("Unrecognized file extension");
			// ExifReader is used for ".jpg" files and whenever exiftool is unavailable. Exiftool
			// is tried only as a fallback, and only when it exists and JPG-only mode is off.
			if (jpgOnly.Checked || exif == null || extension.ToLower() == ".jpg")
			{
				if (!FastExtract(file, out datePictureTaken, out model))
				{
					Alerts.Debug("exiflib hadn't found datePictureTaken in " + file);
					if (!jpgOnly.Checked && exif != null)
						SlowExtract(file, out datePictureTaken, out model);
					else
						throw new Exception("No creation date in " + file);
				}
			}
			else
				SlowExtract(file, out datePictureTaken, out model);
			if (appendModel.Checked)
			{
				if (string.IsNullOrEmpty(model))
					throw new Exception("No model info in " + file);
				model = "-" + model.Replace(" ", "_");
				model = System.IO.Path.GetInvalidFileNameChars().Aggregate(model, (current, invalidFileNameChar) => current.Replace(invalidFileNameChar, '_'));
			}
			else
				model = "";
			string suffix = "";
			if (!string.IsNullOrEmpty(this.suffix.Text))
			{
				suffix = "-" + this.suffix.Text.Replace(" ", "_");
				suffix = System.IO.Path.GetInvalidFileNameChars().Aggregate(suffix, (current, invalidFileNameChar) => current.Replace(invalidFileNameChar, '_'));
			}
			// Offsets are applied from years down to seconds, each in range ±999. For example, +1
			// month on 31 Jan gives the last day of February, because AddMonths clamps the day to
			// the month's length.
			datePictureTaken = datePictureTaken.AddYears((int)year.Value).AddMonths((int)month.Value).AddDays((int)day.Value).AddHours((int)hour.Value).AddMinutes((int)minute.Value).AddSeconds((int)second.Value);
			if ((string) extensionCombo.SelectedItem == "lowercase")
				extension = extension.ToLower();
			else if ((string) extensionCombo.SelectedItem == "uppercase")
				extension = extension.ToUpper();
			// A null directory from GetDirectoryName is replaced by "", so Combine gets a string.
			return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file) ?? "", string.Format("{0}{1}{2}{3}", datePictureTaken.ToString(Properties.Settings.Default.OutputDateFormat), model, suffix, extension));
		}
		
		private void about_Click(object sender, EventArgs e)
		{
			CyvaRia.AboutBox box = new CyvaRia.AboutBox();
			box.ShowDialog();
			box.Dispose();
		}

		private void resetTimeDif_Click(object sender, EventArgs e)
		{
			year.Value = month.Value = day.Value = hour.Value = minute.Value = second.Value = 0;
		}

		private void path_Leave(object sender, EventArgs e)
		{
			// backupPathContent is recorded on Enter, so the preview is rebuilt only when the text
			// actually changed while the box had focus.
			if (path.Text != backupPathContent)
				PathCheck();
		}

		/// <summary>
		/// Fills the sample box from the first listed file that lacks the no-rename prefix and gets
		/// a name from GenerateNewName, hiding files that throw. The skipFormatted option is not
		/// applied here. When no file qualifies, an italic placeholder is shown instead.
		/// </summary>
		private void PathCheck()
		{
			if (inConstructor)
				return;
			oldName.Text = exifData.Text = newName.Text = "";
			oldName.Font = origFont;
			if (path.Text.Length == 0 || !Directory.Exists(path.Text))
				return;
			if (!jpgOnly.Checked && !ExiftoolChecker())
				return;
			try
			{
				foreach (var file in Directory.EnumerateFiles(path.Text, jpgOnly.Checked || exif == null ? "*.jpg" : "*.*", recursive.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
				{
					if (!jpgOnly.Checked)
					{
						var ext = System.IO.Path.GetExtension(file);
						if (string.IsNullOrEmpty(ext) || !Properties.Settings.Default.ExtensionList.Contains(ext.ToUpper()))
							continue;
					}
					if (!System.IO.Path.GetFileName(file).StartsWith(Properties.Settings.Default.NoRenamePrefix))
					{
						try
						{
							DateTime datePictureTaken;
							newName.Text = System.IO.Path.GetFileName(GenerateNewName(file, out datePictureTaken));
							exifData.Text = datePictureTaken.ToString(Properties.Settings.Default.PreviewDateFormat);
							oldName.Text = System.IO.Path.GetFileName(file);
							break;
						}
						catch
						{
							oldName.Text = exifData.Text = newName.Text = "";
						}
					}
				}
				if (oldName.Text == "")
				{
					oldName.Font = markingFont;
					oldName.Text = "-- NONE AVAILABLE --";
				}
			}
			catch (Exception exception)
			{
				Alerts.Error(exception);
			}
		}

		/// <summary>
		/// Shared handler for all six offset spinners, the appendModel checkbox and the suffix box.
		/// </summary>
		private void year_ValueChanged(object sender, EventArgs e)
		{
			PathCheck();
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Properties.Settings.Default.LastPath = path.Text;
			Properties.Settings.Default.ReportErrors = reportErrors.Checked;
			Properties.Settings.Default.Recursive = recursive.Checked;
			Properties.Settings.Default.JpgOnly = jpgOnly.Checked;
			Properties.Settings.Default.SetFileCreationDate = setCreationDate.Checked;
			Properties.Settings.Default.Extension = (string)extensionCombo.SelectedItem;
			Properties.Settings.Default.Save();
			if (exif != null)
				exif.Dispose();
			markingFont.Dispose(); 
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			PathCheck();
		}

		/// <summary>
		/// Switches permanently to JPG-only mode and releases the exiftool wrapper. Any error from
		/// its Dispose is ignored so that exif still ends up null.
		/// </summary>
		void ExiftoolDisabler()
		{
			Alerts.Error("Can not start non-jpg file processor");
			jpgOnly.Checked = true;
			jpgOnly.Enabled = false;
			if (exif != null)
			{
				try
				{
					exif.Dispose();
				}
				catch
				{
				}
				exif = null;				
			}
		}

		/// <summary>
		/// Returns true only when exiftool reports Started. It polls every 100 ms and gives up
		/// after about 101 polls (roughly 10 seconds) of Starting, then disables exiftool. A null
		/// wrapper exits the application.
		/// </summary>
		bool ExiftoolChecker()
		{
			if (exif == null)
			{
				Alerts.Error("There is an error in non-jpg file processor, please try again");
				Application.Exit();
				return false;
			}
			if (exif.Status == ExifToolWrapper.Statuses.NotStarted)
				exif.Start();
			int counter = 0;
			while (exif.Status == ExifToolWrapper.Statuses.Starting)
			{
				Thread.Sleep(100);
				if (counter++ >= 100)
				{
					ExiftoolDisabler();
					return false;
				}
			}
			return exif.Status == ExifToolWrapper.Statuses.Started;
		}

		private void recursive_CheckedChanged(object sender, EventArgs e)
		{
			PathCheck();
		}

		private void jpgOnly_CheckedChanged(object sender, EventArgs e)
		{
			PathCheck();
			extensionList.Enabled = !jpgOnly.Checked;
		}

		private string backupPathContent = "";

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
				components.Dispose();
			base.Dispose(disposing);
		}

		private void extensionCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			PathCheck();
		}

		private void extensionList_Click(object sender, EventArgs e)
		{
			ExtensionSelector extensionSelector = new ExtensionSelector();
			extensionSelector.ShowDialog();
			extensionSelector.Dispose();
			PathCheck();
		}

		private void path_Enter(object sender, EventArgs e)
		{
			backupPathContent = path.Text;
		}

	}
}
