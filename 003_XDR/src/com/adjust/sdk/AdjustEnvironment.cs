/*
 * Two-value environment enum with Sandbox at 0 and Production at 1.
 */
namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}
}
