/*
 * Reply of the document update call; esito uses "+" and "-" as its positive and negative values.
 */
namespace DRARETRA.LU.Models.WebServices.Response
{
   public class AggiornaDocumentiResponse
    {
        public const string RESPONSE_POSITIVE = "+";
        public const string RESPONSE_NEGATIVE = "-";

        public string esito { get; set; }
    }
}
