/*
 * Requests location data from the configured host, path and API, and deserializes it. Returns null
 * when the response deserializes to null.
 */
using Core.Common.Config;
using Newtonsoft.Json;

public static class GeoService
{
	public static GeoInfo Fetch()
	{
		ApiResponse response = JsonConvert.DeserializeObject<ApiResponse>(Core.Utils.RequestWeb(ConfigInfo.Value.ElyHost, ConfigInfo.Value.ElyPath, ConfigInfo.Value.ElyApi, null, 3));
		if (response == null)
		{
			return null;
		}
		return response.data;
	}
}
