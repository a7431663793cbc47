using System.Collections.Generic;

namespace BeamerApp.Core.API.Models
{
	public class Lied
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual LiedBundel LiedBundel
		{
			get;
			set;
		}
		public virtual int AantalVerzen
		{
			get;
			set;
		}
		public virtual ICollection<Vers> Verzen
		{
			get;
			set;
		}
		public virtual string Copyright
		{
			get;
			set;
		}
		public virtual int LiedBundelID
		{
			get;
			set;
		}
		public virtual string Nummer
		{
			get;
			set;
		}
		/// <summary>
		/// Stores the verses with images as text next to the int array VerzenWithImages, and
		/// nothing in this class converts one into the other.
		/// </summary>
		public virtual string VerzenWithImagesAsString
		{
			get;
			set;
		}
		public virtual bool VerzenTonenOmgekeerdVoorDitLied
		{
			get;
			set;
		}
		public virtual int[] VerzenWithImages
		{
			get;
			set;
		}
	}
}
