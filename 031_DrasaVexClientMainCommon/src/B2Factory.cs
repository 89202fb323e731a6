/*
 * Lazily creates and caches an IPfrEngine by instantiating a class by assembly and type name at
 * run time. The PfrEngine getter passes its static field by reference, so the first call creates
 * the instance and stores it, and later calls return the stored one.
 */
using System;
using DrasaVex.Client.Interface.Pfr;

namespace DrasaVex.Client.Main.Common
{
	public static class B2Factory
	{
		private static IPfrEngine fPfrEngine;

		public static IPfrEngine PfrEngine
		{
			get { return CachedCreateInstanceDynamically(ref fPfrEngine, "DrasaVex.Client.Main.Pfr", "DrasaVex.Client.Main.Pfr.PfrEngine"); }
		}

		private static T CreateInstanceDynamically<T>(string aAssemblyName, string aClassName) where T : class
		{
			System.Runtime.Remoting.ObjectHandle xHandle = Activator.CreateInstance(aAssemblyName, aClassName);
			T xRes = xHandle.Unwrap() as T;
			// Thrown when the created object does not implement T.
			if (xRes == null)
				throw new InvalidOperationException("Не удается получить интерфейс доступа к " + aClassName + ".");
			return xRes;
		}

		private static T CachedCreateInstanceDynamically<T>(ref T rCached, string aAssemblyName, string aClassName) where T : class
		{
			if (rCached == null)
			{
				rCached = CreateInstanceDynamically<T>(aAssemblyName, aClassName);
			}
			return rCached;
		}
	}
}
