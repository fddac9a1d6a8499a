namespace QuavoNo.Models.Models.Location
{
    /// <summary>
    /// Where an event takes place; the coordinates are null when the server has none.
    /// </summary>
    public class Location
    {
        public string LocationId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }
}
