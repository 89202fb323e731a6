/*
 * Wraps an exception reported by the server. It copies that exception's message and keeps the
 * exception itself in ServerException.
 */
using System;

namespace DrasaVex.Domain.WcfQueries.Base
{
	public class WcfQueriesServerException : Exception
	{
		private Exception fServerException;

		public Exception ServerException
		{
			get { return fServerException; }
		}

		public WcfQueriesServerException(Exception aServerException) : base(aServerException.Message)
		{
			fServerException = aServerException;
		}

		public override string ToString()
		{
			string aClientExceptionString = base.ToString();

			string aServerExceptionString = null;
			if (fServerException != null)
			{
				aServerExceptionString = fServerException.ToString();
			}

			// The server text comes first, then this exception's own text and stack trace, each
			// after its header line. A null server exception leaves an empty line under the first
			// header.
			return "--- Server side exception ---" + Environment.NewLine + aServerExceptionString + Environment.NewLine + "--- Client side exception ---" + Environment.NewLine + aClientExceptionString;
		}
	}
}
