using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TreeFolder
{
	internal class Helpers
	{
		public static string CopyDelivery(string sourceDir, string[] deliveryDirArr, string targetPlatform)
		{
			var result = string.Empty;
			// The platform name is wrapped in directory separators so only a whole path segment matches,
			// e.g. "x64" matches "\x64\" but not "\x64old\".
			targetPlatform = Path.DirectorySeparatorChar + targetPlatform.ToLower() + Path.DirectorySeparatorChar;
			try
			{
				var sourceFolder = new DirectoryInfo(sourceDir);
				var builtFiles = sourceFolder.GetFiles("*.*", SearchOption.AllDirectories);
				var builtPathByName = new Dictionary<string, string>();
				var copyCountByName = new Dictionary<string, int>();
				foreach (var f in builtFiles)
				{
					// Keys are lower-cased file names; of two built files with the same name in
					// different subfolders, the one under the platform folder is kept, else the first.
					if (!builtPathByName.ContainsKey(f.Name.ToLower()) || f.FullName.ToLower().Contains(targetPlatform))
						builtPathByName[f.Name.ToLower()] = f.FullName;
					copyCountByName[f.Name.ToLower()] = 0;
				}

				foreach (string deliveryDir in deliveryDirArr)
				{
					var deliveryFolder = new DirectoryInfo(deliveryDir);
					var deliveryFiles = deliveryFolder.GetFiles("*.*", SearchOption.AllDirectories);
					foreach (var f in deliveryFiles)
					{
						if (builtPathByName.ContainsKey(f.Name.ToLower()) && f.FullName.ToLower().Contains(targetPlatform))
						{
							// Existing delivery files are overwritten; a built file may be copied
							// to several places.
							File.Copy(builtPathByName[f.Name.ToLower()], f.FullName, true);
							copyCountByName[f.Name.ToLower()] += 1;
						}
					}
				}
				var sb = new StringBuilder();
				foreach (var copyCount in copyCountByName)
				{
					if (copyCount.Value == 0)
						sb.Append(copyCount.Key).Append(System.Environment.NewLine);
				}
				result = sb.ToString();
			}
			catch (System.Exception e)
			{
				// Any failure replaces the list of uncopied files with the error message.
				result = e.Message;
			}
			if (string.IsNullOrEmpty(result))
				result = "No new file";
			return result;
		}
	}
}
