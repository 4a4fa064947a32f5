/*
 * Parameters for the end-of-sync call at path URL. ToString encodes the user, the password, the
 * device id and dataSyncAl as keys a to d. SyncWS sends it only after the user and the documents
 * were stored.
 */
using System.Net;

namespace DRARETRA.LU.Models.WebServices
{
    public class FineSincronizzazioneWS
    {

        #region URL

        public static string URL = "ws02";

        #endregion URL

        #region PROPERTIES

        public string user { get; set; }
        public string pass { get; set; }
        public string idDispositivo { get; set; }
        public string dataSyncAl { get; set; }

        #endregion PROPERTIES

        public override string ToString()
        {
            string ret = $"?a={WebUtility.UrlEncode(this.user)}&b={WebUtility.UrlEncode(this.pass)}&c={WebUtility.UrlEncode(this.idDispositivo)}&d={WebUtility.UrlEncode(this.dataSyncAl)}";
            return ret;

        }
    }
}
