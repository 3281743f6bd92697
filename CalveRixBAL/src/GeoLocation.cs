/*
 * Plain data shapes for one country record: codes, names, phone numbering, languages, currency and
 * a nested geographic block. GeoLocation holds a Geo, which holds Bounds, which holds Northeast
 * and Southwest corner points. Every member is an auto-property with no logic or checks.
 */
using System.Collections.Generic;

namespace CalveRixBAL
{
    public class GeoLocation
    {
        public string continent { get; set; }
        public string address_format { get; set; }
        public string alpha2 { get; set; }
        public string alpha3 { get; set; }
        public string country_code { get; set; }
        public string international_prefix { get; set; }
        public string ioc { get; set; }
        public string gec { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Lists of digit counts, so one number kind may allow several lengths; null until set.
        /// </summary>
        public List<int> national_destination_code_lengths { get; set; }
        public List<int> national_number_lengths { get; set; }
        public string national_prefix { get; set; }
        public string number { get; set; }
        public string region { get; set; }
        public string subregion { get; set; }
        public string world_region { get; set; }
        public string un_locode { get; set; }
        public string nationality { get; set; }
        /// <summary>
        /// Kept as a bool, unlike the string code fields around it.
        /// </summary>
        public bool postal_code { get; set; }
        public List<string> unofficial_names { get; set; }
        public List<string> languages_official { get; set; }
        public List<string> languages_spoken { get; set; }
        public Geo geo { get; set; }
        public string currency_code { get; set; }
        public string start_of_week { get; set; }
    }
    public class Northeast
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Southwest
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    /// <summary>
    /// Northeast and Southwest have identical lat/lng fields but are separate types, so one cannot
    /// be assigned to the other.
    /// </summary>
    public class Bounds
    {
        public Northeast northeast { get; set; }
        public Southwest southwest { get; set; }
    }

    public class Geo
    {
        public double latitude { get; set; }
        /// <summary>
        /// The text forms sit beside the double values; nothing here keeps the two in step.
        /// </summary>
        public string latitude_dec { get; set; }
        public double longitude { get; set; }
        public string longitude_dec { get; set; }
        public double max_latitude { get; set; }
        public double max_longitude { get; set; }
        public double min_latitude { get; set; }
        public double min_longitude { get; set; }
        public Bounds bounds { get; set; }
    }

   
}
