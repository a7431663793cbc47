namespace BeamerApp.Core.API.Models
{
	public class Bijbel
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
		public virtual string Copyright
		{
			get;
			set;
		}
	}
}
