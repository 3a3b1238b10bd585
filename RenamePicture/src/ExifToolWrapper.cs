using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using CyvaRia;

namespace RenamePicture
{
	/// <summary>
	/// Drives one exiftool process in its -stay_open mode: each file is a command written to its
	/// standard input, and its answer ends with "{ready}".
	/// </summary>
	public class ExifToolWrapper : IDisposable
	{
		public enum Statuses
		{
			NotStarted,
			Starting,
			Started
		}

		const string Ready = "{ready}";
		readonly string exePath;
		readonly object sync = new object();
		Process process;
		StreamWriter input;

		public Statuses Status { get; private set; } = Statuses.NotStarted;

		/// <param name="path">exiftool's path; null looks for it in the program's folder, then in the PATH</param>
		public ExifToolWrapper(string path)
		{
			exePath = path ?? new[] { Misc.ExeDirectory }
				.Concat((Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
				.SelectMany(dir => new[] { "exiftool", "exiftool.exe" }, Path.Combine)
				.FirstOrDefault(File.Exists);
			if (exePath == null)
				throw new FileNotFoundException("exiftool not found");
		}

		/// <summary>
		/// Starts exiftool and waits for its first answer. Ends at Started when it answers, else
		/// back at NotStarted.
		/// </summary>
		public void Start()
		{
			lock (sync)
			{
				if (Status == Statuses.Started)
					return;
				Status = Statuses.Starting;
				try
				{
					process = Process.Start(new ProcessStartInfo(exePath, "-stay_open True -@ -")
					{
						UseShellExecute = false,
						CreateNoWindow = true,
						RedirectStandardInput = true,
						RedirectStandardOutput = true,
						RedirectStandardError = true,
						StandardOutputEncoding = Encoding.UTF8
					});
					process.ErrorDataReceived += (sender, e) => { };
					process.BeginErrorReadLine();
					input = new StreamWriter(process.StandardInput.BaseStream, new UTF8Encoding(false)) { NewLine = "\n" };
					if (Execute("-ver").Count == 0)
						throw new InvalidOperationException("exiftool did not answer");
					Status = Statuses.Started;
				}
				catch (Exception ex)
				{
					Alerts.Debug(ex);
					Stop();
					Status = Statuses.NotStarted;
				}
			}
		}

		/// <summary>
		/// Runs one exiftool command and returns the lines of its answer
		/// </summary>
		List<string> Execute(params string[] args)
		{
			foreach (var arg in args)
				input.WriteLine(arg);
			input.WriteLine("-execute");
			input.Flush();
			var lines = new List<string>();
			string line;
			while ((line = process.StandardOutput.ReadLine()) != null && line != Ready)
				lines.Add(line);
			if (line == null)
				throw new IOException("exiftool stopped");
			return lines;
		}

		/// <summary>
		/// The file's tags, keyed by exiftool's tag descriptions, dates as yyyy.MM.dd HH:mm:ss
		/// </summary>
		public Dictionary<string, string> FetchExifFrom(string file)
		{
			var tags = new Dictionary<string, string>();
			lock (sync)
			{
				if (Status != Statuses.Started)
					throw new InvalidOperationException("exiftool is not started");
				foreach (var line in Execute("-charset", "filename=utf8", "-d", "%Y.%m.%d %H:%M:%S", file))
				{
					int colon = line.IndexOf(':');
					if (colon > 0)
						tags[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
				}
			}
			return tags;
		}

		void Stop()
		{
			if (process == null)
				return;
			try
			{
				if (!process.HasExited)
				{
					input.WriteLine("-stay_open");
					input.WriteLine("False");
					input.Flush();
					if (!process.WaitForExit(5000))
						process.Kill();
				}
			}
			catch (Exception ex)
			{
				Alerts.Debug(ex);
			}
			process.Dispose();
			process = null;
		}

		/// <summary>
		/// Stops exiftool
		/// </summary>
		public void Dispose()
		{
			lock (sync)
			{
				Stop();
				Status = Statuses.NotStarted;
			}
		}
	}
}
