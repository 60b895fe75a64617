/*
 * Loads an assembly from a file path and returns the named type it contains.
 */
using System;
using System.Reflection;

namespace DemandCalculator.Helpers
{
	public class GeneralHelper
	{
		public static Type GetAssemblyType(string assemblyName, string className)
		{
			return Assembly.LoadFile(assemblyName).GetType(className);
		}
	}
}
