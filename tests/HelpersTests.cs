/*
 * xUnit tests that lay out files under a per-instance temp root, run the copy through Main or
 * Helpers.CopyDelivery, then check file contents and the printed or returned text.
 */
using System;
using System.IO;
using Xunit;

namespace TreeFolder
{
	public class HelpersTests
	{
		/// <summary>
		/// A fresh GUID folder for each test instance keeps tests from sharing files.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		private string Put(string name, string text)
		{
			var path = Path.Combine(root, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void MainCopiesBuiltFilesIntoPlatformFoldersOnly()
		{
			Put("src/bin/App.dll", "new");
			Put("src/x64/Lib.dll", "new");
			Put("src/x86/lib.dll", "x86");
			Put("src/Only.txt", "new");
			// Hits sit under a folder named exactly x64 at any depth, and names match
			// case-insensitively, so app.dll receives App.dll.
			var hits = new[] { Put("d1/x64/app.dll", "old"), Put("d2/pkg/x64/Lib.dll", "old") };
			var misses = new[] { Put("d1/x86/App.dll", "old"), Put("d2/x64old/Lib.dll", "old") };
			var output = new StringWriter();
			Console.SetOut(output);
			Assert.Equal(0, Program.Main(new[] { root + "/src", "x64", root + "/d1", root + "/d2" }));
			// The source file with no match in any delivery folder is expected back in lower case.
			Assert.Equal("only.txt", output.ToString().Trim());
			Assert.All(hits, f => Assert.Equal("new", File.ReadAllText(f)));
			Assert.All(misses, f => Assert.Equal("old", File.ReadAllText(f)));
		}

		[Fact]
		public void EveryFileCopiedGivesNoNewFile()
		{
			Put("src/a.dll", "new");
			Put("d/x86/a.dll", "old");
			Assert.Equal("No new file", Helpers.CopyDelivery(root + "/src", new[] { root + "/d" }, "x86"));
		}

		[Fact]
		public void ErrorsReturnTheirMessage()
		{
			Assert.Contains(root + "/missing", Helpers.CopyDelivery(root + "/missing", new[] { root + "/d" }, "x64"));
		}
	}
}
