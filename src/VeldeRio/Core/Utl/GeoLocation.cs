/*
 * Turns a latitude/longitude pair into address parts by calling the Google Geocoding web service
 * and reading its JSON reply into a GeoLocation. LoadFrom fills each part from the first matching
 * address component across the results, then takes the full address text from the first result. It
 * returns null on any failure. IsEmpty and IsValid report whether all eight string properties are
 * blank or all are filled.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace VeldeRio.Core.Utl
{
    public class GeoLocation
    {
        public string StreetNumber { get; set; }
        public string Route { get; set; }
        public string Neighborhood { get; set; }
        public string Ward { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Country { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// Sets every part except Address to an empty string; Address stays null, which the
        /// IsNullOrEmpty checks treat the same as empty.
        /// </summary>
        public GeoLocation()
        {
            Country = District = City = Ward = Neighborhood = Route = StreetNumber = "";
        }

        /// <summary>
        /// Makes one blocking download per call, and any exception (network, parse, cast or index)
        /// is swallowed so the caller only sees null.
        /// </summary>
        public static GeoLocation LoadFrom(double latitude, double longitude)
        {
            try
            {
                GeoLocation location = new GeoLocation();
                // Invariant formatting keeps a dot decimal separator whatever the current culture,
                // so 10.5 and 106.7 become "latlng=10.5,106.7" rather than "10,5,106,7", which
                // would corrupt the query.
                string googleApiUrl = FormattableString.Invariant($"https://maps.googleapis.com/maps/api/geocode/json?latlng={latitude},{longitude}&key=YOUR_GOOGLE_API_KEY");

                using WebClient client = new WebClient();
                byte[] data = client.DownloadData(googleApiUrl);
                string responseData = Encoding.UTF8.GetString(data);
                // An empty reply skips parsing and falls through to return null.
                if (!string.IsNullOrEmpty(responseData))
                {
                    JObject responseObject = JObject.Parse(responseData);
                    JArray responseResults = (JArray)responseObject["results"];
                    for (int i = 0; i < responseResults.Count; i++)
                    {
                        JObject result = (JObject)responseResults[i];
                        JArray addressComponents = (JArray)result["address_components"];
                        if (location.IsValid())
                        {
                            //If have all
                            break;
                        }

                        // Results are scanned in order and each field keeps its first value, so
                        // earlier results take priority over later ones.
                        for (int j = 0; j < addressComponents.Count; j++)
                        {
                            JObject component = (JObject)addressComponents[j];
                            List<string> types = JsonConvert.DeserializeObject<List<string>>(component["types"].ToString());
                            // The else-if chain lets one component fill at most one field, and a
                            // component whose types match none of these fields, such as
                            // "locality", fills nothing.
                            if (types.Contains("street_number") && string.IsNullOrEmpty(location.StreetNumber))
                            {
                                location.StreetNumber = component.GetString("long_name");
                            }
                            else if (types.Contains("route") && string.IsNullOrEmpty(location.Route))
                            {
                                location.Route = component.GetString("long_name");
                            }
                            else if (types.Contains("neighborhood") && string.IsNullOrEmpty(location.Neighborhood))
                            {
                                location.Neighborhood = component.GetString("long_name");
                            }
                            else if (types.Contains("sublocality_level_1") && string.IsNullOrEmpty(location.Ward))
                            {
                                location.Ward = component.GetString("long_name");
                            }
                            else if (types.Contains("administrative_area_level_2") && string.IsNullOrEmpty(location.District))
                            {
                                location.District = component.GetString("long_name");
                            }
                            else if (types.Contains("administrative_area_level_1") && string.IsNullOrEmpty(location.City))
                            {
                                location.City = component.GetString("long_name");
                            }
                            else if (types.Contains("country") && string.IsNullOrEmpty(location.Country))
                            {
                                location.Country = component.GetString("long_name");
                            }
                        }
                    }

                    //due to the format of GG map address, just take the first address
                    location.Address = ((JObject)responseResults[0]).GetString("formatted_address");

                    return location;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// True only when all eight parts, Address included, are null or empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(this.StreetNumber) && string.IsNullOrEmpty(this.Route) &&
                string.IsNullOrEmpty(this.Neighborhood) && string.IsNullOrEmpty(this.Ward) && string.IsNullOrEmpty(this.City) && string.IsNullOrEmpty(this.District) 
                && string.IsNullOrEmpty(this.Country) && string.IsNullOrEmpty(this.Address);
        }

        /// <summary>
        /// True only when all eight parts, Address included, are non-empty.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(this.StreetNumber) && !string.IsNullOrEmpty(this.Route) &&
                !string.IsNullOrEmpty(this.Neighborhood) && !string.IsNullOrEmpty(this.Ward) && !string.IsNullOrEmpty(this.City) && !string.IsNullOrEmpty(this.District) 
                && !string.IsNullOrEmpty(this.Country) && !string.IsNullOrEmpty(this.Address);
        }

    }
}
