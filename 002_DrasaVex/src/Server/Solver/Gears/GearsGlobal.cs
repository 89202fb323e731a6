using System;
using System.Threading;

namespace DrasaVex.Server.Solver.Gears
{
	internal static class GearsGlobal
	{
		static GearsGlobal()
		{
			// Seeding with the start time makes GlobalVersion differ between process runs even
			// when the counter restarts at zero.
			fBaseVersion = DateTime.Now.Ticks;
		}

		public static GearsPlane Plane
		{
			get 
			{
				GearsPlane storedPlane = fPlane;
				if (storedPlane != null) return storedPlane;

				GearsPlane ret = EnsurePlaneCreated();
				return ret;
			}
		}
		private static GearsPlane EnsurePlaneCreated()
		{
			GearsPlane ret = null;

			// Lockless optimization:
			ret = fPlane;
			if (ret != null) return ret;

			// We cannot use Interlocked.CompareExchange because it's just an atomic execution of compare&set operation, 
			// but it does not guaranty that the Plane instance won't be created twice before the set operation.
			// We also should take into account that in case when attempts are failed, we don't know why they failed,
			// because CompareExchange does not return any information about versions.

			GearsPlane plane = null;
			int attemptCount = 0;

			for (;;)
			{
				attemptCount++;
				// After two unsuccessful attempts this returns the last calculated plane without
				// publishing it, or null if none was calculated.
				if (attemptCount >= 3) return plane; // May be not created!

				// Lockless optimization:
				ret = fPlane;
				if (ret != null) return ret;

				int storedVersion = fVersion;
				plane = new GearsPlane();
				plane.Calculate();

				// Lockless optimization:
				ret = fPlane;
				if (ret != null) 
					break;

				int afterCalculationVersion = fVersion;
				// The calculation is published only if no invalidation or other publish bumped the
				// version while it ran.
				if (storedVersion >= afterCalculationVersion)
				{
					lock (fPlaneLock)
					{
						// Optimization:
						ret = fPlane;
						// If the version changed after the outer check, the plane is dropped and
						// the loop retries.
						if (ret == null)
						{
							// Late version check inside the lock:
							if (storedVersion < fVersion)
								continue;

							fPlane = plane;
							Interlocked.Increment(ref fVersion);
							ret = plane;
						}
					}
					break;
				}
			}
			return ret;
		}

		public static void InvalidatePlane()
		{
			lock (fPlaneLock)
			{
				fPlane = null;
				// Bumping the version under the lock makes any calculation already in progress
				// fail its version check and not be published.
				Interlocked.Increment(ref fVersion);
			}
		}

		public static Int32 Version
		{
			get { return fVersion; }
		}

		public static Int64 GlobalVersion
		{
			get
			{
				int ver = fVersion;
				// For example, base 1000 and counter 3 give 1003.
				Int64 ret = fBaseVersion + ver;
				return ret;
			}
		}

		private static Object fPlaneLock = new Object();

		private static volatile GearsPlane fPlane = null;
		private static volatile Int32 fVersion = 0;

		private readonly static Int64 fBaseVersion = 0;
	} // class
} // namespace
