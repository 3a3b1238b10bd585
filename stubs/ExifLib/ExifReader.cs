// REPLACEMENT: not ExifLib. A small stand-in for the part of ExifLib that RenamePicture calls,
// handing the reading on to the NuGet package MetadataExtractor.
using System;
using System.Collections.Generic;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace ExifLib
{
    public enum ExifTags
    {
        DateTimeOriginal,
        Model
    }

    public class ExifReader : IDisposable
    {
        private readonly IReadOnlyList<Directory> directories;

        public ExifReader(string file)
        {
            directories = ImageMetadataReader.ReadMetadata(file);
        }

        /// <summary>
        /// Reads a tag as a DateTime or a string
        /// </summary>
        /// <returns>false when the file doesn't hold the tag</returns>
        public bool GetTagValue<T>(ExifTags tag, out T value)
        {
            value = default(T);
            object found = null;
            if (tag == ExifTags.DateTimeOriginal)
            {
                var directory = directories.OfType<ExifSubIfdDirectory>().FirstOrDefault();
                if (directory != null && directory.TryGetDateTime(ExifDirectoryBase.TagDateTimeOriginal, out DateTime date))
                    found = date;
            }
            else
                found = directories.OfType<ExifIfd0Directory>().FirstOrDefault()?.GetString(ExifDirectoryBase.TagModel);
            if (found == null)
                return false;
            value = (T)Convert.ChangeType(found, typeof(T));
            return true;
        }

        public void Dispose() { }
    }
}
