/*
 * Reply of the batch notification call, whose esito is "OK" or "KO".
 */
namespace DRARETRA.LU.Models.WebServices.Response
{
   public class InvioNotificheBactchResponse
    {
        public const string RESPONSE_POSITIVE = "OK";
        public const string RESPONSE_NEGATIVE = "KO";

        public string esito { get; set; }
    }
}
