using System.Configuration;

namespace RenamePicture.Properties
{
	internal sealed partial class Settings
	{
		/// <summary>
		/// Mono writes a value that still stands at its default as empty, and reads that back as
		/// an empty string (an empty DateFormatPattern matches every name). Assigning each value
		/// to itself first makes every value be written as it is.
		/// </summary>
		public override void Save()
		{
			foreach (SettingsPropertyValue value in PropertyValues)
				value.PropertyValue = value.PropertyValue;
			base.Save();
		}
	}
}
