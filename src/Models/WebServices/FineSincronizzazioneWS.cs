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
            string ret = $"?a={this.user}&b={this.pass}&c={this.idDispositivo}&d={this.dataSyncAl}";
            return ret;

        }
    }
}
