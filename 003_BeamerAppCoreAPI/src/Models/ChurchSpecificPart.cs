/*
 * Data object for a named part tied to a church by KerkID. Its slides and images are held as JSON
 * strings, which this class does not parse.
 */
namespace BeamerApp.Core.API.Models
{
	public class ChurchSpecificPart
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual string Name
		{
			get;
			set;
		}
		public virtual string SlidesJSON
		{
			get;
			set;
		}
		public virtual string ImagesJSON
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
