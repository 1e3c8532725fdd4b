/*
 * Process-wide static update state: a main flag that starts as true and a shared Hashtable, both
 * seen by every caller.
 */
using System.Collections;


namespace EvnoTec.ZaldeLix.Customization
{
	public class ICuixsUpdate
	{
		private static bool mMainCuixUpdated = true;

		private static Hashtable mCuixsUpdated = new Hashtable();

		public static bool MainCUIXUpdated
		{
			get
			{
				return mMainCuixUpdated;
			}
			set
			{
				mMainCuixUpdated = value;
			}
		}

		public static Hashtable CUIXsUpdated => mCuixsUpdated;
	}
}
