namespace Zalnolia.quaraRen.Data
{
    /// <summary>
    /// Whether readings are shown as net or gross weight.
    /// </summary>
    public enum ScaleMode
    {
		/// <summary>
		/// 净重
		/// </summary>
		WEIGH_NET,

		/// <summary>
		/// 总重
		/// </summary>
		WEIGH_GROSS
    }
}
