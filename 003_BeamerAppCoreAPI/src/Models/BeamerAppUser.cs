/*
 * Data shape of an application user as sent to and read from the API. All properties are virtual
 * auto-properties with no checks.
 */
namespace BeamerApp.Core.API.Models
{
	public class BeamerAppUser
	{
		public virtual int ID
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
		public virtual string Salt
		{
			get;
			set;
		}
		public virtual int KerkID
		{
			get;
			set;
		}
		public virtual string APIKey
		{
			get;
			set;
		}
		public virtual string APIUsername
		{
			get;
			set;
		}
	}
}
