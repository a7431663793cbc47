/*
 * Data object for a songbook with several naming and abbreviation strings, the boolean flags
 * VersAanduiding and TitelAanduiding, and a ChurchSpecific flag with the KerkID it belongs to.
 */
namespace BeamerApp.Core.API.Models
{
	public class LiedBundel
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
		public virtual string Aanduiding
		{
			get;
			set;
		}
		public virtual string ZoekTitel
		{
			get;
			set;
		}
		public virtual string AanduidingLang
		{
			get;
			set;
		}
		public virtual string Afkorting
		{
			get;
			set;
		}
		public virtual bool VersAanduiding
		{
			get;
			set;
		}
		public virtual bool TitelAanduiding
		{
			get;
			set;
		}
		public virtual bool ChurchSpecific
		{
			get;
			set;
		}
		public virtual int KerkID
		{
			get;
			set;
		}
	}
}
