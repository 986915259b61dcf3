/*
 * Names single, multiple or asset-creating targets; One is the zero default.
 */
namespace Zalvevex.Common
{
	public enum TargetType
	{
		One,
		Many,
		CreateAssets
	}
}
