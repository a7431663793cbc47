/*
 * Data object for one chapter, linked to its book by both BijbelBoekID and a BijbelBoek reference,
 * which this class does not keep in step.
 */
namespace BeamerApp.Core.API.Models
{
	public class BijbelHoofdstuk
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual int Nummer
		{
			get;
			set;
		}
		public virtual int AantalVerzen
		{
			get;
			set;
		}
		public virtual int BijbelBoekID
		{
			get;
			set;
		}
		public virtual BijbelBoek BijbelBoek
		{
			get;
			set;
		}
	}
}
