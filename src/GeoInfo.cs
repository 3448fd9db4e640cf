/// <summary>
/// Holds the location fields that GeoService.Fetch returns. Json.NET fills the public properties by
/// name, so renaming one such as country_code or zone_id would stop it from being populated.
/// </summary>
public sealed class GeoInfo
{
	/// <summary>
	/// A key missing from the response leaves its string field null and its numeric field zero.
	/// </summary>
	private string _addr;
	private string _city;
	private string _country;
	private int _countryCode;
	private string _isp;
	/// <summary>
	/// A float keeps only about seven significant digits, so coordinates lose their finer decimal
	/// places.
	/// </summary>
	private float _latitude;
	private float _longitude;
	private string _province;
	private long _zoneId;
	public string addr
	{
		get
		{
			return this._addr;
		}
		set
		{
			this._addr = value;
		}
	}
	public string city
	{
		get
		{
			return this._city;
		}
		set
		{
			this._city = value;
		}
	}
	public string country
	{
		get
		{
			return this._country;
		}
		set
		{
			this._country = value;
		}
	}
	public int country_code
	{
		get
		{
			return this._countryCode;
		}
		set
		{
			this._countryCode = value;
		}
	}
	public string isp
	{
		get
		{
			return this._isp;
		}
		set
		{
			this._isp = value;
		}
	}
	public float latitude
	{
		get
		{
			return this._latitude;
		}
		set
		{
			this._latitude = value;
		}
	}
	public float longitude
	{
		get
		{
			return this._longitude;
		}
		set
		{
			this._longitude = value;
		}
	}
	public string province
	{
		get
		{
			return this._province;
		}
		set
		{
			this._province = value;
		}
	}
	public long zone_id
	{
		get
		{
			return this._zoneId;
		}
		set
		{
			this._zoneId = value;
		}
	}
}
