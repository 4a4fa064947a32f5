/*
 * Parameters for the batch notification call at path URL. ToString URL-encodes only the user and
 * the password, as query keys a and b.
 */
using System.Net;

namespace DRARETRA.LU.Models.WebServices
{
   public class InvioNotificheBatchWS
    {

        #region URL

        public static string URL = "ws03";

        #endregion URL

        #region PROPERTIES

        public string user { get; set; }
        public string pass { get; set; }

        #endregion PROPERTIES

        public override string ToString()
        {
            string ret = $"?a={WebUtility.UrlEncode(this.user)}&b={WebUtility.UrlEncode(this.pass)}";
            return ret;

        }

    }
}
