/*
 * A contact entry: MapsPage finds it by Title and geocodes its Address.
 */
namespace DRARETRA.LU.Models
{
    public class Contact
    {
        public string Title { get; set; }
        public string Address { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}
