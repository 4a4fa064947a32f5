/*
 * Parameters for the login check call at path URL. ToString URL-encodes all thirteen properties
 * and joins them as query keys a through m in declaration order, so position, not name, decides
 * each key. A null property goes out as an empty value. SyncWS fills it from its credentials and
 * device info, and it hides the b value in logs.
 */
using System.Net;

namespace DRARETRA.LU.Models.WebServices
{
    public class ControlloLoginWS
    {

        #region URL

        public static string URL = "ws01";

        #endregion URL

        #region PROPERTIES

        public string user { get; set; }
        public string pass { get; set; }
        public string idDispositivo { get; set; }
        public string piattaforma { get; set; }
        public string modello { get; set; }
        public string serialNumber { get; set; }
        public string sistemaOperativo { get; set; }
        public string versioneSO { get; set; }
        public string versioneSW { get; set; }
        public string impostazioni { get; set; }
        public string deviceToken { get; set; }
        public string dataSyncDal { get; set; }
        public string targetNotifiche { get; set; }

        #endregion PROPERTIES

        public override string ToString()
        {
            // Encoding stops a value from splitting the query: user "a b&c" is sent as a=a+b%26c.
            string ret = $"?a={WebUtility.UrlEncode(this.user)}&b={WebUtility.UrlEncode(this.pass)}&c={WebUtility.UrlEncode(this.idDispositivo)}&d={WebUtility.UrlEncode(this.piattaforma)}&e={WebUtility.UrlEncode(this.modello)}&f={WebUtility.UrlEncode(this.serialNumber)}&g={WebUtility.UrlEncode(this.sistemaOperativo)}&h={WebUtility.UrlEncode(this.versioneSO)}&i={WebUtility.UrlEncode(this.versioneSW)}&j={WebUtility.UrlEncode(this.impostazioni)}&k={WebUtility.UrlEncode(this.deviceToken)}&l={WebUtility.UrlEncode(this.dataSyncDal)}&m={WebUtility.UrlEncode(this.targetNotifiche)}";
            return ret;

        }

    }
}
