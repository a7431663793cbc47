/*
 * Data object for one logged exception: church id, time, application, and the message and stack
 * trace of the exception and of its inner exception, plus an integer TypeOfError.
 */
using System;

namespace BeamerApp.Core.API.Models
{
	public class ExceptionLogEntry
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual int KerkID
		{
			get;
			set;
		}
		/// <summary>
		/// The Kind of this DateTime is not fixed here, so whether the value is local or UTC time
		/// depends on the code that sets it.
		/// </summary>
		public virtual DateTime OccuredAt
		{
			get;
			set;
		}
		public virtual string ActionID
		{
			get;
			set;
		}
		public virtual string Application
		{
			get;
			set;
		}
		public virtual string ExceptionMessage
		{
			get;
			set;
		}
		public virtual string StackTrace
		{
			get;
			set;
		}
		public virtual string InnerException
		{
			get;
			set;
		}
		public virtual string InnerExceptionStackTrace
		{
			get;
			set;
		}
		public virtual int TypeOfError
		{
			get;
			set;
		}
	}
}
