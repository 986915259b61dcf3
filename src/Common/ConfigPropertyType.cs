namespace Zalvevex.Common
{
	public enum ConfigPropertyType
	{
		/// <summary>
		/// Eg. name = value1, value2, value3
		/// </summary>
		VerticalList,
		/// <summary>
		/// Eg. name = value1|value2|value3
		/// </summary>
		HorizontalList,
		/// <summary>
		/// Eg. name = value
		/// </summary>
		VerticalProperty,
		/// <summary>
		/// Eg. name = value1|value2
		/// </summary>
		HorizontalProperty,
		/// <summary>
		/// Similar to above
		/// The difference lies on accesing fields with extendibility
		/// </summary>
		HorizontalPropertyToAsset,
		/// <summary>
		/// These last two take their input from a pipe-separated horizontal list and build objects
		/// or assets from it.
		/// </summary>
		CreateObjectsListFromHorizontalList,
		CreateAssetsFromHorizontalList
	}
}
