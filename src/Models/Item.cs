/*
 * An item whose Id OverviewDetailPage uses as the title and whose Text it shows.
 */
namespace DRARETRA.LU.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
