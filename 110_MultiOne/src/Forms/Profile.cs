/*
 * Always returns the QualiLiteDtl profile, without reading any settings or input.
 */
using Utility;

namespace MultiOne.Forms
{
	public static class Profile
	{
		public static ApplicationProfile GetApplicationProfile()
			=> ApplicationProfile.QualiLiteDtl;
	}
}
