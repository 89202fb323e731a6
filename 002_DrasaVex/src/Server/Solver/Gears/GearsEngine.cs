/*
 * Both methods run the same validation on a license: normalize it, clear its result flags, then
 * check fields, signature, anchoring and duplication in that order, returning at the first failed
 * step.
 */
using System;

namespace DrasaVex.Server.Solver.Gears
{
	internal static class GearsEngine
	{
		internal static void ValidateLicOnUserImport(DrasaVex.Solver.LicsCommon.License aLic)
		{
			aLic.Normalize();

			// Clearing these first stops a result left from an earlier validation of the same
			// license from surviving this run.
			aLic.IsBad = false;
			aLic.IsDuplicatedOnly = false;
			aLic.ErrorMessage = null;

			// Validate fields:
			bool ok = aLic.ValidateFields();
			// Later checks run only after earlier ones pass.
			if (!ok) return;

			// Validate signature:
			ok = aLic.VerifySignature();
			if (!ok) return;

			// Validate anchoring:
			ok = aLic.VerifyAnchoring();
			if (!ok) return;

			// Validate for duplicating:
			ok = aLic.VerifyForDuplicating();
		}

		internal static void ValidateLicOnDBSaving(DrasaVex.Solver.LicsCommon.License aLic)
		{
			aLic.Normalize();

			aLic.IsBad = false;
			aLic.IsDuplicatedOnly = false;
			aLic.ErrorMessage = null;

			// Validate fields:
			bool ok = aLic.ValidateFields();
			if (!ok) return;

			// Validate signature:
			ok = aLic.VerifySignature();
			if (!ok) return;

			// Validate anchoring:
			ok = aLic.VerifyAnchoring();
			if (!ok) return;

			// Validate for duplicating:
			ok = aLic.VerifyForDuplicating();
		}
	} // class
} // namespace
