/*
 * Data object for a church account that holds its name, login fields, an integer CurrentVersion
 * and a license expiry date, with no checks.
 */
using System;

namespace BeamerApp.Core.API.Models
{
	public class Kerk
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual string Naam
		{
			get;
			set;
		}
		public virtual string Username
		{
			get;
			set;
		}
		public virtual string Password
		{
			get;
			set;
		}
		public virtual int CurrentVersion
		{
			get;
			set;
		}
		public virtual DateTime LicenseExpiration
		{
			get;
			set;
		}
	}
}
