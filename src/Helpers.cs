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
				var filer = new DirectoryInfo(sourceDir);
				var allFilers = filer.GetFiles("*.*", SearchOption.AllDirectories);
				var sfPathDic = new Dictionary<string, string>();
				var sffcountDic = new Dictionary<string, int>();
				foreach (var f in allFilers)
				{
					// Keys are lower-cased file names; of two built files with the same name in
					// different subfolders, the one under the platform folder is kept, else the first.
					if (!sfPathDic.ContainsKey(f.Name.ToLower()) || f.FullName.ToLower().Contains(targetPlatform))
						sfPathDic[f.Name.ToLower()] = f.FullName;
					sffcountDic[f.Name.ToLower()] = 0;
				}

				foreach (string deliveryDir in deliveryDirArr)
				{
					var filer1 = new DirectoryInfo(deliveryDir);
					var allFiler1 = filer1.GetFiles("*.*", SearchOption.AllDirectories);
					foreach (var f in allFiler1)
					{
						if (sfPathDic.ContainsKey(f.Name.ToLower()) && f.FullName.ToLower().Contains(targetPlatform))
						{
							// Existing delivery files are overwritten; a built file may be copied
							// to several places.
							File.Copy(sfPathDic[f.Name.ToLower()], f.FullName, true);
							sffcountDic[f.Name.ToLower()] += 1;
						}
					}
				}
				var sb = new StringBuilder();
				foreach (var sffcount in sffcountDic)
				{
					if (sffcount.Value == 0)
						sb.Append(sffcount.Key).Append(System.Environment.NewLine);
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
