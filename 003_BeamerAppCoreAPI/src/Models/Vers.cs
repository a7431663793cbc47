/*
 * Data object for one verse of a song with its number, text, LiedID and images. Its HasImages flag
 * is stored on its own and is not derived from Images.
 */
using System.Collections.Generic;

namespace BeamerApp.Core.API.Models
{
	public class Vers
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
		public virtual string Tekst
		{
			get;
			set;
		}
		public virtual int LiedID
		{
			get;
			set;
		}
		public virtual ICollection<VersImage> Images
		{
			get;
			set;
		}
		public virtual bool HasImages
		{
			get;
			set;
		}
	}
}
