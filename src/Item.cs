/*
 * Plain mutable record of project fields, with no behaviour or validation.
 */
using System.Collections.Generic;

namespace TreeFolder
{
	public class Item
	{
		public string folder;

		public string projectFile;

		public int weight;

		public string depends;

		public string outputDir;

		public string assembly;

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public IList<string> assemblyRef;

		public string projectFilePath;
	}
}
