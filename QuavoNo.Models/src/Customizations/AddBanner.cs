/*
 * A banner record that counts as equal to another banner when only their Ids match, and that can
 * take all of its values from another banner at once.
 */
namespace QuavoNo.Models.Customizations
{
    public class AddBanner
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImagePath { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Name, ImagePath and Order are ignored here, so two banners that share an Id are equal
        /// even if their contents differ, and two null Ids also match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AddBanner other && this.Id == other.Id;
        }
        /// <summary>
        /// The item argument must not be null; all four values are overwritten, including Id.
        /// </summary>
        public void Update(AddBanner item)
        {
            this.Id = item.Id;
            this.Name = item.Name;
            this.ImagePath = item.ImagePath;
            this.Order = item.Order;
        }
    }
}
