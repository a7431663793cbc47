/*
 * Data object for one Bible verse that holds its Vers number, its text, and its chapter both by id
 * and by reference.
 */
namespace BeamerApp.Core.API.Models
{
	public class BijbelVers
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual int Vers
		{
			get;
			set;
		}
		public virtual string Tekst
		{
			get;
			set;
		}
		public virtual int BijbelHoofdstukID
		{
			get;
			set;
		}
		public virtual BijbelHoofdstuk BijbelHoofdstuk
		{
			get;
			set;
		}
	}
}
