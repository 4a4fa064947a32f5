/*
 * Parameters for the per-document download at path URL. ToString encodes the user, the password,
 * the device id and the document id as keys a to d. SyncWS makes one such request per document and
 * expects XML whose first string element holds compressed content.
 */
using System.Net;

namespace DRARETRA.LU.Models.WebServices
{
    public class GetPDFWS
    {
            #region URL

            public static string URL = "ws05";

            #endregion URL

            #region PROPERTIES

            public string user { get; set; }
            public string pass { get; set; }
            public string idDispositivo { get; set; }
            public string idDocumento { get; set; }

            #endregion PROPERTIES

            public override string ToString()
            {
                string ret = $"?a={WebUtility.UrlEncode(this.user)}&b={WebUtility.UrlEncode(this.pass)}&c={WebUtility.UrlEncode(this.idDispositivo)}&d={WebUtility.UrlEncode(this.idDocumento)}";
                return ret;

            }
    }
}
