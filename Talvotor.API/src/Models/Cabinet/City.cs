/*
 * Reads a list of location strings from the JSON key locations.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Cabinet
{
    public class City
    {
        [JsonProperty(PropertyName = "locations")]
        public List<string> Locations { get; set; }
    }
}
