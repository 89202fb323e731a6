/*
 * Wraps a caught exception, copying its message. ToString returns the wrapped exception's own
 * text, so logs show its original type and stack trace.
 */
using System;

namespace DrasaVex.Domain.WcfQueries.Base
{
	public class WcfQueriesCallException : Exception
	{
		private Exception fOriginException;

		public Exception OriginException
		{
			get { return fOriginException; }
		}

		public WcfQueriesCallException(Exception aOriginException) : base(aOriginException.Message)
		{
			fOriginException = aOriginException;
		}

		public override string ToString()
		{
			if (fOriginException != null)
			{
				return fOriginException.ToString();
			}
			else
			{
				return base.ToString();
			}
		}
	}
}
