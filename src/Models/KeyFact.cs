/*
 * Plain data holder for a key fact: a title and its description.
 */
namespace DRARETRA.LU.Models
{
    public class KeyFact
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
