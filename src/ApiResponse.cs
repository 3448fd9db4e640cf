/// <summary>
/// The location service's reply; data is null when the service has none.
/// </summary>
public sealed class ApiResponse
{
	public GeoInfo data { get; set; }
}
