/*
 * Prints usage and returns 1 below three arguments; otherwise prints CopyDelivery's result,
 * passing the platform (args[1]) last.
 */
using System;

namespace TreeFolder
{
	internal class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.WriteLine("Usage: TreeFolder <sourceDir> <targetPlatform> <deliveryDir>...");
				return 1;
			}
			Console.WriteLine(Helpers.CopyDelivery(args[0], args[2..], args[1]));
			return 0;
		}
	}
}
