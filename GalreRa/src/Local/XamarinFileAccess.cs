/*
 * Reads and writes whole text files in the application's user isolated storage, under the FenmeTix
 * directory. Reading catches every exception and returns an empty string, so callers cannot tell a
 * missing file from an empty one. Writing lets exceptions propagate and replaces any existing file
 * of that name.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;

namespace GalreRa.Local
{
	public class XamarinFileAccess
	{
		public static string ReadStringFromFile(string filename)
		{
			try 
			{
				using (var isolatedStorage = IsolatedStorageFile.GetUserStoreForApplication())
                using (var stream = new IsolatedStorageFileStream(Path.Combine("FenmeTix", filename),
                                                                  FileMode.Open, isolatedStorage))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        return reader.ReadToEnd();
                    }
                }
			}
			catch (Exception ex) {
				// Any failure, including a missing file on first run, is only logged.
				Console.WriteLine ("Could not read settings file from Xamarin IsolatedStorage. " + ex.Message);
			}
			
			return string.Empty;
		}
		
		public static void WriteStringToFile(string data, string filename)
		{
            var isolatedStorage = IsolatedStorageFile.GetUserStoreForApplication();

            var appDirectory = "FenmeTix";
            // The directory must exist before a file inside it can be created.
            if (!isolatedStorage.DirectoryExists(appDirectory))
            {
                isolatedStorage.CreateDirectory(appDirectory);
            }

            var relativeFilename = Path.Combine(appDirectory, filename);
            // FileMode.Create truncates an existing file, so the new data fully replaces the old.
            using (var stream = new IsolatedStorageFileStream(relativeFilename, FileMode.Create, isolatedStorage))
            {
                using (var writer = new StreamWriter(stream))
                {
                    writer.Write(data);
                    writer.Flush();
                }
            }
            isolatedStorage.Close();
		}
	}
}
