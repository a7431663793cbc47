/*
 * Data object for one image of a verse that holds its Order position, the raw image bytes, and the
 * verse both by id and by reference.
 */
namespace BeamerApp.Core.API.Models
{
	public class VersImage
	{
		public virtual int ID
		{
			get;
			set;
		}
		public virtual int Order
		{
			get;
			set;
		}
		public virtual byte[] Image
		{
			get;
			set;
		}
		public virtual int VersID
		{
			get;
			set;
		}
		public virtual Vers Vers
		{
			get;
			set;
		}
	}
}
