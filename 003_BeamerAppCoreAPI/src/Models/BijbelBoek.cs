/*
 * Data object for one book of a Bible that carries both the BijbelID key and a Bijbel reference,
 * and nothing here keeps the two in step.
 */
namespace BeamerApp.Core.API.Models
{
	public class BijbelBoek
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
		public virtual int AantalHoofdStukken
		{
			get;
			set;
		}
		public virtual int BijbelID
		{
			get;
			set;
		}
		public virtual Bijbel Bijbel
		{
			get;
			set;
		}
	}
}
